/*
 * Holds the figures for one week of an accounting period: hours by law, hours assigned and hours
 * attended, rest-day counts, period-status flags and optional compensation data. The differences
 * are computed on each read from the stored attendance and by-law values. WeeklyBalance, by
 * contrast, is only stored, rounded, as the caller sets it, so it is not tied to WeeklyDifference.
 * Every member is freely settable, and nothing requires WeekStartDate to precede WeekEndDate.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.BLL.Entities.Zalrefen.WorktimeInfo
{
    public class AccountingPeriodInfoProperties
    {
        #region Privates
        private int m_week_number;
        private DateTime m_week_start_date;
        private DateTime m_week_end_date;
        private double m_week_hours_bylaw;
        private double m_week_hours_assigment;
        private double m_week_hours_attendance;
        private double m_weekly_balance;

        /// <summary>
        /// The three flags start false and are independent; nothing here keeps them consistent with
        /// each other or with the dates.
        /// </summary>
        private bool m_is_period_run_out = false;
        private bool m_is_period_finished = false;
        private bool m_is_period_last_week = false;
        private int m_period_term_weeks;

        private int m_restday_bylaw;
        private int m_restday_attendance;

        /// <summary>
        /// Both stay null until assigned, so readers must check for null.
        /// </summary>
        private IList<AccountingCompensatePeriodProperties> m_compensate_period = null;

        private AccountCompRow m_comp_row = null;
        #endregion

        #region Public methods
        public int PeriodTermWeek
        {
            set { m_period_term_weeks = value; }
            get { return m_period_term_weeks; }
        }

        public int WeekNumber
        {
            set { m_week_number = value; }
            get { return m_week_number; }
        }

        public DateTime WeekStartDate
        {
            set { m_week_start_date = value; }
            get { return m_week_start_date; }
        }

        public DateTime WeekEndDate
        {
            set { m_week_end_date = value; }
            get { return m_week_end_date; }
        }

        public double WeekHoursByLaw
        {
            set { m_week_hours_bylaw = value; }
            get { return m_week_hours_bylaw; }
        }

        public double WeekHoursAssignment
        {
            set { m_week_hours_assigment = value; }
            get { return m_week_hours_assigment; }
        }

        public double WeekHoursAttendance
        {
            set { m_week_hours_attendance = value; }
            get { return m_week_hours_attendance; }
        }

        public double WeeklyBalance
        {
            // Rounds on write with Math.Round's default midpoint-to-even rule, so 3.14159 is
            // stored as 3.14 and the getter returns that rounded value.
            set { m_weekly_balance = Math.Round(value, 2); }
            get { return m_weekly_balance; }
        }

        public double WeeklyDifference
        {
            // Subtracts by-law hours from attended hours and rounds to two places on every read.
            // 38.5 attended against 40 by law gives -1.5, so a negative result means fewer hours
            // were attended.
            get { return Math.Round(m_week_hours_attendance - m_week_hours_bylaw, 2); }
        }

        public int RestdayAttendance
        {
            set { m_restday_attendance = value; }
            get { return m_restday_attendance; }
        }

        public int RestdayByLaw
        {
            set { m_restday_bylaw = value; }
            get { return m_restday_bylaw; }
        }

        public int RestdayDifference
        {
            // Uses the same sign convention as a whole count without rounding: 3 attended against
            // 4 by law gives -1.
            get { return m_restday_attendance - m_restday_bylaw; }
        }

        public bool IsPeriodRunOut
        {
            set { m_is_period_run_out = value; }
            get { return m_is_period_run_out; }
        }

        public bool IsPeriodFinished
        {
            set { m_is_period_finished = value; }
            get { return m_is_period_finished; }
        }

        public bool IsPeriodLastWeek
        {
            set { m_is_period_last_week = value; }
            get { return m_is_period_last_week; }
        }

        public IList<AccountingCompensatePeriodProperties> CompensatePeriod
        {
            get { return m_compensate_period; }
            set { m_compensate_period = value; }
        }

        public AccountCompRow CompRow
        {
            get { return m_comp_row; }
            set { m_comp_row = value; }
        }
        #endregion
    }
}
