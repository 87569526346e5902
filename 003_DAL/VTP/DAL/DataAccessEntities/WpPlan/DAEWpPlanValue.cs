/*
 * Carries one plan-value row for a single plan day. It holds the day and shift codes, the start
 * and finish strings, twelve double hour amounts and a status string. The hours cover base,
 * overtime, compensation and break time, each split into day, swing and night shift. With no
 * constructor, doubles and integers start at 0 and strings at null.
 */
namespace VTP.DAL.DataAccessEntities.WpPlan
{
    /// <summary>
    /// Entity class, WP_PLAN_VALUE
    /// </summary>
    public class DAEWpPlanValue
    {
        public virtual int PlanValueId { get; set; }
        public virtual int PlanId { get; set; }
        public virtual string PlanDate { get; set; }
        public virtual string DayType { get; set; }
        public virtual int ShiftType { get; set; }
        public virtual int WorkType { get; set; }
        public virtual string AbsenceType { get; set; }
        public virtual string StartWork { get; set; }
        public virtual string FinishWork { get; set; }
        /// <summary>
        /// These twelve amounts are doubles, so fractional hours are kept, and summing them can
        /// show binary rounding.
        /// </summary>
        public virtual double DayShift { get; set; }
        public virtual double SwingShift { get; set; }
        public virtual double NightShift { get; set; }
        public virtual double OvertimeDayShift { get; set; }
        public virtual double OvertimeSwingShift { get; set; }
        public virtual double OvertimeNightShift { get; set; }
        public virtual double CompensateDayShift { get; set; }
        public virtual double CompensateSwingShift { get; set; }
        public virtual double CompensateNightShift { get; set; }
        public virtual double BreakDayShift { get; set; }
        public virtual double BreakSwingShift { get; set; }
        public virtual double BreakNightShift { get; set; }
        /// <summary>
        /// Status is a string, not a number, so it compares as text.
        /// </summary>
        public virtual string Status { get; set; }
        public virtual int ModUserId { get; set; }
        public virtual int? Version { get; set; }
        public virtual string UzemKod { get; set; }
        public virtual string UtkKod { get; set; }
        public virtual string EgysegKod { get; set; }
        public virtual string Munkaszam { get; set; }
        /// <summary>
        /// AbsenceHour is nullable, so null means no absence hours are set, while 0 means an
        /// explicit zero.
        /// </summary>
        public virtual double? AbsenceHour { get; set; }
        public virtual string WorktimeModell { get; set; }
        /// <summary>
        /// BerAzon is nullable, so a plan value can exist without a linked legal relationship.
        /// </summary>
        public virtual int? BerAzon { get; set; }
    }
}
