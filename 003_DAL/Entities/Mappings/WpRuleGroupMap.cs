using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpRuleGroupMap : ClassMap<WpRuleGroup>
    {
        public WpRuleGroupMap()
        {
            Table("WP_RULE_GROUP");
            LazyLoad();
            // New rule groups carry Id 0 and get RULE_GROUP_ID from the database on insert.
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("RULE_GROUP_ID");
            Map(x => x.Type).Column("TYPE");
            Map(x => x.Status).Column("STATUS");
            Map(x => x.ValidFrom).Column("VALID_FROM").Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            // DELETED is an ordinary mapped column; this mapping still loads rows flagged by it.
            Map(x => x.Deleted).Column("DELETED");
            // WP_PLAN_RULE_GROUP rows are saved explicitly (WpRuleManager.SaveRuleGroup) and owned by WpPlan.WpPlanRuleGroupList
            HasMany(x => x.WpPlanRuleGroupList).KeyColumn("RULE_GROUP_ID").Inverse().LazyLoad().AsBag();
            // BLL RuleGroup adds/removes settings and texts in these lists and saves only the rule group
            HasMany(x => x.WpRuleSettingsList).KeyColumn("RULE_GROUP_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
            HasMany(x => x.WpRulesGroupTextList).KeyColumn("RULE_GROUP_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
        }
    }
}
