/*
 * Maps a plan's titled summary column list to WP_PLAN_LIST_SUMMARY_COLUMN, in the same shape as
 * WP_PLAN_LIST_COLUMN.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpPlanListSummaryColumnMap : ClassMap<WpPlanListSummaryColumn>
    {
        public WpPlanListSummaryColumnMap()
        {
            Table("WP_PLAN_LIST_SUMMARY_COLUMN");
            LazyLoad();
            Id(x => x.PlanListSummaryColumnId).GeneratedBy.Native().UnsavedValue(0).Column("WP_PLAN_LIST_SUMMARY_COLUMN_ID");
            References(x => x.WpPlan).Column("PLAN_ID");
            Map(x => x.ListTitle).Column("LIST_TITLE").Length(100);
            // Length(4000) bounds the whole list, which is stored as a single string.
            Map(x => x.ListColumns).Column("LIST_COLUMNS").Length(4000);
        }
    }
}
