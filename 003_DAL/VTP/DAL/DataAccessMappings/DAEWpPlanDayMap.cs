/*
 * Tells Fluent NHibernate how DAEWpPlanDay maps onto the WP_PLAN_DAY table, one property per
 * column.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEWpPlanDayMap : ClassMap<DAEWpPlanDay>
    {
        public DAEWpPlanDayMap()
        {
            Table("WP_PLAN_DAY");

            // LazyLoad lets NHibernate hand out proxies for this entity, so the mapped members of
            // DAEWpPlanDay have to be overridable.
            LazyLoad();

            // The database identity column generates the key, and UnsavedValue(0) makes NHibernate
            // treat a PlanDayId of 0 as a new row to insert rather than one to update.
            Id(x => x.PlanDayId).GeneratedBy.Identity().UnsavedValue(0).Column("PLAN_DAY_ID");

            Map(x => x.PlanId).Column("PLAN_ID");
            // Only BER_AZON is declared nullable, and only DAY and DAY_TYPE are declared not-null.
            // Every other column keeps the default, which matters when NHibernate generates the
            // schema.
            Map(x => x.BerAzon).Column("BER_AZON").Nullable();
            Map(x => x.Day).Column("DAY").Not.Nullable();
            Map(x => x.DayType).Column("DAY_TYPE").Not.Nullable();
            Map(x => x.ArrivingTime).Column("ARRIVING_TIME");
            Map(x => x.LeavingTime).Column("LEAVING_TIME");
            Map(x => x.AbsenceType).Column("ABSENCE_TYPE");
            Map(x => x.DailyWorkingHours).Column("DAILY_WORKING_HOURS");
            Map(x => x.WorktimeBreak).Column("WORKTIME_BREAK");
            Map(x => x.WorkingHours).Column("WORKING_HOURS");
            Map(x => x.AbsenceHours).Column("ABSENCE_HOURS");
            Map(x => x.OvertimeHours).Column("OVERTIME_HOURS");
            Map(x => x.CompensateHours).Column("COMPENSATE_HOURS");
            Map(x => x.DutyHours).Column("DUTY_HOURS");
            Map(x => x.StandbyHours).Column("STANDBY_HOURS");
            Map(x => x.Status).Column("STATUS");
            Map(x => x.Shared).Column("SHARED");
            Map(x => x.Flags).Column("FLAGS");
            Map(x => x.ErrorCodes).Column("ERROR_CODES");
            Map(x => x.WarningCodes).Column("WARNING_CODES");
        }
    }
}
