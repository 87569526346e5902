/*
 * Holds one worktime plan's rule set for its validity window as plain values: dates, enum choices,
 * daily and weekly hours, and yes/no flags for work patterns and protected employee groups. Each
 * stored property is a get/set pair over its own backing field with no checks, so values are kept
 * exactly as assigned. Three read-only properties derive the protected-group tests from those
 * flags, so they follow the flags whenever the flags are set.
 */
using System;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.RuleControl
{
    /// <summary>
    /// Rules of a worktime plan (munkarend) valid from PRBegin to PREnd, read from the plan's rule group
    /// (WpRuleControlManager.FillWorktimPlanRule).
    /// </summary>
    public class WorktimePlanRuleProperties
    {
        #region Privates
        /// <summary>
        /// Both ends are nullable, and nothing here requires either to be set or checks that
        /// PRBegin lies before PREnd.
        /// </summary>
        private DateTime? m_PRBegin;
        private DateTime? m_PREnd;
        /// <summary>
        /// Until assigned, each enum field holds its type's zero value, whichever member that is.
        /// </summary>
        private ContractualWorkingHoursEnum m_PRContractualWorkingHours;
        /// <summary>
        /// Hours are stored as given and both start at 0; nothing ties daily to weekly hours, so 8
        /// daily and 30 weekly are kept side by side without complaint.
        /// </summary>
        private double m_PRDailyWorkingHours;
        private double m_PRWeeklyWorkingHours;
        private ScopeOfDutyEnum m_PRScopeOfDuty;
        private ShiftDefinitionEnum m_PRShiftType;
        private WorkingDayDefinitionEnum m_PRWorkingDayDefinition;
        private WorktimeTypeEnum m_PRWorktimeType;
        /// <summary>
        /// Every flag from here on starts as false, so a flag never assigned reads as not applying.
        /// </summary>
        private bool m_PRBreaksCount;
        private bool m_PRExtra300HoursOfWork;
        private bool m_PRExtraWork;
        private bool m_PRFemaleChildAnAge;
        private bool m_PRHarmfulFactors;
        private bool m_PRPartTimeHoursOfWorkLess4Hours;
        private bool m_PRPregnantWoman;
        private bool m_PRRestDayPerMonthConsolidation;
        private bool m_PRSeasonalRestDayPer2Month;
        private bool m_PRSingleParent;
        private bool m_PRSplitTimeWork;
        private bool m_PRUnequalWork;
        private bool m_PRUniqueManWithAChildAge;
        private bool m_PRWeeklyRestDayConsolidation;
        private bool m_PRYoung;
        #endregion

        #region Public properties
        /// <summary>
        /// The setters store without validation; an end earlier than the begin is accepted as is.
        /// </summary>
        public DateTime? PRBegin
        {
            get { return m_PRBegin; }
            set { m_PRBegin = value; }
        }

        public DateTime? PREnd
        {
            get { return m_PREnd; }
            set { m_PREnd = value; }
        }

        public ContractualWorkingHoursEnum PRContractualWorkingHours
        {
            get { return m_PRContractualWorkingHours; }
            set { m_PRContractualWorkingHours = value; }
        }

        /// <summary>
        /// A double, so fractional hours such as 7.5 are kept exactly.
        /// </summary>
        public double PRDailyWorkingHours
        {
            get { return m_PRDailyWorkingHours; }
            set { m_PRDailyWorkingHours = value; }
        }

        public double PRWeeklyWorkingHours
        {
            get { return m_PRWeeklyWorkingHours; }
            set { m_PRWeeklyWorkingHours = value; }
        }

        public ScopeOfDutyEnum PRScopeOfDuty
        {
            get { return m_PRScopeOfDuty; }
            set { m_PRScopeOfDuty = value; }
        }

        public ShiftDefinitionEnum PRShiftType
        {
            get { return m_PRShiftType; }
            set { m_PRShiftType = value; }
        }

        public WorkingDayDefinitionEnum PRWorkingDayDefinition
        {
            get { return m_PRWorkingDayDefinition; }
            set { m_PRWorkingDayDefinition = value; }
        }

        public WorktimeTypeEnum PRWorktimeType
        {
            get { return m_PRWorktimeType; }
            set { m_PRWorktimeType = value; }
        }

        public bool PRBreaksCount
        {
            get { return m_PRBreaksCount; }
            set { m_PRBreaksCount = value; }
        }

        public bool PRExtra300HoursOfWork
        {
            get { return m_PRExtra300HoursOfWork; }
            set { m_PRExtra300HoursOfWork = value; }
        }

        public bool PRExtraWork
        {
            get { return m_PRExtraWork; }
            set { m_PRExtraWork = value; }
        }

        public bool PRFemaleChildAnAge
        {
            get { return m_PRFemaleChildAnAge; }
            set { m_PRFemaleChildAnAge = value; }
        }

        public bool PRHarmfulFactors
        {
            get { return m_PRHarmfulFactors; }
            set { m_PRHarmfulFactors = value; }
        }

        public bool PRPartTimeHoursOfWorkLess4Hours
        {
            get { return m_PRPartTimeHoursOfWorkLess4Hours; }
            set { m_PRPartTimeHoursOfWorkLess4Hours = value; }
        }

        public bool PRPregnantWoman
        {
            get { return m_PRPregnantWoman; }
            set { m_PRPregnantWoman = value; }
        }

        public bool PRRestDayPerMonthConsolidation
        {
            get { return m_PRRestDayPerMonthConsolidation; }
            set { m_PRRestDayPerMonthConsolidation = value; }
        }

        public bool PRSeasonalRestDayPer2Month
        {
            get { return m_PRSeasonalRestDayPer2Month; }
            set { m_PRSeasonalRestDayPer2Month = value; }
        }

        public bool PRSingleParent
        {
            get { return m_PRSingleParent; }
            set { m_PRSingleParent = value; }
        }

        public bool PRSplitTimeWork
        {
            get { return m_PRSplitTimeWork; }
            set { m_PRSplitTimeWork = value; }
        }

        public bool PRUnequalWork
        {
            get { return m_PRUnequalWork; }
            set { m_PRUnequalWork = value; }
        }

        public bool PRUniqueManWithAChildAge
        {
            get { return m_PRUniqueManWithAChildAge; }
            set { m_PRUniqueManWithAChildAge = value; }
        }

        public bool PRWeeklyRestDayConsolidation
        {
            get { return m_PRWeeklyRestDayConsolidation; }
            set { m_PRWeeklyRestDayConsolidation = value; }
        }

        public bool PRYoung
        {
            get { return m_PRYoung; }
            set { m_PRYoung = value; }
        }

        /// <summary>
        /// Labour Code of 2012 (RulesLawController2012, Date14/Date17): pregnant, or her child is under 3.
        /// Of the plan's flags: pregnant woman, or woman with a child under one year.
        /// </summary>
        public bool PRPregnantToYear3
        {
            // Computed on each read, with no field of its own: with PRPregnantWoman false and
            // PRFemaleChildAnAge true it returns true. It has no setter, so it changes only when
            // one of those two flags is assigned.
            get { return m_PRPregnantWoman || m_PRFemaleChildAnAge; }
        }

        /// <summary>
        /// Labour Code of 2012 (Date14/Date17): single parent of a child under 3.
        /// Of the plan's flags: man bringing up his child under one year alone.
        /// </summary>
        public bool PRSingleToYear3
        {
            // Returns the same value as PRUniqueManWithAChildAge on every read; assigning that
            // property is the only way to change this one.
            get { return m_PRUniqueManWithAChildAge; }
        }

        /// <summary>
        /// Labour Code of 2012 (Date27: on duty only with consent): single parent of a child between 3 and 4.
        /// Of the plan's flags: single parent (the older rule's child of 1 to 4, Date15).
        /// </summary>
        public bool PRSingleParentFrom3To4
        {
            // Mirrors PRSingleParent exactly, so the two can never disagree; it has no setter of
            // its own.
            get { return m_PRSingleParent; }
        }
        #endregion
    }
}
