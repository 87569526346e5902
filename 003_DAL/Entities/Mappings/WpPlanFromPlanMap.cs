/*
 * Maps a link between two plans to WP_PLAN_FROM_PLAN for a validity range; WpPlan reads it from
 * both ends and cascades none of it.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpPlanFromPlanMap : ClassMap<WpPlanFromPlan>
    {
        public WpPlanFromPlanMap()
        {
            Table("WP_PLAN_FROM_PLAN");
            LazyLoad();
            // The identity column is named WP_PLAN_FROM_PLAN, the same as the table.
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("WP_PLAN_FROM_PLAN");
            References(x => x.WpPlan).Column("PLAN_ID");
            References(x => x.WpPlan2).Column("WP__PLAN_ID");
            Map(x => x.ValidFrom).Column("VALID_FROM").Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
