/*
 * Entity for WP_PLAN_TEXT rows, each holding one text per plan and language id. ModUserId is a
 * double and Version may be null.
 */
using System;

namespace VTP.DAL.DataAccessEntities.WpPlan
{
    /// <summary>
    /// Entity class, WP_PLAN_TEXT
    /// </summary>
    public class DAEWpPlanText
    {       
        #region Properties

        public virtual int PlanTextId { get; set; }
        public virtual int PlanId { get; set; }
        public virtual int LanguageId { get; set; }
        public virtual string Text { get; set; }
        public virtual double ModUserId { get; set; }
        public virtual int? Version { get; set; }

        #endregion
    }
}
