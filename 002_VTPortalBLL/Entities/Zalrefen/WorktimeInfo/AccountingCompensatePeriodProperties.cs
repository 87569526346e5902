/*
 * Plain data holder for one compensation week: its number, start and end dates, hours, and several
 * account balance figures held as doubles. Nothing is validated or computed here. Unset numbers
 * stay 0 and unset dates stay DateTime.MinValue.
 */
using System;

namespace VTPortal.BLL.Entities.Zalrefen.WorktimeInfo
{
    public class AccountingCompensatePeriodProperties
    {
        /// <summary>
        /// Backing fields for the properties below; each property reads and writes its field with
        /// no checks.
        /// </summary>
        int m_week_number;
        DateTime m_week_start_date;
        DateTime m_week_end_date;
        double m_compensate_hours;
        double m_accountBalanceLimit;
        double m_accountBalanceComp;
        double m_accountRestDay50;
        double m_accountRestDay100;
        double m_accountWorkDay50;

        public int CompensateWeekNumber
        {
            get { return m_week_number; }
            set { m_week_number = value; }
        }

        /// <summary>
        /// Start and end are set separately, and nothing enforces that the start comes before the
        /// end.
        /// </summary>
        public DateTime CompensateWeekStartDate
        {
            get { return m_week_start_date; }
            set { m_week_start_date = value; }
        }

        public DateTime CompensateWeekEndDate
        {
            get { return m_week_end_date; }
            set { m_week_end_date = value; }
        }

        /// <summary>
        /// Any double is accepted, including negative values.
        /// </summary>
        public double CompensateWeekHours
        {
            get { return m_compensate_hours; }
            set { m_compensate_hours = value; }
        }

        /// <summary>
        /// The balance figures are stored exactly as given, with no rounding or range limit.
        /// </summary>
        public double AccountBalanceComp
        {
            get { return m_accountBalanceComp; }
            set { m_accountBalanceComp = value; }
        }

        public double AccountRestDay50
        {
            get { return m_accountRestDay50; }
            set { m_accountRestDay50 = value; }
        }

        public double AccountRestDay100
        {
            get { return m_accountRestDay100; }
            set { m_accountRestDay100 = value; }
        }

        public double AccountWorkDay50
        {
            get { return m_accountWorkDay50; }
            set { m_accountWorkDay50 = value; }
        }
    }
}
