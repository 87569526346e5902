namespace VTPortal.Enums
{
    /// <summary>
    /// How the detail rows of an attendance day are built, per work-time template
    /// (OPUS_KODOLO_J rows of the attendance-details group). ValueNone: the template has no setting.
    /// </summary>
    public enum AttendanceDetailsTypeEnum
    {
        /// <summary>
        /// ValueNone is 0, so an unset field reads as "no setting" and never as Summary.
        /// </summary>
        ValueNone = 0,
        Summary = 1,
        Plan = 2,
        HwEntryMovement = 3,
        PlansAndHwEntryMovement = 4,
        Staffless = 5,
        HwEntryMovementOnlyStartAndEnd = 6,
        HwEntryMovementOnlyStartAndEndExtra = 7,
        Manual = 8,
        Manual3 = 9,
        Exact = 10,
        FullNetworkAnalysis = 11,
        ExternalAnalysis = 12,
        CasPlan = 13,
        SzakszervezetiIdo = 14,
    }
}
