namespace VTPortal.Enums
{
    /// <summary>
    /// Correction flag of an attendance day (HW_ATTENDANCE.CORRECTION: 0 normal, 1 corrected).
    /// </summary>
    public enum AttendanceCorrectionEnum
    {
        /// <summary>
        /// These match the stored CORRECTION values. The search uses -1 for no filter, which lies
        /// outside this enum.
        /// </summary>
        Normal = 0,
        Corrected = 1,
    }
}
