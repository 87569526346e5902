/*
 * Maps DAEWpPlanListColumn to WP_PLAN_LIST_COLUMN. The plan id, a title of up to 100 characters
 * and a column list of up to 4000 are all required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpPlan;
using VTP.DAL;

namespace VTP.DAL.DataAccessMappings.WpPlan
{
    public class DAEWpPlanListColumnMap : ClassMap<DAEWpPlanListColumn>
    {
        public DAEWpPlanListColumnMap()		
        {
            Table("WP_PLAN_LIST_COLUMN");
            LazyLoad();
            // No generator is named here, so the key strategy comes from FluentNHibernate's
            // conventions for this id type.
            Id(x => x.WpPlanListColumnId).Column("WP_PLAN_LIST_COLUMN_ID").Not.Nullable().Precision(10);
            Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable().Precision(10);
            Map(x => x.ListTitle).Column("LIST_TITLE").Not.Nullable().Length(100);
            Map(x => x.ListColumns).Column("LIST_COLUMNS").Not.Nullable().Length(4000);
        }
    }
}
