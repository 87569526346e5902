/*
 * Tells Fluent NHibernate how DAEHwAttendance is stored in HW_ATTENDANCE: one column per property,
 * with its name, whether it may hold null, and its text length or numeric precision and scale. The
 * constructor only records this configuration. NHibernate reads it when the session factory is
 * built and uses it for every load and save of the entity.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwAttendance;

namespace VTP.DAL.DataAccessMappings.HwAttendance
{
    /// <summary>
    /// Represents the mapping DAEHwAttendance object.
    /// </summary>
    public class DAEHwAttendanceMap : ClassMap<DAEHwAttendance>
    {
        /// <summary>
        /// Initializes a new instance of the DAEHwAttendanceMap() class.
        /// </summary>
        public DAEHwAttendanceMap()
        {
            Table("HW_ATTENDANCE");
            // LazyLoad lets NHibernate hand out proxies for this entity, which requires its
            // members to be overridable.
            LazyLoad();
            
            
            // Native lets the database dialect pick identity or sequence generation.
            // UnsavedValue(0) makes SaveOrUpdate treat an entity whose AttendanceId is 0 as new
            // and insert it, and any other value as existing and update it.
            this.Id(x => x.AttendanceId).GeneratedBy.Native().Column("ATTENDANCE_ID").UnsavedValue(0);
            this.Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable().Precision(15);
            // Day, the time fields and the audit dates are fixed-width text columns: 8 characters
            // for dates, 6 for times such as ArrivingTime and LeavingTime, and 4 for the standby
            // and duty begin and finish fields.
            this.Map(x => x.Day).Column("ATTENDANCE_DAY").Not.Nullable().Length(8);
            this.Map(x => x.DayType).Column("DAY_TYPE").Not.Nullable().Length(2);
            this.Map(x => x.WorktimeFrame).Column("WORKTIME_FRAME").Not.Nullable().Length(20);
            this.Map(x => x.WorktimeModell).Column("WORKTIME_MODELL").Not.Nullable();
            this.Map(x => x.ArrivingTime).Column("ARRIVING_TIME").Not.Nullable().Length(6);
            this.Map(x => x.LeavingTime).Column("LEAVING_TIME").Not.Nullable().Length(6);
            // Columns without Not.Nullable, such as AbsenceType here and the overtime, standby and
            // duty types, may hold null.
            this.Map(x => x.AbsenceType).Column("ABSENCE_TYPE").Length(5);
            this.Map(x => x.WorktimeBreak).Column("WORKTIME_BREAK").Not.Nullable().Precision(15);
            // Precision 15 with scale 2 allows up to 13 digits before the decimal point and 2
            // after; AbsenceHours below keeps 3 decimals instead.
            this.Map(x => x.WorkingHours).Column("WORKING_HOURS").Not.Nullable().Precision(15).Scale(2);
            this.Map(x => x.OvertimeType).Column("OVERTIME_TYPE").Length(5);
            this.Map(x => x.OvertimeHours).Column("OVERTIME_HOURS").Not.Nullable().Precision(15).Scale(2);
            this.Map(x => x.StandbyBegin).Column("STANDBY_BEGIN").Not.Nullable().Length(4);
            this.Map(x => x.StandbyFinish).Column("STANDBY_FINISH").Not.Nullable().Length(4);
            this.Map(x => x.StandbyHours).Column("STANDBY_HOURS").Not.Nullable().Precision(15).Scale(2);
            this.Map(x => x.StandbyType).Column("STANDBY_TYPE").Length(5);
            this.Map(x => x.CostCentre).Column("COST_CENTRE").Not.Nullable().Length(20);
            this.Map(x => x.Status).Column("STATUS").Not.Nullable().Length(1);
            // Flags such as this one use Precision(1) on a numeric column, so each holds a single
            // digit.
            this.Map(x => x.Transmitted).Column("TRANSMITTED").Not.Nullable().Precision(1);
            this.Map(x => x.AttendanceComment).Column("ATTENDANCE_COMMENT").Not.Nullable().Length(250);
            this.Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            this.Map(x => x.ModDate).Column("MOD_DATE").Not.Nullable().Length(8);
            this.Map(x => x.ModTime).Column("MOD_TIME").Not.Nullable().Length(6);
            this.Map(x => x.AppUserId).Column("APP_USER_ID").Not.Nullable().Precision(15);
            this.Map(x => x.AppDate).Column("APP_DATE").Not.Nullable().Length(8);
            this.Map(x => x.AppTime).Column("APP_TIME").Not.Nullable().Length(6);
            this.Map(x => x.DutyBegin).Column("DUTY_BEGIN").Not.Nullable().Length(4);
            this.Map(x => x.DutyFinish).Column("DUTY_FINISH").Not.Nullable().Length(4);
            this.Map(x => x.DutyHours).Column("DUTY_HOURS").Not.Nullable().Precision(15).Scale(2);
            this.Map(x => x.DutyType).Column("DUTY_TYPE").Length(5);
            this.Map(x => x.ArrivePlanned).Column("ARRIVE_PLANNED").Not.Nullable().Length(6);
            this.Map(x => x.LeavePlanned).Column("LEAVE_PLANNED").Not.Nullable().Length(6);
            this.Map(x => x.Correction).Column("CORRECTION").Not.Nullable().Precision(1);
            this.Map(x => x.AbsenceTypeFlag).Column("ABSENCE_TYPE_FLAG").Not.Nullable().Precision(1);
            this.Map(x => x.Plant).Column("PLANT").Not.Nullable().Length(20);
            this.Map(x => x.Remuneration).Column("REMUNERATION").Not.Nullable().Precision(15).Scale(2);
            this.Map(x => x.RemunerationType).Column("REMUNERATION_TYPE").Not.Nullable().Length(4);
            this.Map(x => x.CostCentreTypeFlag).Column("COST_CENTRE_TYPE_FLAG").Not.Nullable().Precision(1);
            this.Map(x => x.FlagSigned).Column("FLAG_SIGNED").Not.Nullable().Precision(1);
            this.Map(x => x.PlanGenerated).Column("PLAN_GENERATED").Not.Nullable().Precision(1);
            this.Map(x => x.TravelTime).Column("TRAVEL_TIME").Precision(1);
            this.Map(x => x.RealWorkStart).Column("REAL_WORK_START").Length(6);
            this.Map(x => x.RealWorkEnd).Column("REAL_WORK_END").Length(6);
            this.Map(x => x.Shared).Column("SHARED").Not.Nullable().Length(2);
            this.Map(x => x.AbsenceHours).Column("ABSENCE_HOURS").Not.Nullable().Precision(15).Scale(3);
            // Country and InvalidReasonCodes are required but give no length, so the default of
            // the mapping conventions applies.
            this.Map(x => x.Country).Column("COUNTRY").Not.Nullable();
            this.Map(x => x.InvalidReasonCodes).Column("INVALID_REASON_CODES").Not.Nullable();
            // The overtime-reason and approval columns at the end carry no constraints and may be
            // null. ApprovalUserId maps to APPROVAL_USR_ID, not a name built from the property.
            this.Map(x => x.OvertimeReason).Column("OVERTIME_REASON");
            this.Map(x => x.ApprovalUserId).Column("APPROVAL_USR_ID");
            this.Map(x => x.ApprovalDate).Column("APPROVAL_DATE");
            this.Map(x => x.ApprovalTime).Column("APPROVAL_TIME");
            this.Map(x => x.DailyWorkingHours).Column("DAILY_WORKING_HOURS");
        }
    }
}
