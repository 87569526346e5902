/*
 * Describes one accounting period: optional begin and end dates and enum choices for duty scope,
 * shift, vacation, rest-day merge, resting time and absence duration. It also holds several
 * booleans, a period-type string, and period lengths in months and weeks. Every member is a plain
 * get/set pair except APPeriodInDays, which is computed from the two dates.
 */
using System;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.RuleControl
{
    public class AccountingPeriodRuleProperties
    {
        private DateTime? m_APBegin;
        public DateTime? APBegin
        {
            get { return m_APBegin; }
            set { m_APBegin = value; }
        }

        private DateTime? m_APEnd;
        public DateTime? APEnd
        {
            get { return m_APEnd; }
            set { m_APEnd = value; }
        }

        private ScopeOfDutyEnum m_APScopeOfDuty;
        public ScopeOfDutyEnum APScopeOfDuty
        {
            get { return m_APScopeOfDuty; }
            set { m_APScopeOfDuty = value; }
        }

        private ShiftDefinitionEnum m_APShiftType;
        public ShiftDefinitionEnum APShiftType
        {
            get { return m_APShiftType; }
            set { m_APShiftType = value; }
        }

        private VacationTypeEnum m_APVacationType;
        public VacationTypeEnum APVacationType
        {
            get { return m_APVacationType; }
            set { m_APVacationType = value; }
        }

        private RestDayMergeEnum m_APRestDayMerge;
        public RestDayMergeEnum APRestDayMerge
        {
            get { return m_APRestDayMerge; }
            set { m_APRestDayMerge = value; }
        }

        private RestingTimeTypeEnum m_APRestingTimeType;
        public RestingTimeTypeEnum APRestingTimeType
        {
            get { return m_APRestingTimeType; }
            set { m_APRestingTimeType = value; }
        }

        private bool m_APDowntimeAccount;
        public bool APDowntimeAccount
        {
            get { return m_APDowntimeAccount; }
            set { m_APDowntimeAccount = value; }
        }

        private DurationOfAbsenceEnum m_APDurationOfAbsence;
        public DurationOfAbsenceEnum APDurationOfAbsence
        {
            get { return m_APDurationOfAbsence; }
            set { m_APDurationOfAbsence = value; }
        }

        private bool m_APPeriodNotInterrupted;
        public bool APPeriodNotInterrupted
        {
            get { return m_APPeriodNotInterrupted; }
            set { m_APPeriodNotInterrupted = value; }
        }

        private string m_APTypeOfPeriod;
        public string APTypeOfPeriod
        {
            get { return m_APTypeOfPeriod; }
            set { m_APTypeOfPeriod = value; }
        }

        /// <summary>
        /// Each field is declared beside the other unit's property, but each property still reads
        /// and writes its own field: APPeriodInMonths uses m_APPeriodInMonth and APPeriodInWeeks
        /// uses m_APPeriodInWeeks.
        /// </summary>
        private int m_APPeriodInWeeks;
        public int APPeriodInMonths
        {
            get { return m_APPeriodInMonth; }
            set { m_APPeriodInMonth = value; }
        }

        private int m_APPeriodInMonth;
        public int APPeriodInWeeks
        {
            get { return m_APPeriodInWeeks; }
            set { m_APPeriodInWeeks = value; }
        }

        /// <summary>
        /// Counts days inclusively as end minus begin plus one, so two dates six days apart give 7.
        /// Both dates must be set, because .Value on a null DateTime? throws
        /// InvalidOperationException. A time-of-day part makes the result fractional, and an end
        /// one day before the begin gives 0.
        /// </summary>
        public double APPeriodInDays
        {
            get 
            {
                return (m_APEnd.Value - m_APBegin.Value).TotalDays + 1;
            }
        }

        private bool m_APAbsenceFromAssignement;
        public bool APAbsenceFromAssignement
        {
            get { return m_APAbsenceFromAssignement; }
            set { m_APAbsenceFromAssignement = value; }
        }
    }
}
