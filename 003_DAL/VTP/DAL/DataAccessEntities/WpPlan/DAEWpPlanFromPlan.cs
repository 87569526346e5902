/*
 * Serializable property bag that ties PlanId, WpPlanId and BerAzon together over a ValidFrom to
 * ValidTo range kept as strings.
 */
using System;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities.WpPlan
{
    [Serializable]
    public class DAEWpPlanFromPlan
    {
        public virtual int WpPlanFromPlanval { get; set; }
        public virtual int PlanId { get; set; }
        public virtual int WpPlanId { get; set; }
        public virtual string ValidFrom { get; set; }
        public virtual string ValidTo { get; set; }
        public virtual int ModUserId { get; set; }
        /// <summary>
        /// Version is the only nullable member; the ints default to 0 and the strings to null when
        /// unset.
        /// </summary>
        public virtual int? Version { get; set; }
        public virtual int BerAzon { get; set; }

    }
}
