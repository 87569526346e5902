/*
 * Maps the link between a plan and a rule group to WP_PLAN_RULE_GROUP, one row per assignment with
 * its own identity key.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpPlanRuleGroupMap : ClassMap<WpPlanRuleGroup>
    {
        public WpPlanRuleGroupMap()
        {
            Table("WP_PLAN_RULE_GROUP");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("PLAN_RULE_GROUP_ID");
            // Set both references, because each parent list over this table is inverse.
            References(x => x.WpPlan).Column("PLAN_ID");
            References(x => x.WpRuleGroup).Column("RULE_GROUP_ID");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
