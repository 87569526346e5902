/*
 * Holds the settings of one work time frame: nullable begin and end dates, several enum options
 * and flags, and lengths derived from the two dates. The derived properties read WFBegin.Value and
 * WFEnd.Value, so both dates must be set first, or InvalidOperationException is thrown. The enum
 * fields start at their default values and the flags at false until they are assigned.
 */
using System;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.RuleControl
{
    public class WorktimeFrameRuleProperties
    {
        #region Privates
        private DateTime? m_WFBegin;
        private DateTime? m_WFEnd;

        private ScopeOfDutyEnum m_WFScopeOfDuty;
        private ShiftDefinitionEnum m_WFShiftType;
        private VacationTypeEnum m_WFVacationType;
        private RestDayMergeEnum m_WFRestDayMerge;
        private RestingTimeTypeEnum m_WFRestingTimeType;
        private bool m_WFDowntimeAccount = false;
        private DurationOfAbsenceEnum m_WFDurationOfAbsence;

        private bool m_WFFrameNotInterrupted;

        private bool m_WFIncludeWorktimeBreak;

        private bool m_WFAbsenceFromAssignement;
        #endregion

        #region Public properties
        public DateTime? WFBegin
        {
            get { return m_WFBegin; }
            set { m_WFBegin = value; }
        }

        public DateTime? WFEnd
        {
            get { return m_WFEnd; }
            set { m_WFEnd = value; }
        }

        public ScopeOfDutyEnum WFScopeOfDuty
        {
            get { return m_WFScopeOfDuty; }
            set { m_WFScopeOfDuty = value; }
        }

        public ShiftDefinitionEnum WFShiftType
        {
            get { return m_WFShiftType; }
            set { m_WFShiftType = value; }
        }

        public VacationTypeEnum WFVacationType
        {
            get { return m_WFVacationType; }
            set { m_WFVacationType = value; }
        }

        public RestDayMergeEnum WFRestDayMerge
        {
            get { return m_WFRestDayMerge; }
            set { m_WFRestDayMerge = value; }
        }

        public RestingTimeTypeEnum WFRestingTimeType
        {
            get { return m_WFRestingTimeType; }
            set { m_WFRestingTimeType = value; }
        }

        public bool WFDowntimeAccount
        {
            get { return m_WFDowntimeAccount; }
            set { m_WFDowntimeAccount = value; }
        }

        public DurationOfAbsenceEnum WFDurationOfAbsence
        {
            get { return m_WFDurationOfAbsence; }
            set { m_WFDurationOfAbsence = value; }
        }

        public bool WFFrameNotInterrupted
        {
            get { return m_WFFrameNotInterrupted; }
            set { m_WFFrameNotInterrupted = value; }
        }

        public bool WFIsMonthlyFrame
        {
            get
            {
                // Compares only the begin day and the end day, not their months or years. A frame
                // from the 1st to the 30th gives true, and so does one from the 1st of one month
                // to the 31st of a later month.
                if (m_WFBegin.Value.Day == 1 && (m_WFEnd.Value.Day == 31 || m_WFEnd.Value.Day == 30 || m_WFEnd.Value.Day == 29 || m_WFEnd.Value.Day == 28))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public double WFPeriodInMonths
        {
            get
            {
                // Subtracts only the month numbers, adding 12 when the years differ. Beginning in
                // November and ending in February of the next year gives 12 + (2 - 11) = 3, and
                // March to June of one year gives 3. Days are ignored, so a frame inside a single
                // month gives 0.
                if (m_WFEnd.Value.Year != m_WFBegin.Value.Year)
                {
                    return 12 + (m_WFEnd.Value.Month - m_WFBegin.Value.Month);
                }
                else
                {
                    return m_WFEnd.Value.Month - m_WFBegin.Value.Month;
                }
            }
        }

        public double WFPeriodInWeeks
        {
            get
            {
                // Returns a fractional result from the exact time span; a 13-day span gives 13 /
                // 7, about 1.857.
                return (m_WFEnd.Value - m_WFBegin.Value).TotalDays / 7;
            }
        }

        public double WFPeriodInDays
        {
            get
            {
                // Returns a plain difference that does not include the end day: the 1st to the
                // 31st of a month gives 30. Any time-of-day parts add fractions.
                return (m_WFEnd.Value - m_WFBegin.Value).TotalDays;
            }
        }

        public bool WFIncludeWorktimeBreak
        {
            get { return m_WFIncludeWorktimeBreak; }
            set { m_WFIncludeWorktimeBreak = value; }
        }

        public bool WFAbsenceFromAssignement
        {
            get { return m_WFAbsenceFromAssignement; }
            set { m_WFAbsenceFromAssignement = value; }
        }
        #endregion
    }
}
