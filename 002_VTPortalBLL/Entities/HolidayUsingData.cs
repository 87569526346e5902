/*
 * Holds one person's holiday-usage figures as strings ready for display: a user name, a number,
 * and day counts split by who planned the days (employee, employer or nobody) and by their state
 * (unchecked, approved, used). Nothing is computed, parsed or loaded here; callers fill the values
 * through the setters and read them back. Each count starts as "0" and the name and number as
 * empty strings, so a value never set shows as zero or blank rather than null.
 */
using System;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class HolidayUsingData
    {
        #region members
        /// <summary>
        /// Empty-string defaults mean an unset name or number can be concatenated or displayed
        /// without a null check.
        /// </summary>
        private string m_userName = "";
        private string m_number = "";
        /// <summary>
        /// Counts are kept as text, so "0" here is a string, not a number; nothing checks that a
        /// value set later is numeric.
        /// </summary>
        private string m_plannedByEmployeeUncheckedCount = "0";
        private string m_plannedByEmployeeApprovedCount = "0";
        private string m_plannedByEmployeeUsedCount = "0";
        private string m_plannedByEmployerCount = "0";
        private string m_plannedByEmployerApprovedCount = "0";
        private string m_plannedByEmployerUsedCount = "0";
        private string m_notPlannedUsedCount = "0";
        private string m_notUsedCount = "0";
        /// <summary>
        /// No count is derived from another: for example NotUsedCount is not computed from
        /// YearlyHolidayCount and the used counts, but must be set on its own.
        /// </summary>
        private string m_yearlyHolidayCount = "0";
        private string m_notPlannedCount = "0";
        #endregion members

        /// <summary>
        /// Default konstruktor
        /// </summary>
        public HolidayUsingData()
        {
        }        

        #region public properties

        /// <summary>
        /// The setters accept any string, including null, which would replace the default.
        /// </summary>
        public string UserName
        {
            get
            {
                return m_userName;
            }
            set
            {
                m_userName = value;
            }
        }
        public string Number
        {
            get
            {
                return m_number;
            }
            set
            {
                m_number = value;
            }
        }

        /// <summary>
        /// Days the employee planned that have not yet been checked; the approved and used counts
        /// below follow the same employee-planned split.
        /// </summary>
        public string PlannedByEmployeeUncheckedCount
        {
            get
            {
                return m_plannedByEmployeeUncheckedCount;
            }
            set
            {
                m_plannedByEmployeeUncheckedCount = value;
            }
        }
        public string PlannedByEmployeeApprovedCount
        {
            get
            {
                return m_plannedByEmployeeApprovedCount;
            }
            set
            {
                m_plannedByEmployeeApprovedCount = value;
            }
        }
        public string PlannedByEmployeeUsedCount
        {
            get
            {
                return m_plannedByEmployeeUsedCount;
            }
            set
            {
                m_plannedByEmployeeUsedCount = value;
            }
        }
        /// <summary>
        /// The employer-planned group has a plain count in place of an unchecked count, next to its
        /// approved and used counts.
        /// </summary>
        public string PlannedByEmployerCount
        {
            get
            {
                return m_plannedByEmployerCount;
            }
            set
            {
                m_plannedByEmployerCount = value;
            }
        }
        public string PlannedByEmployerApprovedCount
        {
            get
            {
                return m_plannedByEmployerApprovedCount;
            }
            set
            {
                m_plannedByEmployerApprovedCount = value;
            }
        }
        public string PlannedByEmployerUsedCount
        {
            get
            {
                return m_plannedByEmployerUsedCount;
            }
            set
            {
                m_plannedByEmployerUsedCount = value;
            }
        }
        /// <summary>
        /// NotPlannedUsedCount and NotPlannedCount cover days outside both planned groups.
        /// </summary>
        public string NotPlannedUsedCount
        {
            get
            {
                return m_notPlannedUsedCount;
            }
            set
            {
                m_notPlannedUsedCount = value;
            }
        }
        public string NotUsedCount
        {
            get
            {
                return m_notUsedCount;
            }
            set
            {
                m_notUsedCount = value;
            }
        }
        public string NotPlannedCount
        {
            get
            {
                return m_notPlannedCount;
            }
            set
            {
                m_notPlannedCount = value;
            }
        }
        public string YearlyHolidayCount
        {
            get
            {
                return m_yearlyHolidayCount;
            }
            set
            {
                m_yearlyHolidayCount = value;
            }
        }

        #endregion public properties
    }
}
