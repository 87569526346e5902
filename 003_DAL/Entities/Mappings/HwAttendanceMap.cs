/*
 * Maps HwAttendance onto HW_ATTENDANCE, linking each row to an employment through BER_AZON and
 * owning its hour entries in HW_ATTENDANCE_HOUR. Day and time values are fixed-width strings, so
 * the FromFilter and ToFilter conditions on ATTENDANCE_DAY compare them as text. Text comparison
 * orders yyyyMMdd values the same way as the dates they hold. The filters act only in sessions
 * that enable them; in any other session every row loads.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwAttendanceMap : ClassMap<HwAttendance>
    {
        public HwAttendanceMap()
        {
            Table("HW_ATTENDANCE");
            LazyLoad();
            // The key is generated natively. Configurator treats native like identity, so
            // ATTENDANCE_ID becomes the table's primary key and every other column is nullable in
            // the built schema.
            Id(x => x.AttendanceId).GeneratedBy.Native().UnsavedValue(0).Column("ATTENDANCE_ID");
            // This reference holds the employment. Under Configurator's foreign key conventions,
            // no constraint is created on BER_AZON.
            References(x => x.OpusJogviszonyber).Column("BER_AZON");
            // Both filters test ATTENDANCE_DAY. String comparison keeps day order here because the
            // values are fixed width, with the year first and the day last.
            Map(x => x.Day).Column("ATTENDANCE_DAY").Length(8);
            Map(x => x.DayType).Column("DAY_TYPE").Length(2);
            Map(x => x.WorktimeFrame).Column("WORKTIME_FRAME").Length(20);
            Map(x => x.WorktimeModell).Column("WORKTIME_MODELL");
            Map(x => x.ArrivingTime).Column("ARRIVING_TIME").Length(6);
            Map(x => x.LeavingTime).Column("LEAVING_TIME").Length(6);
            Map(x => x.ArrivePlanned).Column("ARRIVE_PLANNED").Length(6);
            Map(x => x.LeavePlanned).Column("LEAVE_PLANNED").Length(6);
            Map(x => x.AbsenceType).Column("ABSENCE_TYPE").Length(5);
            Map(x => x.AbsenceTypeFlag).Column("ABSENCE_TYPE_FLAG");
            Map(x => x.WorktimeBreak).Column("WORKTIME_BREAK");
            Map(x => x.WorkingHours).Column("WORKING_HOURS");
            Map(x => x.OvertimeType).Column("OVERTIME_TYPE").Length(5);
            Map(x => x.OvertimeHours).Column("OVERTIME_HOURS");
            // The STANDBY_ and DUTY_ begin and finish columns take 4 characters, unlike the
            // 6-character arriving and leaving times.
            Map(x => x.StandbyBegin).Column("STANDBY_BEGIN").Length(4);
            Map(x => x.StandbyFinish).Column("STANDBY_FINISH").Length(4);
            Map(x => x.StandbyHours).Column("STANDBY_HOURS");
            Map(x => x.StandbyType).Column("STANDBY_TYPE").Length(5);
            Map(x => x.CostCentre).Column("COST_CENTRE").Length(20);
            Map(x => x.CostCentreTypeFlag).Column("COST_CENTRE_TYPE_FLAG");
            Map(x => x.FlagSigned).Column("FLAG_SIGNED");
            Map(x => x.PlanGenerated).Column("PLAN_GENERATED");
            Map(x => x.TravelTime).Column("TRAVEL_TIME");
            Map(x => x.RealWorkStart).Column("REAL_WORK_START").Length(6);
            Map(x => x.RealWorkEnd).Column("REAL_WORK_END").Length(6);
            Map(x => x.AbsenceHours).Column("ABSENCE_HOURS");
            Map(x => x.Shared).Column("SHARED").Length(2);
            Map(x => x.Status).Column("STATUS").Length(1);
            Map(x => x.Transmitted).Column("TRANSMITTED");
            Map(x => x.Comment).Column("ATTENDANCE_COMMENT").Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
            Map(x => x.AppUserId).Column("APP_USER_ID");
            Map(x => x.AppDate).Column("APP_DATE").Length(8);
            Map(x => x.AppTime).Column("APP_TIME").Length(6);
            Map(x => x.DutyBegin).Column("DUTY_BEGIN").Length(4);
            Map(x => x.DutyFinish).Column("DUTY_FINISH").Length(4);
            Map(x => x.DutyHours).Column("DUTY_HOURS");
            Map(x => x.DutyType).Column("DUTY_TYPE").Length(5);
            Map(x => x.Correction).Column("CORRECTION");
            Map(x => x.Remuneration).Column("REMUNERATION");
            Map(x => x.RemunerationType).Column("REMUNERATION_TYPE").Length(4);
            Map(x => x.Plant).Column("PLANT").Length(20);

            // The hours are added to / removed from this list and saved with the attendance (PortalHolidayManager.SaveAttendance).
            HasMany(x => x.HwAttendanceHourList).KeyColumn("ATTENDANCE_ID").Inverse().Cascade.AllDeleteOrphan().LazyLoad().AsBag();

            // Session filters enabled by PortalUserManager.SearchUserCriteria (see AttendanceFilters.cs).
            ApplyFilter<FromFilter>();
            // Each filter is applied on its own. A session that enables only FromFilter bounds the
            // days from below and leaves them open above.
            ApplyFilter<ToFilter>();
        }
    }
}
