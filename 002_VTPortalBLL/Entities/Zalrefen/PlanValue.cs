/*
 * Wraps one day's WpPlanValue record of a work plan and exposes its stored strings and numbers
 * both as raw properties and as display text for a culture. One constructor builds a new record
 * with placeholder values bound to a Plan; the other wraps a record that is already loaded.
 * Alongside the record it keeps UI state (modified, new, delete, read-only flags, the chosen user)
 * that lives only in this object and is never written to the record. Save leaves the transaction
 * to the caller, while SaveWithTransaction and Delete each run their own and report failure as
 * false.
 */
using System;
using System.Text;

using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.Enums;
using System.Globalization;
using NHibernate;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class PlanValue
    {
        private bool m_isDayTypeReadonly;
        private bool m_hasWorktimeFrame;
        private WpPlan m_plan;
        private WpPlanValue m_planValue;
        private VTPCultureInfo m_culture;
        private bool m_isSecondShared = false;
        /// <summary>
        /// Key that tells rows apart before they have a database id: a GUID while Id is 0, then the
        /// Id as text once saved.
        /// </summary>
        private string m_idDisplay = String.Empty;
        private bool m_modified = false;
        private bool m_isNew = false;
        private bool m_isDelete = false;
        private bool m_isNotUse = false;
        private User m_user;

        /// <summary>
        /// Copied from the record's WorkType at construction and kept apart from it afterwards,
        /// because neither setter updates the other.
        /// </summary>
        private int m_modifiedWorkType;
        private bool m_isDelegationReadonly;

        #region Display Properties

        public string DayOfWeekDisplay
        {
            get
            {
                // Builds a .NET CultureInfo from the portal culture's name on each read and keeps
                // the first three letters of the localized day name, so Monday under en-US gives
                // "Mon"; Substring throws ArgumentOutOfRangeException for a day name shorter than
                // three characters.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(m_culture.Name);
                return ci.DateTimeFormat.DayNames[(int)this.PlanDate.DayOfWeek].Substring(0, 3);
            }
        }

        public bool WorktimeFrameDisplay
        {
            get
            {
                return m_hasWorktimeFrame;
            }
        }

        public string DateDisplay
        {
            get
            {
                return Helper.DateToStringDisplay(this.PlanDate);
            }
        }

        public string DateDisplayWithoutYear
        {
            get
            {
                return Helper.DateToStringDisplayWithoutYear(this.PlanDate);
            }
        }

        public User User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        public string TypeDisplay
        {
            get
            {
                // WorkType is an int, so Enum.Parse gets its digits and returns the member with
                // that value, or an undefined value whose name is the number itself; for example
                // the default WORK_TIME parses back to WORK_TIME, which then serves as the
                // resource key for the culture.
                VTPortal.Enums.PlanWorkTypeEnum pwt = (PlanWorkTypeEnum)Enum.Parse(typeof(PlanWorkTypeEnum), m_planValue.WorkType.ToString());
                return global::Resources.VTPortal.ResourceManager.GetString(pwt.ToString(), m_culture);
            }
        }

        public string ShiftDisplay
        {
            get
            {
                // Uses the same numeric parse as TypeDisplay, but returns the enum identifier
                // itself rather than a localized resource.
                VTPortal.Enums.ShiftTypeEnum st = (ShiftTypeEnum)Enum.Parse(typeof(ShiftTypeEnum), m_planValue.ShiftType.ToString());
                return st.ToString();
            }
        }

        public string DayTypeDisplay
        {
            get
            {
                // DayType is stored as an enum name (the first constructor writes
                // dayTypeEnum.ToString()), and Enum.Parse accepts a name or a number; any other
                // text throws ArgumentException.
                VTPortal.Enums.DayTypeEnum dt = (DayTypeEnum)Enum.Parse(typeof(DayTypeEnum), m_planValue.DayType.ToString());
                return dt.ToString();
            }
        }

        public string AbsenceTypeDisplay
        {
            get
            {
                // Null, blank and "-1" all mean no absence and show as empty, and the new record's
                // single-space placeholder falls in the blank case; any other value is returned
                // untrimmed.
                if (m_planValue.AbsenceType == null ||
                    m_planValue.AbsenceType.Trim() == "" ||
                    m_planValue.AbsenceType.Trim() == "-1")
                {
                    return "";
                }

                return m_planValue.AbsenceType;
            }
        }

        public string StartWorkDisplay
        {
            get
            {
                // Uses the nullable parser, whereas the Hour properties below call StringToTime on
                // the same fields.
                DateTime? sv = Helper.StringToTimeNull(m_planValue.StartWork);
                return Helper.TimeToStringDisplay4(sv);
            }
        }

        public string FinishWorkDisplay
        {
            get
            {
                DateTime? sv = Helper.StringToTimeNull(m_planValue.FinishWork);
                return Helper.TimeToStringDisplay4(sv);
            }
        }

        public string FinishWorkHourDisplay
        {
            get
            {
                DateTime sv = Helper.StringToTime(m_planValue.FinishWork);
                return Helper.RoundDateToMinuteInterval(sv.Hour, sv.Minute, 2);
            }
        }

        public string StartWorkHourDisplay
        {
            get
            {
                DateTime sv = Helper.StringToTime(m_planValue.StartWork);
                return Helper.RoundDateToMinuteInterval(sv.Hour, sv.Minute, 2);
            }
        }

        public double StartWorkHour
        {
            get
            {
                DateTime sv = Helper.StringToTime(m_planValue.StartWork);
                return Helper.RoundDateToMinuteHourInterval(Convert.ToDouble(sv.Hour), sv.Minute, 2);
            }
        }

        public double FinishWorkHour
        {
            get
            {
                DateTime sv = Helper.StringToTime(m_planValue.FinishWork);
                return Helper.RoundDateToMinuteHourInterval(Convert.ToDouble(sv.Hour), sv.Minute, 2);
            }
        }

        public string WorktimeBreakDisplay
        {
            get
            {
                // Sums the three shift parts with no rounding and formats with the current
                // culture, so the decimal separator follows the thread culture.
                return (m_planValue.BreakDayShift +
                    m_planValue.BreakSwingShift +
                    m_planValue.BreakNightShift).ToString();
            }
        }

        public string BaseHoursDisplay
        {
            get
            {
                // Rounds to two decimals with Math.Round's default round-half-to-even: 4 + 3.125 +
                // 0 = 7.125 prints as 7.12. The overtime and compensation sums below are not
                // rounded.
                return Math.Round(m_planValue.DayShift + m_planValue.SwingShift + m_planValue.NightShift, 2).ToString();
            }
        }

        public string OvertimeDisplay
        {
            get
            {
                return (m_planValue.OvertimeDayShift +
                    m_planValue.OvertimeSwingShift +
                    m_planValue.OvertimeNightShift).ToString();
            }
        }

        public string CompensateDisplay
        {
            get
            {
                return (m_planValue.CompensateDayShift +
                    m_planValue.CompensateSwingShift +
                    m_planValue.CompensateNightShift).ToString();
            }
        }
        #endregion

        public PlanValue(VTPCultureInfo culture, Plan plan, DateTime planDate, DayTypeEnum dayTypeEnum, bool hasWorktimeFrame)
        {
            m_hasWorktimeFrame = hasWorktimeFrame;
            m_culture = culture;
            m_planValue = new WpPlanValue();
            m_planValue.PlanDate = Helper.DateToString(planDate);
            m_planValue.DayType = dayTypeEnum.ToString();
            m_planValue.ShiftType = 0;
            m_planValue.WorkType = (int)PlanWorkTypeEnum.WORK_TIME;
            // Single spaces stand in for no absence and no start or finish time; the absence
            // checks treat them as blank, while StartWorkDateTime cannot parse them and yields
            // DateTime.MinValue.
            m_planValue.AbsenceType = " ";
            m_planValue.StartWork = " ";
            m_planValue.FinishWork = " ";
            m_planValue.Status = "0";

            // Links the new record to the plan's DAL entity so that saving it stores the relation.
            m_planValue.WpPlan = plan.GetDalObject();
            m_modifiedWorkType = m_planValue.WorkType;
            // While Id is 0 a random GUID serves as IdDisplay, so unsaved rows can still be told
            // apart; Save and SaveWithTransaction replace it with the Id.
            if (m_planValue.Id == 0)
            {
                m_idDisplay = Guid.NewGuid().ToString();
            }
            else
            {
                m_idDisplay = m_planValue.Id.ToString();
            }
        }

        public PlanValue(VTPCultureInfo culture, bool hasWorktimeFrame, WpPlanValue wpPlanValue)
        {
            m_hasWorktimeFrame = hasWorktimeFrame;
            m_culture = culture;
            // Holds the passed record itself, so every setter changes that entity directly.
            m_planValue = wpPlanValue;
            m_modifiedWorkType = wpPlanValue.WorkType;

            if (m_planValue.Id == 0)
            {
                m_idDisplay = Guid.NewGuid().ToString();
            }
            else
            {
                m_idDisplay = m_planValue.Id.ToString();
            }
        }

        public virtual int Id
        {
            get { return m_planValue.Id; }
            set { m_planValue.Id = value; }
        }

        public virtual string IdDisplay
        {
            get { return m_idDisplay; }
        }

        public virtual string UtkCode
        {
            get { return m_planValue.UtkCode; }
            set { m_planValue.UtkCode = value; }
        }

        public virtual string PlantCode
        {
            get { return m_planValue.PlantCode; }
            set { m_planValue.PlantCode = value; }
        }

        public virtual string Munkaszam
        {
            get { return m_planValue.Munkaszam; }
            set { m_planValue.Munkaszam = value; }
        }

        public virtual string UnitCode
        {
            get { return m_planValue.UnitCode; }
            set { m_planValue.UnitCode = value; }
        }

        public DateTime PlanDate
        {
            get { return Helper.StringToDate(m_planValue.PlanDate); }
            set { m_planValue.PlanDate = Helper.DateToString(value); }
        }

        public virtual string DayType
        {
            get { return m_planValue.DayType; }
            set { m_planValue.DayType = value; }
        }

        public virtual int ShiftType
        {
            get { return m_planValue.ShiftType; }
            set { m_planValue.ShiftType = value; }
        }

        public virtual int WorkType
        {
            get { return m_planValue.WorkType; }
            set { m_planValue.WorkType = value; }
        }

        public virtual string AbsenceType
        {
            get { return m_planValue.AbsenceType; }
            set { m_planValue.AbsenceType = value; }
        }

        public virtual string StartWork
        {
            get { return m_planValue.StartWork; }
            set { m_planValue.StartWork = value; }
        }

        public virtual DateTime StartWorkDateTime
        {
            get
            {
                DateTime sv = new DateTime();
                // Joins the plan date as yyyyMMdd with StartWork and parses the result against
                // yyyyMMddHH:mm, so StartWork must be two-digit hour, colon, two-digit minute:
                // "07:30" gives the plan day at 07:30. Anything else, such as the placeholder " "
                // or "07:30:00", fails and returns DateTime.MinValue.
                DateTime.TryParseExact(Helper.StringToDate(m_planValue.PlanDate).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + StartWork, "yyyyMMddHH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out sv);
                return sv;
            }
        }

        public virtual string FinishWork
        {
            get { return m_planValue.FinishWork; }
            set { m_planValue.FinishWork = value; }
        }

        public virtual double DayShift
        {
            get { return m_planValue.DayShift; }
            set { m_planValue.DayShift = value; }
        }

        public virtual double SwingShift
        {
            get { return m_planValue.SwingShift; }
            set { m_planValue.SwingShift = value; }
        }

        public virtual double NightShift
        {
            get { return m_planValue.NightShift; }
            set { m_planValue.NightShift = value; }
        }

        public virtual double OvertimeDayShift
        {
            get { return m_planValue.OvertimeDayShift; }
            set { m_planValue.OvertimeDayShift = value; }
        }

        public virtual double OvertimeSwingShift
        {
            get { return m_planValue.OvertimeSwingShift; }
            set { m_planValue.OvertimeSwingShift = value; }
        }

        public virtual double OvertimeNightShift
        {
            get { return m_planValue.OvertimeNightShift; }
            set { m_planValue.OvertimeNightShift = value; }
        }

        public virtual double CompensateDayShift
        {
            get { return m_planValue.CompensateDayShift; }
            set { m_planValue.CompensateDayShift = value; }
        }

        public virtual double CompensateSwingShift
        {
            get { return m_planValue.CompensateSwingShift; }
            set { m_planValue.CompensateSwingShift = value; }
        }

        public virtual double CompensateNightShift
        {
            get { return m_planValue.CompensateNightShift; }
            set { m_planValue.CompensateNightShift = value; }
        }

        public virtual double BreakDayShift
        {
            get { return m_planValue.BreakDayShift; }
            set { m_planValue.BreakDayShift = value; }
        }

        public virtual double BreakSwingShift
        {
            get { return m_planValue.BreakSwingShift; }
            set { m_planValue.BreakSwingShift = value; }
        }

        public virtual double BreakNightShift
        {
            get { return m_planValue.BreakNightShift; }
            set { m_planValue.BreakNightShift = value; }
        }

        public virtual string Status
        {
            get { return m_planValue.Status; }
            set { m_planValue.Status = value; }
        }

        public virtual int ModUserId
        {
            get { return m_planValue.ModUserId; }
            set { m_planValue.ModUserId = value; }
        }

        /// <summary>
        /// This flag and the others below, like User, live only in this object; no save writes
        /// them, and a new wrapper starts them all false and User null.
        /// </summary>
        public virtual bool Modified
        {
            get { return m_modified; }
            set { m_modified = value; }
        }

        public virtual bool IsDayTypeReadonly
        {
            get { return m_isDayTypeReadonly; }
            set { m_isDayTypeReadonly = value; }
        }

        public virtual bool IsDelegationReadonly
        {
            get { return m_isDelegationReadonly; }
            set { m_isDelegationReadonly = value; }
        }

        public virtual bool IsNew
        {
            get { return m_isNew; }
            set { m_isNew = value; }
        }

        public virtual int ModifiedWorkType
        {
            get { return m_modifiedWorkType; }
            set { m_modifiedWorkType = value; }
        }

        public virtual bool IsDelete
        {
            get { return m_isDelete; }
            set { m_isDelete = value; }
        }

        public virtual bool IsNotUse
        {
            get { return m_isNotUse; }
            set { m_isNotUse = value; }
        }

        public virtual bool SecondShared
        {
            get { return m_isSecondShared; }
            set { m_isSecondShared = value; }
        }

        public virtual Plan Plan
        {
            // Builds a new Plan wrapper around the record's WpPlan on every read, so two reads
            // never return the same instance.
            get { return new Plan(m_culture, m_planValue.WpPlan); }
        }

        public bool IsAbsence
        {
            get
            {
                // Any AbsenceType that is not null, not whitespace-only and not exactly "-1"
                // counts as an absence.
                return (!string.IsNullOrWhiteSpace(this.AbsenceType) && (this.AbsenceType != "-1"));
            }
        }

        public VTPortal.DAL.Entities.WpPlanValue GetDalObject()
        {
            // Returns the wrapped entity itself, so changes made through it show up in this
            // wrapper and the other way round.
            return this.m_planValue;
        }

        public void Save(ISession session, int modUserId)
        {
            // Sets the modifying user and hands the record to the session with no transaction or
            // flush, so the caller must commit; IdDisplay then takes the Id the record holds.
            m_planValue.ModUserId = modUserId;
            session.SaveOrUpdate(m_planValue);
            m_idDisplay = m_planValue.Id.ToString();
        }

        public bool SaveWithTransaction(ISession session, int modUserId)
        {
            // Any exception is caught, the transaction is rolled back if still active and false
            // returned, so callers get no exception detail.
            ITransaction tr = session.BeginTransaction();
            try
            {
                m_planValue.ModUserId = modUserId;
                session.SaveOrUpdate(m_planValue);
                tr.Commit();
                // IdDisplay changes only after a successful commit; on failure the GUID stays, yet
                // the record keeps the new ModUserId.
                m_idDisplay = m_planValue.Id.ToString();
                return true;
            }
            catch
            {
                if (tr.IsActive)
                    tr.Rollback();
                return false;
            }
            finally
            {
                tr.Dispose();
            }
        }

        public bool Delete(ISession session)
        {
            ITransaction tr = session.BeginTransaction();

            try
            {
                // Removes only the database row and leaves IsDelete and the other in-memory flags
                // as they are; failures become false as in SaveWithTransaction.
                session.Delete(m_planValue);
                tr.Commit();
                return true;
            }
            catch
            {
                if (tr.IsActive)
                    tr.Rollback();
                return false;
            }
            finally
            {
                tr.Dispose();
            }
        }
    }
}
