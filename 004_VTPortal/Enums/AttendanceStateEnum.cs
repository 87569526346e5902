namespace VTPortal.Enums
{
    /// <summary>
    /// Status of an attendance day (HW_ATTENDANCE.STATUS, stored as a string: "0" open, "1" approved).
    /// </summary>
    public enum AttendanceStateEnum
    {
        /// <summary>
        /// The column holds the digit, so compare with ((int)value).ToString(), not the member
        /// name.
        /// </summary>
        Open = 0,
        Approved = 1,
    }
}
