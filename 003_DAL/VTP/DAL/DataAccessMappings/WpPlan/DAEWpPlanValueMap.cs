/*
 * FluentNHibernate mapping of DAEWpPlanValue onto WP_PLAN_VALUE, one row per plan day. Each row
 * holds the day, shift, work and absence types, the work start and finish, and hour amounts split
 * by shift. It also carries organisational codes and a status. All columns are declared not null
 * except Version, AbsenceHour and BerAzon.
 */
using FluentNHibernate.Mapping;

using VTP.DAL.DataAccessEntities.WpPlan;

namespace VTP.DAL.DataAccessMappings.WpPlan
{
    public class DAEWpPlanValueMap : ClassMap<DAEWpPlanValue>
    {
        public DAEWpPlanValueMap()
        {
            Table("WP_PLAN_VALUE");

            this.LazyLoad();
            // PLAN_VALUE_ID is an identity column, so PlanValueId is only known after insert.
            Id(x => x.PlanValueId).GeneratedBy.Identity().Column("PLAN_VALUE_ID");
            Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable().Precision(10);
            Map(x => x.PlanDate).Column("PLAN_DATE").Not.Nullable().Length(8);
            Map(x => x.DayType).Column("DAY_TYPE").Not.Nullable().Length(2);
            Map(x => x.ShiftType).Column("SHIFT_TYPE").Not.Nullable().Precision(10);
            Map(x => x.WorkType).Column("WORK_TYPE").Not.Nullable().Precision(10);
            Map(x => x.AbsenceType).Column("ABSENCE_TYPE").Not.Nullable().Length(4);
            Map(x => x.StartWork).Column("START_WORK").Not.Nullable().Length(8);
            Map(x => x.FinishWork).Column("FINISH_WORK").Not.Nullable().Length(8);
            // Twelve hour columns with precision 53 form four groups (plain, overtime, compensate,
            // break), each split into day, swing and night shift.
            Map(x => x.DayShift).Column("DAY_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.SwingShift).Column("SWING_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.NightShift).Column("NIGHT_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.OvertimeDayShift).Column("OVERTIME_DAY_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.OvertimeSwingShift).Column("OVERTIME_SWING_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.OvertimeNightShift).Column("OVERTIME_NIGHT_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.CompensateDayShift).Column("COMPENSATE_DAY_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.CompensateSwingShift).Column("COMPENSATE_SWING_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.CompensateNightShift).Column("COMPENSATE_NIGHT_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.BreakDayShift).Column("BREAK_DAY_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.BreakSwingShift).Column("BREAK_SWING_SHIFT").Not.Nullable().Precision(53);
            Map(x => x.BreakNightShift).Column("BREAK_NIGHT_SHIFT").Not.Nullable().Precision(53);
            // Status is a string of up to 20 characters, not a numeric code.
            Map(x => x.Status).Column("STATUS").Not.Nullable().Length(20);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            Map(x => x.Version).Column("VERSION").Precision(10);
            Map(x => x.UzemKod).Column("UZEM_KOD").Not.Nullable().Length(10);
            Map(x => x.UtkKod).Column("UTK_KOD").Not.Nullable().Length(10);
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Not.Nullable().Length(10);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Not.Nullable().Length(20);
            // Precision 15 with scale 3 keeps three decimals: 7.5 hours is stored as 7.500, and at
            // most 12 digits fit before the point.
            Map(x => x.AbsenceHour).Column("ABSENCE_HOUR").Precision(15).Scale(3);
            Map(x => x.WorktimeModell).Column("WORKTIME_MODELL").Not.Nullable().Length(20);
            // BerAzon is explicitly nullable, like Version and AbsenceHour, so a plan value may
            // lack it.
            Map(x => x.BerAzon).Column("BER_AZON").Precision(10).Nullable();
        }
    }


}
