/*
 * Carries one law-control log row for a plan and period, given as strings; integers start at 0 and
 * strings at null.
 */
namespace VTP.DAL.DataAccessEntities.WpLawControl
{
    /// <summary>
    /// Entity class, WP_LAW_CONTROL_LOG
    /// </summary>
    public class DAEWpLawControlLog
    {
        public virtual int LawControlLogId { get; set; }
        public virtual int PlanId { get; set; }
        public virtual string PlanFrom { get; set; }
        public virtual string PlanTo { get; set; }
        public virtual string ControlDate { get; set; }
        public virtual int ModUserId { get; set; }
        /// <summary>
        /// A null Version means no version is set, which differs from 0.
        /// </summary>
        public virtual int? Version { get; set; }
    }
}
