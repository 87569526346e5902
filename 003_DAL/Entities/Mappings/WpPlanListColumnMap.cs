/*
 * Maps a titled column list for a plan's listing to WP_PLAN_LIST_COLUMN, with all columns held in
 * one text field.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpPlanListColumnMap : ClassMap<WpPlanListColumn>
    {
        public WpPlanListColumnMap()
        {
            Table("WP_PLAN_LIST_COLUMN");
            LazyLoad();
            Id(x => x.PlanListColumnId).GeneratedBy.Native().UnsavedValue(0).Column("WP_PLAN_LIST_COLUMN_ID");
            // Rows are saved and deleted through WpPlan.WpPlanListColumnList; set WpPlan, since
            // that list is inverse.
            References(x => x.WpPlan).Column("PLAN_ID");
            Map(x => x.ListTitle).Column("LIST_TITLE").Length(100);
            Map(x => x.ListColumns).Column("LIST_COLUMNS").Length(4000);
        }
    }
}
