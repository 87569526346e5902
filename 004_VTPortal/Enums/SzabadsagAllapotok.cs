namespace VTPortal.Enums
{
    /// <summary>
    /// Approved states of a holiday day (HW_HOLIDAY.HOLIDAY_STATUS, stored as a string); same codes as
    /// SzabadsagAllapotokEnum (1 planned by the employee and approved, 7 planned by the employer and approved).
    /// </summary>
    public enum SzabadsagAllapotok
    {
        /// <summary>
        /// Stored as text like HolidayStatusEnum, so compare with "1" or "7", not the names.
        /// </summary>
        Jovahagyott = 1,
        LezarasraVar = 7,
    }
}
