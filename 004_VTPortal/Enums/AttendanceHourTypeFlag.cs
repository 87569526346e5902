namespace VTPortal.Enums
{
    /// <summary>
    /// Kind of an attendance hour row (HW_ATTENDANCE_HOUR.ATTENDANCE_HOUR_TYPE_FLAG).
    /// </summary>
    public enum AttendanceHourTypeFlag
    {
        /// <summary>
        /// WorkingHour is 0, so an unset value of this type reads as a working hour.
        /// </summary>
        WorkingHour = 0,
        Absence = 1,
        CostCentre = 2,
    }
}
