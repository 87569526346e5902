namespace VTPortal.Enums
{
    /// <summary>
    /// Approved states of a holiday day (HW_HOLIDAY.HOLIDAY_STATUS, stored as a string): 1 planned by the
    /// employee and approved, 7 planned by the employer and approved (see SzabadsagAllapotokEnum).
    /// </summary>
    public enum HolidayStatusEnum
    {
        /// <summary>
        /// Stored as text, so compare with "1" or "7", not the member names.
        /// </summary>
        APPLIED = 1,
        APPLIEDAFTER = 7,
    }
}
