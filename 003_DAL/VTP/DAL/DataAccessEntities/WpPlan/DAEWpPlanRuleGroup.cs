/*
 * Links a plan id to a rule group id under its own id, with the modifying user id and a nullable
 * Version.
 */
using System;

namespace VTP.DAL.DataAccessEntities.WpPlan
{
    public class DAEWpPlanRuleGroup
    {
        public virtual int PlanRuleGroupId { get; set; }
        public virtual int PlanId { get; set; }
        public virtual int RuleGroupId { get; set; }
        public virtual int ModUserId { get; set; }
        public virtual int? Version { get; set; }
    }
}
