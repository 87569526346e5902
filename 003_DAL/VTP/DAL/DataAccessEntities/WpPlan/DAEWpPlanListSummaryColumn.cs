namespace VTP.DAL.DataAccessEntities.WpPlan
{
    /// <summary>
    /// This has the same members as DAEWpPlanListColumn, but the types are unrelated, so an
    /// instance of one cannot be passed where the other is expected.
    /// </summary>
    public class DAEWpPlanListSummaryColumn
    {
        #region Properties

        /// <summary>
        /// Set get for WpPlanListSummaryColumnId
        /// </summary>
        public virtual double WpPlanListSummaryColumnId { get; set; }

        /// <summary>
        /// Set get for PlanId
        /// </summary>
        public virtual double PlanId { get; set; }

        /// <summary>
        /// Set get for ListTitle
        /// </summary>
        public virtual string ListTitle { get; set; }

        /// <summary>
        /// Set get for ListColumns
        /// </summary>
        public virtual string ListColumns { get; set; }

        #endregion
    }
}
