namespace VTPortal.Enums
{
    /// <summary>
    /// Status of a plan value (WP_PLAN_VALUE.STATUS, stored as a string: "0" open, "1" approved).
    /// </summary>
    public enum AssignmentStatusEnum
    {
        /// <summary>
        /// The numbers must stay 0 and 1 to match the stored strings "0" and "1".
        /// </summary>
        Open = 0,
        Approved = 1,
    }
}
