namespace VTPortal.Enums
{
    /// <summary>
    /// Work type of a plan value (WP_PLAN_VALUE.WORK_TYPE); same codes as PlanWorkTypeEnum (1 work time).
    /// </summary>
    public enum PlanValueWorkTypeEnum
    {
        /// <summary>
        /// Must keep the same number as PlanWorkTypeEnum's work time and WorkTypeEnum.Delimited.
        /// </summary>
        Work = 1,
    }
}
