namespace VTPortal.Enums
{
    /// <summary>
    /// Value of the ALLOW_ATTENDANCE_RECORDING_UNTIL_TYPE parameter (an int; empty means ThisMonthOnly).
    /// </summary>
    public enum AllowAttendanceRecordingUntil
    {
        /// <summary>
        /// 0 is also default(AllowAttendanceRecordingUntil), which matches the empty-parameter
        /// case.
        /// </summary>
        ThisMonthOnly = 0,
        PayrollPeriodLastDay = 1,
    }
}
