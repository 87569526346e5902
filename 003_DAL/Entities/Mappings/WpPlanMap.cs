/*
 * Maps a plan to WP_PLAN: type, mode, category, validity range, owner and status, plus collections
 * keyed by PLAN_ID or WP__PLAN_ID. Every collection is inverse and lazy, so each child's own
 * WpPlan reference writes the key and a list is read only when touched. Law-control logs, template
 * links, legal relationships and daily values carry no cascade and must be saved or deleted on
 * their own.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpPlanMap : ClassMap<WpPlan>
    {
        public WpPlanMap()
        {
            Table("WP_PLAN");
            LazyLoad();
            // This is an identity key: 0 marks a new plan, and the id is known only after the
            // insert.
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("PLAN_ID");
            Map(x => x.Type).Column("TYPE").Length(20);
            Map(x => x.Mode).Column("PLAN_MODE").Length(20);
            Map(x => x.Category).Column("CATEGORY").Length(20);
            Map(x => x.ValidFrom).Column("VALID_FROM").Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
            Map(x => x.Owner).Column("OWNER");
            Map(x => x.Status).Column("STATUS").Length(20);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            HasMany(x => x.WpLawControlLogList).KeyColumn("PLAN_ID").Inverse().LazyLoad().AsBag();
            // plans derived from templates: WP_PLAN_FROM_PLAN.PLAN_ID = this plan (saved explicitly by WpRuleManager)
            HasMany(x => x.WpPlanFromPlanList).KeyColumn("PLAN_ID").Inverse().LazyLoad().AsBag();
            // this plan used as template: WP_PLAN_FROM_PLAN.WP__PLAN_ID = this plan
            HasMany(x => x.WpPlanFromPlanList2).KeyColumn("WP__PLAN_ID").Inverse().LazyLoad().AsBag();
            HasMany(x => x.WpPlanLegalRelationshipList).KeyColumn("PLAN_ID").Inverse().LazyLoad().AsBag();
            // Daily values do not cascade, so they are saved and deleted apart from the plan.
            HasMany(x => x.WpPlanValueList).KeyColumn("PLAN_ID").Inverse().LazyLoad().AsBag();
            // BLL Plan adds/removes texts, rule groups and list columns in these lists and saves only the plan
            HasMany(x => x.WpPlanTextList).KeyColumn("PLAN_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
            HasMany(x => x.WpPlanRuleGroupList).KeyColumn("PLAN_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
            HasMany(x => x.WpPlanListColumnList).KeyColumn("PLAN_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
            HasMany(x => x.WpPlanListSummaryColumnList).KeyColumn("PLAN_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
        }
    }
}
