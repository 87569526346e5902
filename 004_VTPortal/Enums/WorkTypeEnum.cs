namespace VTPortal.Enums
{
    /// <summary>
    /// Work type of a plan value (WP_PLAN_VALUE.WORK_TYPE); same codes as PlanWorkTypeEnum
    /// (1 work time with its own start and end, 6 shared with a parallel plan value).
    /// </summary>
    public enum WorkTypeEnum
    {
        /// <summary>
        /// The codes must match PlanWorkTypeEnum; 2 to 5 have no member here.
        /// </summary>
        Delimited = 1,
        InParallel = 6,
    }
}
