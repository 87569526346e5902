/*
 * Maps one day of an estimated-returns month to WP_ESTIMATED_DAILY_RETURNS, holding basic and
 * revised distribution, return and hours, per-day flags and modification stamps.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpEstimatedDailyReturnsMap : ClassMap<WpEstimatedDailyReturns>
    {
        public WpEstimatedDailyReturnsMap()
        {
            Table("WP_ESTIMATED_DAILY_RETURNS");
            LazyLoad();
            // Native lets NHibernate choose the generator for the database dialect, and an id of 0
            // marks a row not yet inserted.
            Id(x => x.EstimatedDailyReturnsId).GeneratedBy.Native().UnsavedValue(0).Column("ESTIMATED_DAILY_RETURNS_ID");
            // Only this reference writes ESTIMATED_RETURNS_ID, because the header's list is
            // inverse; a day whose WpEstimatedReturns is unset is written with no parent id.
            References(x => x.WpEstimatedReturns).Column("ESTIMATED_RETURNS_ID");
            Map(x => x.EstimatedDay).Column("ESTIMATED_DAY");
            Map(x => x.BasicDailyDist).Column("BASIC_DAILY_DIST");
            Map(x => x.SalaryFlag).Column("SALARY_FLAG");
            Map(x => x.ActionFlag).Column("ACTION_FLAG");
            Map(x => x.CamapignFlag).Column("CAMAPIGN_FLAG");
            Map(x => x.HolidayFlag).Column("HOLIDAY_FLAG");
            Map(x => x.BasicDailyReturn).Column("BASIC_DAILY_RETURN");
            Map(x => x.RevisedDailyReturn).Column("REVISED_DAILY_RETURN");
            Map(x => x.RevisedDailyDist).Column("REVISED_DAILY_DIST");
            Map(x => x.BasicDailyHours).Column("BASIC_DAILY_HOURS");
            Map(x => x.RevisedDailyHours).Column("REVISED_DAILY_HOURS");
            Map(x => x.ModDate).Column("MOD_DATE");
            Map(x => x.ModTime).Column("MOD_TIME");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
