/*
 * Holds the values of one planned day for rule control and turns the raw stored values into
 * display forms. Callers set the raw fields: day types, shift and work type codes, absence type,
 * start and finish times as strings, and hour sums. The Display properties convert these on each
 * read, parsing codes into enums, times through Helper and the weekday name through the culture.
 * Culture must be set before DayOfWeekDisplay is read.
 */
using System;
using System.Web;
using VTPortal.DAL.Entities;
using VTPortal.Enums;


namespace VTPortal.BLL.Entities.Zalrefen.RuleControl
{
    public class WrapperPlanValue
    {
        private bool m_hasWorktimeFrame;
        private DateTime m_plan_date;
        private string m_day_type;
        private int m_shift_type;
        private int m_work_type;
        private string m_absence_type;
        private string m_start_work;
        private string m_finish_work;
        private double m_working_hours;
        private double m_overtime_hours;
        private double m_compensate_hours;
        private double m_break_hours;
        private string m_status;
        private int m_mod_user_id;
        private VTPCultureInfo m_culture;
        private string m_legal_day_type;
        private bool m_onduty;
        private bool m_onstandby;
        private double m_rest_hours ;
        private double m_standby_hours;
        private double m_shared_rest_hours ;

        public VTPCultureInfo Culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }


        public string DayOfWeekDisplay
        {
            get
            {
                // A CultureInfo is built from the stored culture's name on each read, so a null
                // Culture throws; DayNames is indexed by DayOfWeek with Sunday as 0, and the first
                // three letters give, for example, "Mon" in English.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(m_culture.Name);
                return ci.DateTimeFormat.DayNames[(int)PlanDate.DayOfWeek].Substring(0,3);
            }
        }

        public bool IsWorktimeFrame
        {
            get { return m_hasWorktimeFrame; }
            set { m_hasWorktimeFrame = value; }
        }

        public DateTime PlanDate
        {
            get { return m_plan_date; }
            set { m_plan_date = value; }
        }

        public string DateDisplay
        {
            get
            {
                return Helper.DateToStringDisplay(PlanDate);
            }
        }

        public PlanWorkTypeEnum TypeDisplay        
        {
            get
            {
                // Enum.Parse on the number's text accepts any integer, even one with no named
                // member; for example, work type 2 parses to the member whose value is 2.
                return (PlanWorkTypeEnum)Enum.Parse(typeof(PlanWorkTypeEnum), m_work_type.ToString());
            }
        }
        public virtual int WorkType
        {
            get { return m_work_type; }
            set { m_work_type = value; }
        }

        public ShiftTypeEnum ShiftDisplay
        {
            get
            {
                return (ShiftTypeEnum)Enum.Parse(typeof(ShiftTypeEnum), m_shift_type.ToString());
            }
        }

        public virtual int ShiftType
        {
            get { return m_shift_type; }
            set { m_shift_type = value; }
        }

        public DayTypeEnum DayTypeDisplay
        {
            get
            {
                // The day type string is parsed as stored, so it may be a member name or a number;
                // null throws on ToString, and an unknown name makes Enum.Parse throw.
                return (DayTypeEnum)Enum.Parse(typeof(DayTypeEnum), m_day_type.ToString());
            }
        }

        public virtual string DayType
        {
            get { return m_day_type; }
            set { m_day_type = value; }
        }

        public DayTypeEnum LegalDayTypeDisplay
        {
            get
            {
                // Same parsing as DayTypeDisplay, applied to the legal day type.
                return (DayTypeEnum)Enum.Parse(typeof(DayTypeEnum), m_legal_day_type.ToString());
            }
        }
        public virtual string LegalDayType
        {
            get { return m_legal_day_type; }
            set { m_legal_day_type = value; }
        }

        public string AbsenceTypeDisplay
        {
            get
            {
                // Null, blank or "-1" after trimming all display as empty; any other value is
                // returned untrimmed, so " 5 " stays " 5 ".
                if (m_absence_type == null || m_absence_type.Trim() == "" || m_absence_type.Trim() == "-1")
                    return "";
                else
                    return m_absence_type;
            }
            // The setter writes the raw field, so it also serves as the only setter for the
            // absence type.
            set { m_absence_type = value; }
        }

        public string StartWorkDisplay
        {
            get
            {
                // The stored time text is parsed on every read and reformatted by Helper; the raw
                // string in StartWork stays unchanged.
                DateTime? startWork = Helper.StringToTimeNull(m_start_work);
                return Helper.TimeToStringDisplay4(startWork);
            }
        }

        public string StartWork
        {
            get { return m_start_work; }
            set { m_start_work = value; }
        }

        public string FinishWorkDisplay
        {
            get
            {
                // Same conversion as StartWorkDisplay, applied to the finish time.
                DateTime? startWork = Helper.StringToTimeNull(m_finish_work);
                return Helper.TimeToStringDisplay4(startWork);
            }
        }
        public string FinishWork
        {
            get { return m_finish_work; }
            set { m_finish_work = value; }
        }

        /// <summary>
        /// The sum properties only expose stored values: WorktimeBreakSum is the break hours and
        /// BaseHoursSum the working hours; nothing is totalled here.
        /// </summary>
        public double WorktimeBreakSum
        {
            get { return m_break_hours; }
            set { m_break_hours = value; }
        }

        public double BaseHoursSum
        {
            get { return m_working_hours; }
            set { m_working_hours = value; }
        }

        public double OvertimeSum
        {
            get { return m_overtime_hours; }
            set { m_overtime_hours = value; }
        }

        public double CompensateSum
        {
            get { return m_compensate_hours; }
            set { m_compensate_hours = value; }
        }

        public double StandByHours
        {
            get { return m_standby_hours; }
            set { m_standby_hours = value; }
        }

        public bool IsOnDuty
        {
            get { return m_onduty; }
            set { m_onduty = value; }
        }

        public bool IsOnStandBy
        {
            get { return m_onstandby; }
            set { m_onstandby = value; }
        }

        public double RestHours
        {
            get { return m_rest_hours; }
            set { m_rest_hours = value; }
        }
        public double SharedRestHours
        {
            get { return m_shared_rest_hours; }
            set { m_shared_rest_hours = value; }
        }
    }
}
