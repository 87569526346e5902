namespace VTPortal.Enums
{
    /// <summary>
    /// Where the absence of an attendance day was recorded (returned by PortalManager.GetAbsenceRecordType).
    /// Nothing stores it as a number: None is the default (passed as default(...) and left in unset fields).
    /// </summary>
    public enum AttendanceAbsenceRecordTypeEnum
    {
        /// <summary>
        /// Undefined (-1) is distinct from None (0). A field that is never set reads as None, never
        /// as Undefined.
        /// </summary>
        Undefined = -1,
        None = 0,
        Normal = 1,
        Full = 2,
        Partial = 3,
        NoSelection = 4,
        AttendanceExtendedWithEditableType = 5,
        Blocked = 6,
        Locked = 7,
        ManualFixedByCreator = 8,
        ManualFixedByUser = 9,
        OriginalFixedByCreator = 10,
        OriginalFixedByUser = 11,
        OpusAbsence = 12,
        OpusAbsenceHour = 13,
        PayrollRecord = 14,
        SiRecord = 15,
        PortalGeneral = 16,
        PortalTransmitted = 17,
        ZalreFen = 18,
        ZalreFenModified = 19,
    }
}
