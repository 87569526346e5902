namespace VTPortal.Enums
{
    /// <summary>
    /// Status of an attendance day (HW_ATTENDANCE.STATUS, stored as a string); "1" is approved.
    /// </summary>
    public enum AttendanceStatus
    {
        /// <summary>
        /// Stored as "1", so compare with ((int)APPLIED).ToString(), not APPLIED.ToString().
        /// </summary>
        APPLIED = 1,
    }
}
