/*
 * Maps a frame period to WP_FRAME_PERIOD: a labour relation id tied to a rule group and a plan
 * rule group type over a validity range, with a DELETED flag and modification stamps.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpFramePeriodMap : ClassMap<WpFramePeriod>
    {
        public WpFramePeriodMap()
        {
            Table("WP_FRAME_PERIOD");
            LazyLoad();
            Id(x => x.FramePeriodId).GeneratedBy.Identity().UnsavedValue(0).Column("FRAME_PERIOD_ID");
            Map(x => x.LabourRelationId).Column("LABOUR_RELATION_ID");
            // This is a many-to-one on RULE_GROUP_ID, and it has no cascade, so the rule group
            // must already be persistent when this row is flushed.
            References(x => x.WpRuleGroup).Column("RULE_GROUP_ID");
            Map(x => x.PlanRuleGroupType).Column("PLAN_RULE_GROUP_TYPE");
            Map(x => x.ValidFrom).Column("VALID_FROM").Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.Deleted).Column("DELETED");
        }
    }
}
