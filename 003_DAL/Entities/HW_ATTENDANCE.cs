/*
 * Holds one attendance record for a day of one OpusJogviszonyber. It carries actual and planned
 * arrival and leaving, the absence, overtime, standby and duty blocks with their hours and types,
 * cost centre, plant, remuneration, status, modification and approval stamps, and a list of hourly
 * rows. Times and dates are kept as strings and hours as doubles, and nearly every property
 * plainly reads or writes its field. Default construction fills strings with a single space, type
 * codes with "-1" and numbers with zero. The long constructor then overwrites most scalars.
 * Equality follows a non-zero AttendanceId, while the hash code depends only on the type.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class HwAttendance : EntityBase
    {
        #region Members

        //ID
        private int m_attendance_id;

        //Employe
        private OpusJogviszonyber m_OpusJogviszonyber;

        //Day
        private string m_day;

        //DayType
        private string m_day_type;

        //WorktimeFrame
        private string m_worktime_frame;

        //WorktimeModell
        private string m_worktime_modell;

        //ArrivingTime
        private string m_arriving_time;

        //LeavingTime
        private string m_leaving_time;

        //ArrivePlanned
        private string m_arrive_planned;

        //LeavePlanned
        private string m_leave_planned;

        //AbsenceType
        private string m_absence_type;

        //WorktimeBreak
        private int m_worktime_break;

        //WorkingHours
        private double m_working_hours;

        //OvertimeType
        private string m_overtime_type;

        //OvertimeHours
        private double m_overtime_hours;

        //StandbyBegin
        private string m_standby_begin;

        //StandbyFinish
        private string m_standby_finish;

        //StandbyHours
        private double m_standby_hours;

        //StandbyType
        private string m_standby_type;

        //CostCentre
        private string m_cost_centre;

        //Status
        private string m_status;

        //Transmitted
        private int m_transmitted;

        //Comment
        private string m_comment;

        //ModUserID
        private int m_mod_user_id;

        //ModDate
        private string m_mod_date;

        //ModTime
        private string m_mod_time;

        //AppUserID
        private int m_app_user_id;

        //AppDate
        private string m_app_date;

        //AppTime
        private string m_app_time;

        //DutyBegin
        private string m_duty_begin;

        //DutyFinish
        private string m_duty_finish;

        //DutyHours
        private double m_duty_hours;

        //DutyType
        private string m_duty_type;

        //Correction
        private int m_correction;

        //absenceTypeFlag
        private int m_absence_type_flag;

        //Remuneration
        private double m_remuneration;

        //Remuneration Type
        private string m_remuneration_type;

        //Plant
        private string m_plant;

        //CostCentreTypeFlag
        private int m_cost_centre_type_flag;

        //FLAGSIGNED
        private int m_flag_signed;

        //PlanGenerated
        private int m_plan_generated;

        //TravelTime
        private int m_travelTime;

        //RealWorkStart
        private string m_realWorkStart;

        //RealWorkEnd
        private string m_realWorkEnd;

        //shared
        private string m_shared;

        //absenceHours
        private double m_absenceHours;

        //HW_ATTENDANCE_HOUR
        private System.Collections.Generic.IList<VTPortal.DAL.Entities.HwAttendanceHour> m_HW_ATTENDANCE_HOUR;

        //OpusElofeldExt
        private System.Collections.Generic.IList<VTPortal.DAL.Entities.OpusElofeldExt> m_opusElofeldExt;

        #endregion

        #region Constructors

        /// <summary>
        /// Gives strings non-null defaults so they can be read without null checks. Times, dates
        /// and free text get a single space, while the absence, overtime, standby, duty and
        /// remuneration type codes get "-1". Status and Shared get "0", and numeric fields start at
        /// zero. The employee link, TravelTime, RealWorkStart and RealWorkEnd keep the language
        /// defaults of null or 0.
        /// </summary>
        public HwAttendance()
        {
            //ID
            m_attendance_id = 0;

            //Employee
            m_OpusJogviszonyber = null;

            //Day
            m_day = " ";

            //DayType
            m_day_type = " ";

            //WorktimeFrame
            m_worktime_frame = " ";

            //WorktimeModell
            m_worktime_modell = " ";

            //ArrivingTime
            m_arriving_time = " ";

            //LeavingTime
            m_leaving_time = " ";

            //ArrivePlanned
            m_arrive_planned = " ";

            //LeavePlanned
            m_leave_planned = " ";

            //AbsenceType
            m_absence_type = "-1";

            //WorktimeBreak
            m_worktime_break = 0;

            //WorkingHours
            m_working_hours = 0;

            //OvertimeType
            m_overtime_type = "-1";

            //OvertimeHours
            m_overtime_hours = 0;

            //StandbyBegin
            m_standby_begin = " ";

            //StandbyFinish
            m_standby_finish = " ";

            //StandbyHours
            m_standby_hours = 0;

            //StandbyType
            m_standby_type = "-1";

            //CostCentre
            m_cost_centre = " ";

            //Status
            m_status = "0";

            //Transmitted
            m_transmitted = 0;

            //Comment
            m_comment = " ";

            //ModUserID
            m_mod_user_id = 0;

            //ModDate
            m_mod_date = " ";

            //ModTime
            m_mod_time = " ";

            //AppUserID
            m_app_user_id = 0;

            //AppDate
            m_app_date = " ";

            //AppTime
            m_app_time = " ";

            //DutyBegin
            m_duty_begin = " ";

            //DutyFinish
            m_duty_finish = " ";

            //DutyHours
            m_duty_hours = 0;

            //DutyType
            m_duty_type = "-1";

            //Correction
            m_correction = 0;

            //Remuneration
            m_remuneration = 0;

            //Remuneration type
            m_remuneration_type = "-1";

            //Plant
            m_plant = " ";

            //costCentreTypeFlag
            m_cost_centre_type_flag = 0;

            //FLAGSIGNED
            m_flag_signed = 0;

            //planGenerated
            m_plan_generated = 0;

            //shared
            m_shared = "0";

            //absenceHours
            m_absenceHours = 0;

            // Starts the hourly rows as an empty list, so rows can be added to a new record at
            // once.
            m_HW_ATTENDANCE_HOUR = new System.Collections.Generic.List<VTPortal.DAL.Entities.HwAttendanceHour>();
            // Set apart from the other defaults; 0 is the field's language default anyway.
            m_absence_type_flag = 0;
        }

        /// <summary>
        /// Chains to the default constructor first, so the hour list exists. The values this
        /// constructor skips keep their defaults: the employee link, travel time, and real work
        /// start and end. Arguments are stored with no checks, so a null string replaces the
        /// single-space default. The four hour arguments arrive as int and widen to double, so
        /// passing 8 gives WorkingHours 8.0; fractional hours can only be set afterwards through
        /// the properties.
        /// </summary>
        public HwAttendance(int attendance_id, string day, string day_type, string worktime_frame, string worktime_modell,
            string arriving_time,
            string leaving_time, string arrive_planned, string leave_planned, string absence_type, int worktime_break,
            int working_hours,
            string overtime_type, int overtime_hours, string standby_begin, string standby_finish, int standby_hours, string standby_type,
            string cost_centre,
            string status, int transmitted, string comment, int mod_user_id, string mod_date, string mod_time, int app_user_id,
            string app_date,
            string app_time, string duty_begin, string duty_finish, int duty_hours, string duty_type, int correction, int absence_type_flag,
            double remuneration,
            string remuneration_type, string plant, int cost_centre_type_flag, int flag_signed, int plan_generated, string shared, double absenceHours)
            : this()
        {
            m_attendance_id = attendance_id;
            m_day = day;
            m_day_type = day_type;
            m_worktime_frame = worktime_frame;
            m_worktime_modell = worktime_modell;
            m_arriving_time = arriving_time;
            m_leaving_time = leaving_time;
            m_arrive_planned = arrive_planned;
            m_leave_planned = leave_planned;
            // Unlike the AbsenceType setter, this assignment keeps an empty or null argument as it
            // is.
            m_absence_type = absence_type;
            m_worktime_break = worktime_break;
            m_working_hours = working_hours;
            m_overtime_type = overtime_type;
            m_overtime_hours = overtime_hours;
            m_standby_begin = standby_begin;
            m_standby_finish = standby_finish;
            m_standby_hours = standby_hours;
            m_standby_type = standby_type;
            m_cost_centre = cost_centre;
            m_status = status;
            m_transmitted = transmitted;
            m_comment = comment;
            m_mod_user_id = mod_user_id;
            m_mod_date = mod_date;
            m_mod_time = mod_time;
            m_app_user_id = app_user_id;
            m_app_date = app_date;
            m_app_time = app_time;
            m_duty_begin = duty_begin;
            m_duty_finish = duty_finish;
            m_duty_hours = duty_hours;
            m_duty_type = duty_type;
            m_correction = correction;
            m_absence_type_flag = absence_type_flag;
            m_remuneration = remuneration;
            m_remuneration_type = remuneration_type;
            m_plant = plant;
            m_cost_centre_type_flag = cost_centre_type_flag;
            m_flag_signed = flag_signed;
            m_plan_generated = plan_generated;
            m_shared = shared;
            m_absenceHours = absenceHours;
        }
        #endregion
        #region Properties
        /// <summary>
        /// The value 0 marks a record with no id; Equals never matches such a record with another
        /// instance.
        /// </summary>
        public virtual int AttendanceId
        {
            get { return m_attendance_id; }
            set { m_attendance_id = value; }
        }

        /// <summary>
        /// No constructor fills this, so it stays null until assigned here.
        /// </summary>
        public virtual OpusJogviszonyber OpusJogviszonyber
        {
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value; }
        }

        /// <summary>
        /// Stored as text, with no date format checked; it defaults to a single space.
        /// </summary>
        public virtual string Day
        {
            get { return m_day; }
            set { m_day = value; }
        }

        public virtual string DayType
        {
            get { return m_day_type; }
            set { m_day_type = value; }
        }

        public virtual string WorktimeFrame
        {
            get { return m_worktime_frame; }
            set { m_worktime_frame = value; }
        }

        public virtual string WorktimeModell
        {
            get { return m_worktime_modell; }
            set { m_worktime_modell = value; }
        }

        public virtual string ArrivingTime
        {
            get { return m_arriving_time; }
            set { m_arriving_time = value; }
        }

        public virtual string LeavingTime
        {
            get { return m_leaving_time; }
            set { m_leaving_time = value; }
        }

        public virtual string ArrivePlanned
        {
            get { return m_arrive_planned; }
            set { m_arrive_planned = value; }
        }

        public virtual string LeavePlanned
        {
            get { return m_leave_planned; }
            set { m_leave_planned = value; }
        }

        /// <summary>
        /// This is the only setter in the class that changes its input.
        /// </summary>
        public virtual string AbsenceType
        {
            get { return m_absence_type; }
            set
            {
                // Both null and empty become a single space, so setting "" and then reading gives
                // " ". The constructor default for this field is "-1", so clearing it through the
                // setter does not bring that value back.
                if (value == "" || value == null)
                {
                    m_absence_type = " ";
                    return;
                }

                // Any other value, whitespace included, is stored unchanged.
                m_absence_type = value;
            }
        }

        /// <summary>
        /// Set independently of AbsenceType; this class does not keep the flag and the code in
        /// step.
        /// </summary>
        public virtual int AbsenceTypeFlag
        {
            get { return m_absence_type_flag; }
            set { m_absence_type_flag = value; }
        }

        /// <summary>
        /// A whole number, unlike the hour properties, which are doubles.
        /// </summary>
        public virtual int WorktimeBreak
        {
            get { return m_worktime_break; }
            set { m_worktime_break = value; }
        }

        /// <summary>
        /// A double, so fractional hours can be held, though the long constructor only passes whole
        /// numbers.
        /// </summary>
        public virtual double WorkingHours
        {
            get { return m_working_hours; }
            set { m_working_hours = value; }
        }

        /// <summary>
        /// Like the other type codes, this defaults to "-1" and is stored as text with no check
        /// against allowed values.
        /// </summary>
        public virtual string OvertimeType
        {
            get { return m_overtime_type; }
            set { m_overtime_type = value; }
        }

        public virtual double OvertimeHours
        {
            get { return m_overtime_hours; }
            set { m_overtime_hours = value; }
        }

        public virtual string StandbyBegin
        {
            get { return m_standby_begin; }
            set { m_standby_begin = value; }
        }

        public virtual string StandbyFinish
        {
            get { return m_standby_finish; }
            set { m_standby_finish = value; }
        }

        public virtual double StandbyHours
        {
            get { return m_standby_hours; }
            set { m_standby_hours = value; }
        }

        public virtual string StandbyType
        {
            get { return m_standby_type; }
            set { m_standby_type = value; }
        }

        public virtual string CostCentre
        {
            get { return m_cost_centre; }
            set { m_cost_centre = value; }
        }

        /// <summary>
        /// An int flag starting at 0; nothing here ties it to CostCentre.
        /// </summary>
        public virtual int CostCentreTypeFlag
        {
            get { return m_cost_centre_type_flag; }
            set { m_cost_centre_type_flag = value; }
        }

        /// <summary>
        /// Starts at 0, and any int is accepted.
        /// </summary>
        public virtual int FlagSigned
        {
            get { return m_flag_signed; }
            set { m_flag_signed = value; }
        }

        public virtual int PlanGenerated
        {
            get { return m_plan_generated; }
            set { m_plan_generated = value; }
        }

        /// <summary>
        /// Defaults to 0; no constructor sets it.
        /// </summary>
        public virtual int TravelTime
        {
            get { return m_travelTime; }
            set { m_travelTime = value; }
        }

        /// <summary>
        /// Null by default, unlike the other time strings, which start as a single space, so
        /// readers of a new record must allow for null.
        /// </summary>
        public virtual string RealWorkStart
        {
            get { return m_realWorkStart; }
            set { m_realWorkStart = value; }
        }

        /// <summary>
        /// Null by default, like RealWorkStart.
        /// </summary>
        public virtual string RealWorkEnd
        {
            get { return m_realWorkEnd; }
            set { m_realWorkEnd = value; }
        }

        public virtual double AbsenceHours
        {
            get { return m_absenceHours; }
            set { m_absenceHours = value; }
        }

        /// <summary>
        /// A string value defaulting to "0", with no check on what it holds.
        /// </summary>
        public virtual string Shared
        {
            get { return m_shared; }
            set { m_shared = value; }
        }

        /// <summary>
        /// Defaults to "0" and is kept as text rather than a number.
        /// </summary>
        public virtual string Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public virtual int Transmitted
        {
            get { return m_transmitted; }
            set { m_transmitted = value; }
        }

        public virtual string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        public virtual int ModUserId
        {
            get { return m_mod_user_id; }
            set { m_mod_user_id = value; }
        }

        public virtual string ModDate
        {
            get { return m_mod_date; }
            set { m_mod_date = value; }
        }

        public virtual string ModTime
        {
            get { return m_mod_time; }
            set { m_mod_time = value; }
        }

        public virtual int AppUserId
        {
            get { return m_app_user_id; }
            set { m_app_user_id = value; }
        }

        public virtual string AppDate
        {
            get { return m_app_date; }
            set { m_app_date = value; }
        }

        public virtual string AppTime
        {
            get { return m_app_time; }
            set { m_app_time = value; }
        }

        public virtual string DutyBegin
        {
            get { return m_duty_begin; }
            set { m_duty_begin = value; }
        }

        public virtual double Remuneration
        {
            get { return m_remuneration; }
            set { m_remuneration = value; }
        }

        public virtual string RemunerationType
        {
            get { return m_remuneration_type; }
            set { m_remuneration_type = value; }
        }

        public virtual string Plant
        {
            get { return m_plant; }
            set { m_plant = value; }
        }

        public virtual string DutyFinish
        {
            get { return m_duty_finish; }
            set { m_duty_finish = value; }
        }

        public virtual double DutyHours
        {
            get { return m_duty_hours; }
            set { m_duty_hours = value; }
        }

        public virtual string DutyType
        {
            get { return m_duty_type; }
            set { m_duty_type = value; }
        }

        /// <summary>
        /// An int starting at 0, set only by the long constructor or here.
        /// </summary>
        public virtual int Correction
        {
            get { return m_correction; }
            set { m_correction = value; }
        }

        /// <summary>
        /// The setter replaces the list reference itself, and later readers get whatever was
        /// assigned, null included.
        /// </summary>
        public virtual System.Collections.Generic.IList<VTPortal.DAL.Entities.HwAttendanceHour> HwAttendanceHourList
        {
            get { return m_HW_ATTENDANCE_HOUR; }
            set { m_HW_ATTENDANCE_HOUR = value; }
        }
        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            // Reference check first, so any instance equals itself, even with AttendanceId 0.
            if (this == obj)
            {
                return true;
            }

            // The exact runtime type must match; a derived type never equals this one.
            if ((obj == null) || (obj.GetType() != this.GetType()))
            {
                return false;
            }

            HwAttendance hwAttendance = (HwAttendance)obj;
            // Requires the other record's id to be non-zero and equal to this one, so ids 12 and
            // 12 give true and ids 0 and 0 give false.
            return (hwAttendance.AttendanceId != 0 && hwAttendance.AttendanceId == this.AttendanceId);
        }

        public override int GetHashCode()
        {
            // Uses only the type name, so every HwAttendance shares one hash code. This agrees
            // with Equals and does not shift when AttendanceId is set later, but hash lookups must
            // compare with Equals against every stored record.
            return GetType().FullName.GetHashCode();
        }
        #endregion
    }
}
