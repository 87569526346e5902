/*
 * Maps a monthly estimated-returns header to WP_ESTIMATED_RETURNS: basic and revised return,
 * efficiency and hours, a margin, a DIM_TYPE/DIM_CODE pair and a status. Its daily rows hang
 * beneath it with Cascade.All, so they are saved and deleted with the header, but a row merely
 * dropped from the list stays in the table.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpEstimatedReturnsMap : ClassMap<WpEstimatedReturns>
    {
        public WpEstimatedReturnsMap()
        {
            Table("WP_ESTIMATED_RETURNS");
            LazyLoad();
            // The Native generator is chosen per dialect, and 0 marks an unsaved header, so a save
            // inserts it.
            Id(x => x.EstimatedReturnsId).GeneratedBy.Native().UnsavedValue(0).Column("ESTIMATED_RETURNS_ID");
            Map(x => x.EstimatedMonth).Column("ESTIMATED_MONTH");
            Map(x => x.BasicReturn).Column("BASIC_RETURN");
            Map(x => x.BasicEfficiency).Column("BASIC_EFFICIENCY");
            Map(x => x.BasicHours).Column("BASIC_HOURS");
            Map(x => x.RevisedReturn).Column("REVISED_RETURN");
            Map(x => x.RevisedEfficiency).Column("REVISED_EFFICIENCY");
            Map(x => x.RevisedHours).Column("REVISED_HOURS");
            Map(x => x.Margin).Column("MARGIN");
            Map(x => x.DimType).Column("DIM_TYPE");
            Map(x => x.DimCode).Column("DIM_CODE");
            Map(x => x.ModDate).Column("MOD_DATE");
            Map(x => x.ModTime).Column("MOD_TIME");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.Status).Column("STATUS");
            // PlannedHourSalesManager / AssignmentAndPlannedHourSalesLoaderService set the detail list and save only the header
            HasMany(x => x.WpEstimatedDailyReturns).KeyColumn("ESTIMATED_RETURNS_ID").Inverse().LazyLoad().AsBag().Cascade.All();
        }
    }
}
