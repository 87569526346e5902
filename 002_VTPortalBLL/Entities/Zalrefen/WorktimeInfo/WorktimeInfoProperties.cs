/*
 * Holds one user's worksheet figures for a day: the current and previous plan with their date
 * ranges, rest-day and working-hour counts, accounting-period data and holiday counts. Callers
 * fill it through setters. Most members are plain get/set wrappers over private fields. A few
 * read-only properties derive their value from those fields on every read, so they always reflect
 * the latest values set and need no separate recompute step. The derived values are balances
 * against the by-law figures, the usable holiday count, display strings built from the plan
 * fields, and a flag computed by scanning the accounting-period list.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.BLL.Entities.Zalrefen.WorktimeInfo
{
    /// <summary>
    /// Contains the calculated attributes of a work sheet related to a day
    /// </summary>
    public class WorktimeInfoProperties
    {
        private string m_plan_actual;
        private DateTime? m_plan_actual_begin;
        private DateTime? m_plan_actual_end;
        private string m_plan_prev;
        private DateTime? m_plan_prev_begin;
        private DateTime? m_plan_prev_end;
        private int m_restday_bylaw;
        private int m_restday_assignment;
        private int m_restday_attendance;
        private int m_cum_restday;
        private double m_working_hours_bylaw;
        private double m_working_hours_assignment;
        private double m_working_hours_attendance;
        /// <summary>
        /// Per-day by-law hours keyed by string. Stored and returned as given, and never read by
        /// any calculation in this class.
        /// </summary>
        private IDictionary<string, Double> m_workingHousrsbyLawListByDay;
        private double m_cum_working_hours;
        private double m_working_hours_accounting_balance;
        private double m_working_hours_accounting_weekly_diff;
        private double m_working_hours_accounting_weekly_balance;
        private bool m_is_accounting_period;
        private bool m_is_time_bank;
        private int m_restday_accounting_full;
        private int m_restday_accounting_week;
        /// <summary>
        /// May stay null; IsDifferenceAlwaysZero treats null the same as an empty list.
        /// </summary>
        private IList<AccountingPeriodInfoProperties> m_accounting_period;
        /// <summary>
        /// Read only by WorkingHoursAttendanceBalance, where it is added to attendance before the
        /// by-law hours are subtracted.
        /// </summary>
        private double m_carried_hours;
        private int m_holiday_base;
        private int m_holiday_taken;
        private int m_holiday_planned;
        private double m_contr_weekly_hours;
        private User m_user;
        private string m_userName;
        private string m_userTorzs;
        private string m_userTorzsOld;
        private string m_userEgyseg;

        /// <summary>
        /// Returns false as soon as one period has a WeeklyDifference above 0. Zero and negative
        /// differences never make it false, and a null or empty list gives true.
        /// </summary>
        public bool IsDifferenceAlwaysZero
        {
            get
            {
                if (m_accounting_period != null)
                {
                    foreach (AccountingPeriodInfoProperties accounting_period in m_accounting_period)
                    {
                        if (accounting_period.WeeklyDifference > 0)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        public string UserNameDisplay
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        public string UserTorzs
        {
            get { return m_userTorzs; }
            set { m_userTorzs = value; }
        }

        public User User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        public string UserTorzsOld
        {
            get { return m_userTorzsOld; }
            set { m_userTorzsOld = value; }
        }

        public string UserEgyseg
        {
            get { return m_userEgyseg; }
            set { m_userEgyseg = value; }
        }

        public string PlanActual
        {
            get { return m_plan_actual; }
            set { m_plan_actual = value; }
        }

        /// <summary>
        /// Returns exactly the same string as PlanActual, with no formatting added.
        /// </summary>
        public string PlanActualDisplay
        {
            get { return m_plan_actual; }
        }

        public DateTime? PlanActualBegin
        {
            get { return m_plan_actual_begin; }
            set { m_plan_actual_begin = value; }
        }

        public String PlanActualBeginDisplay
        {
            // Only the begin date has a display variant; PlanActualEnd has none.
            get { return Helper.DateToStringDisplay(m_plan_actual_begin); }
        }

        public DateTime? PlanActualEnd
        {
            get { return m_plan_actual_end; }
            set { m_plan_actual_end = value; }
        }

        public string PlanPrev
        {
            get { return m_plan_prev; }
            set { m_plan_prev = value; }
        }

        public string PlanPrevDisplay
        {
            // Builds the previous plan name followed by its begin and end, each formatted by
            // Helper.DateNUllToString, inside parentheses and joined by a hyphen.
            get { return m_plan_prev + " (" + Helper.DateNUllToString(m_plan_prev_begin) + "-" + Helper.DateNUllToString(m_plan_prev_end) + ")"; }
        }
        
        public System.Nullable<System.DateTime> PlanPrevBegin
        {
            get { return m_plan_prev_begin; }
            set { m_plan_prev_begin = value; }
        }

        public System.Nullable<System.DateTime> PlanPrevEnd
        {
            get { return m_plan_prev_end; }
            set { m_plan_prev_end = value; }
        }

        /// <summary>
        /// Assigned rest days minus by-law rest days. For example, 10 assigned and 8 by law give 2,
        /// and a shortfall comes out negative.
        /// </summary>
        public int RestdayAssignmentBalance
        {
            get { return m_restday_assignment - m_restday_bylaw; }
        }

        public int RestdayByLaw
        {
            get { return m_restday_bylaw; }
            set { m_restday_bylaw = value; }
        }

        public int RestdayAssignment
        {
            get { return m_restday_assignment; }
            set { m_restday_assignment = value; }
        }

        /// <summary>
        /// Same subtraction as RestdayAssignmentBalance, but using attended rest days instead of
        /// assigned ones.
        /// </summary>
        public int RestdayAttendanceBalance
        {
            get { return m_restday_attendance - m_restday_bylaw; }
        }

        public int RestdayAttendance
        {
            get { return m_restday_attendance; }
            set { m_restday_attendance = value; }
        }

        public IDictionary<string, Double> WorkingHousrsByLawListByDay
        {
            get { return m_workingHousrsbyLawListByDay; }
            set { m_workingHousrsbyLawListByDay = value; }
        }

        public double WorkingHoursByLaw
        {
            get { return m_working_hours_bylaw; }
            set { m_working_hours_bylaw = value; }
        }

        public double WorkingHoursAssignment
        {
            get { return m_working_hours_assignment; }
            set { m_working_hours_assignment = value; }
        }

        public double WorkingHoursAttendance
        {
            get { return m_working_hours_attendance; }
            set { m_working_hours_attendance = value; }
        }

        public double WorkingHoursAssignmentBalance
        {
            // Carried hours are not included here, unlike the attendance balance. The result is
            // rounded to two decimals.
            get { return Math.Round(m_working_hours_assignment - m_working_hours_bylaw, 2); }
        }

        public double WorkingHoursAttendanceBalance
        {
            // Adds carried hours before subtracting the by-law hours. For example, 150.5 attended
            // plus 4.25 carried minus 160 by law gives -5.25.
            get { return Math.Round(m_working_hours_attendance + m_carried_hours - m_working_hours_bylaw, 2); }
        }

        public double WorkingHoursAccountingBalance
        {
            get { return m_working_hours_accounting_balance; }
            set { m_working_hours_accounting_balance = value; }
        }

        public double WorkingHoursAccountingWeeklyDiff
        {
            get { return m_working_hours_accounting_weekly_diff; }
            set { m_working_hours_accounting_weekly_diff = value; }
        }

        public double WorkingHoursAccountingWeeklyBalance
        {
            get { return m_working_hours_accounting_weekly_balance; }
            set { m_working_hours_accounting_weekly_balance = value; }
        }

        public bool IsAccountingPeriod
        {
            get { return m_is_accounting_period; }
            set { m_is_accounting_period = value; }
        }

        public bool IsTimeBank
        {
            get { return m_is_time_bank; }
            set { m_is_time_bank = value; }
        }

        public int RestdayAccounting
        {
            // Backed by m_restday_accounting_full. The weekly count lives separately in
            // RestdayAccountingWeek.
            get { return m_restday_accounting_full; }
            set { m_restday_accounting_full = value; }
        }

        public int RestdayAccountingWeek
        {
            get { return m_restday_accounting_week; }
            set { m_restday_accounting_week = value; }
        }

        public IList<AccountingPeriodInfoProperties> AccountingPeriod
        {
            get { return m_accounting_period; }
            set { m_accounting_period = value; }
        }

        public double CarriedHours
        {
            get { return m_carried_hours; }
            set { m_carried_hours = value; }
        }

        public int HolidayBase
        {
            get { return m_holiday_base; }
            set { m_holiday_base = value; }
        }

        public int HolidayTaken
        {
            get { return m_holiday_taken; }
            set { m_holiday_taken = value; }
        }

        public int HolidayPlanned
        {
            get { return m_holiday_planned; }
            set { m_holiday_planned = value; }
        }

        public int HolidayUseable
        {
            // Planned holidays are not deducted. For example, base 25, taken 10 and planned 3 give
            // 15.
            get { return m_holiday_base - m_holiday_taken; }
        }

        public double AssignmentWeeklyWorktimeHours
        {
            // Backed by m_contr_weekly_hours.
            get { return m_contr_weekly_hours; }
            set { m_contr_weekly_hours = value; }
        }

        public double AssignmentCumulateHours
        {
            get { return m_cum_working_hours; }
            set { m_cum_working_hours = value; }
        }

        public int AssignmentCumulateRestDay
        {
            // Backed by m_cum_restday, just as AssignmentCumulateHours is backed by
            // m_cum_working_hours.
            get { return m_cum_restday; }
            set { m_cum_restday = value; }
        }
    }
}
