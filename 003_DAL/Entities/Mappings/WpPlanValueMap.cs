/*
 * Maps one day of a plan to WP_PLAN_VALUE: the date, the day, shift, work and absence types, work
 * start and finish, and day, swing and night figures in four families (plain, overtime,
 * compensate, break). Rows also carry a status and four code columns. WpPlan lists them without
 * cascade, so each row is saved on its own with WpPlan set.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpPlanValueMap : ClassMap<WpPlanValue>
    {
        public WpPlanValueMap()
        {
            Table("WP_PLAN_VALUE");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("PLAN_VALUE_ID");
            References(x => x.WpPlan).Column("PLAN_ID");
            Map(x => x.PlanDate).Column("PLAN_DATE").Length(8);
            Map(x => x.DayType).Column("DAY_TYPE").Length(2);
            Map(x => x.ShiftType).Column("SHIFT_TYPE");
            Map(x => x.WorkType).Column("WORK_TYPE");
            Map(x => x.AbsenceType).Column("ABSENCE_TYPE").Length(4);
            Map(x => x.StartWork).Column("START_WORK").Length(8);
            Map(x => x.FinishWork).Column("FINISH_WORK").Length(8);
            // The twelve shift figures have no length or type hint, so their column types follow
            // the property types.
            Map(x => x.DayShift).Column("DAY_SHIFT");
            Map(x => x.SwingShift).Column("SWING_SHIFT");
            Map(x => x.NightShift).Column("NIGHT_SHIFT");
            Map(x => x.OvertimeDayShift).Column("OVERTIME_DAY_SHIFT");
            Map(x => x.OvertimeSwingShift).Column("OVERTIME_SWING_SHIFT");
            Map(x => x.OvertimeNightShift).Column("OVERTIME_NIGHT_SHIFT");
            Map(x => x.CompensateDayShift).Column("COMPENSATE_DAY_SHIFT");
            Map(x => x.CompensateSwingShift).Column("COMPENSATE_SWING_SHIFT");
            Map(x => x.CompensateNightShift).Column("COMPENSATE_NIGHT_SHIFT");
            Map(x => x.BreakDayShift).Column("BREAK_DAY_SHIFT");
            Map(x => x.BreakSwingShift).Column("BREAK_SWING_SHIFT");
            Map(x => x.BreakNightShift).Column("BREAK_NIGHT_SHIFT");
            Map(x => x.Status).Column("STATUS").Length(20);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            // Property and column names differ here (UtkCode to UTK_KOD, PlantCode to UZEM_KOD,
            // UnitCode to EGYSEG_KOD); HQL and criteria queries use the property names.
            Map(x => x.UtkCode).Column("UTK_KOD").Length(10);
            Map(x => x.PlantCode).Column("UZEM_KOD").Length(10);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Length(20);
            Map(x => x.UnitCode).Column("EGYSEG_KOD").Length(10);
        }
    }
}
