/*
 * Holds one read-only row for a worker: name, staff number, open week, three weekly hour figures,
 * the closing period and a balance. All values are fixed by the constructor and exposed through
 * getters only.
 */
using System;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class OpenAccountingPeriodBalance
    {
        private String m_workerName;
        private String m_staffNumber;
        private String m_openWeek;
        private Double m_weeklyPlannedWorkingHours;
        private Double m_weeklyAccumulatedHours;
        private Double m_weeklyWorkedHoursFact;
        private String m_closingPeriod;
        private Double m_balance;

        /// <summary>
        /// Leaves the strings null and the hour figures and balance at 0, and no setter exists to
        /// change them afterwards.
        /// </summary>
        public OpenAccountingPeriodBalance(){}

        /// <summary>
        /// Stores every argument as given; Balance is not computed from the hour figures, so
        /// keeping it consistent with them is up to the caller.
        /// </summary>
        public OpenAccountingPeriodBalance(string mWorkerName, string mStaffNumber, string mOpenWeek, double mWeeklyPlannedWorkingHours, double mWeeklyAccumulatedHours, double mWeeklyWorkedHoursFact, string mClosingPeriod, double mBalance)
        {
            m_workerName = mWorkerName;
            m_staffNumber = mStaffNumber;
            m_openWeek = mOpenWeek;
            m_weeklyPlannedWorkingHours = mWeeklyPlannedWorkingHours;
            m_weeklyAccumulatedHours = mWeeklyAccumulatedHours;
            m_weeklyWorkedHoursFact = mWeeklyWorkedHoursFact;
            m_closingPeriod = mClosingPeriod;
            m_balance = mBalance;
        }

        public string WorkerName
        {
            get { return m_workerName; }
        }

        public string StaffNumber
        {
            get { return m_staffNumber; }
        }

        public string OpenWeek
        {
            get { return m_openWeek; }
        }

        public double WeeklyPlannedWorkingHours
        {
            get { return m_weeklyPlannedWorkingHours; }
        }

        public double WeeklyAccumulatedHours
        {
            get { return m_weeklyAccumulatedHours; }
        }

        public double WeeklyWorkedHoursFact
        {
            get { return m_weeklyWorkedHoursFact; }
        }

        public string ClosingPeriod
        {
            get { return m_closingPeriod; }
        }

        public double Balance
        {
            get { return m_balance; }
        }
    }
}
