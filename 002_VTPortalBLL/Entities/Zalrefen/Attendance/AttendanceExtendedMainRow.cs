/*
 * Holds one employee's attendance for a single day, pairing actual hours with the plan for that
 * day so the two can be shown side by side. Each constructor fills the actual fields from a
 * different source: a plan value, a stored ext record, or only the user. Each constructor also
 * decides m_planValue, which every plan-side property reads; when it is null, those properties
 * return "" or 0. Display properties format times through Helper and sum or round the day, swing
 * and night hour buckets. The flag properties only hold values that other code sets and reads;
 * nothing here acts on them.
 */
using System;
using System.Collections.Generic;
using VTPortal.BLL.Entities;
using VTPortal.Enums;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public class AttendanceExtendedMainRow
    {
        private bool m_hasWorktimeFrame = false;
        private bool m_isFinishWorktimeBreak = false;
        private bool m_isBeMunkaidoMegad = false;
        private bool m_isKiMunkaidoMegad = false;
        private bool m_isKiHivatalos = false;
        private bool m_isKiSzakszervezet = false;
        private bool m_isKiMagan = false;
        private bool m_isBeMunkaidoMegadCG = false;
        private bool m_isKiMunkaidoMegadCG = false;
        private bool m_isKicsusztatas = false;
        private bool m_isSecondShared = false;
        /// <summary>
        /// Modified, IsNew and IsDelete start false whichever constructor runs, and change only
        /// through their setters.
        /// </summary>
        private bool m_modified = false;
        private bool m_isNew = false;
        private bool m_isDelete = false;

        private User m_user = null;
        private DateTime m_date;
        private string m_dayType;
        private int m_shiftType = 0;
        private string m_absenceType;
        private string m_startWork;
        private string m_finishWork;
        /// <summary>
        /// Hours are split into day, swing and night bands, each with base, overtime, compensation
        /// and break variants; every bucket defaults to 0.
        /// </summary>
        private double m_dayShift = 0;
        private double m_swingShift = 0;
        private double m_nightShift = 0;
        private double m_overtimeDayShift = 0;
        private double m_overtimeSwingShift = 0;
        private double m_overtimeNightShift = 0;
        private double m_compensateDayShift = 0;
        private double m_compensateSwingShift = 0;
        private double m_compensateNightShift = 0;
        private double m_breakDayShift = 0;
        private double m_breakSwingShift = 0;
        private double m_breakNightShift = 0;
        private double m_absenceHour = 0;
        private double m_worktimeBreakByEntryMovement = 0; // A belépési mozgás alapján számított kieső munkaidő

        private string m_absenceHoursTypebyMovement = ""; // A belépési mozgás alapján megállapított távolléti kód

        /// <summary>
        /// Atveve and Korrekcio default to "N"; only the ext-record constructor overwrites them.
        /// </summary>
        private string m_atveve = "N";
        private string m_korrekcio = "N";
        private int m_id = 0;

        /// <summary>
        /// Stays at the enum's zero value unless the plan-value constructor or the WorkType setter
        /// assigns it.
        /// </summary>
        PlanWorkTypeEnum m_planWorkTypeEnum;
        /// <summary>
        /// The plan this row is compared against; when null, every plan-derived property returns ""
        /// or 0 instead of dereferencing it.
        /// </summary>
        PlanValue m_planValue = null;

        /// <summary>
        /// Builds a row whose actual and planned sides are the same record: every field is copied
        /// from planValue, and planValue itself becomes m_planValue. Each plan property therefore
        /// matches its actual counterpart until a setter changes the actual side. daylyWorkingHours
        /// is used only to fill AbsenceHour.
        /// </summary>
        public AttendanceExtendedMainRow(PlanValue planValue, double daylyWorkingHours)
        {
            m_id = planValue.Id;
            m_isSecondShared = planValue.SecondShared;
            m_modified = false;
            m_isNew = false;
            m_isDelete = false;
            m_user = planValue.User;
            m_date = planValue.PlanDate;
            m_dayType = planValue.DayType;
            m_shiftType = planValue.ShiftType;
            m_absenceType = planValue.AbsenceType;
            m_startWork = planValue.StartWork;
            m_finishWork = planValue.FinishWork;
            m_dayShift = planValue.DayShift;
            m_swingShift = planValue.SwingShift;
            m_nightShift = planValue.NightShift;
            m_overtimeDayShift = planValue.OvertimeDayShift;
            m_overtimeSwingShift = planValue.OvertimeSwingShift;
            m_overtimeNightShift = planValue.OvertimeNightShift;
            m_compensateDayShift = planValue.CompensateDayShift;
            m_compensateSwingShift = planValue.CompensateSwingShift;
            m_compensateNightShift = planValue.CompensateNightShift;
            m_breakDayShift = planValue.BreakDayShift;
            m_breakSwingShift = planValue.BreakSwingShift;
            m_breakNightShift = planValue.BreakNightShift;
            m_planWorkTypeEnum = (PlanWorkTypeEnum)planValue.WorkType;

            m_planValue = planValue;

            // A blank or "-1" absence code means no absence, so 0 hours. Trim is called directly,
            // so a null AbsenceType throws NullReferenceException.
            if (m_absenceType.Trim() == "" || m_absenceType.Trim() == "-1")
            {
                m_absenceHour = 0;
            }
            else
            {
                // With an absence code, the hours are the day+swing+night total when it is
                // positive, otherwise the full daily hours. For example, shifts 4, 2, 0 give 6;
                // all zero with daylyWorkingHours 8 give 8.
                if (m_dayShift + m_swingShift + m_nightShift > 0)
                {
                    m_absenceHour = (m_dayShift + m_swingShift + m_nightShift);
                }
                else
                {
                    m_absenceHour = daylyWorkingHours;
                }
            }
        }

        /// <summary>
        /// Builds a row from a stored ext record. The date string goes through Helper.StringToDate,
        /// and base, overtime and absence hours come straight from the record. Compensation and
        /// break hours are set to 0 and WorkType is not assigned. The plan is then looked up in
        /// planValueList.
        /// </summary>
        public AttendanceExtendedMainRow(OpusElofeldExt ext, IList<PlanValue> planValueList, User usr)
        {
            m_id = ext.Sorszam;
            m_isSecondShared = false;
            m_modified = false;
            m_isNew = false;
            m_isDelete = false;
            m_user = usr;
            m_date = Helper.StringToDate(ext.Nap);
            m_dayType = ext.Jelleg;
            m_shiftType = ext.TkodSorszam;
            m_absenceType = ext.HiOka;
            m_startWork = ext.MuszakKezd;
            m_atveve = ext.Atveve;
            m_korrekcio = ext.Korrekcio;
            m_finishWork = ext.MuszakVege;
            m_dayShift = ext.A1;
            m_swingShift = ext.A2;
            m_nightShift = ext.A3;
            m_overtimeDayShift = ext.T1;
            m_overtimeSwingShift = ext.T2;
            m_overtimeNightShift = ext.T3;
            m_compensateDayShift = 0;
            m_compensateSwingShift = 0;
            m_compensateNightShift = 0;
            m_breakDayShift = 0;
            m_breakSwingShift = 0;
            m_breakNightShift = 0;
            m_absenceHour = ext.HiOra;

            // The last entry that is not SecondShared becomes the plan. If the list is empty or
            // every entry is SecondShared, m_planValue stays null; a null list throws when the
            // loop starts.
            foreach (PlanValue pv in planValueList)
            {
                if (!pv.SecondShared)
                {
                    m_planValue = pv;
                }
            }
        }

        /// <summary>
        /// Minimal row with only the user set: the date is DateTime.MinValue, DayType, AbsenceType,
        /// StartWork and FinishWork are null, all hours are 0 and there is no plan.
        /// </summary>
        public AttendanceExtendedMainRow(User usr)
        {
            m_user = usr;
        }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string DateDisplay
        {
            get { return Helper.DateToStringDisplay(this.PlanDate); }
        }

        public User User
        {
            get { return m_user; }
        }

        public string AbsenceTypeDisplay
        {
            get { return m_absenceType; }
        }

        /// <summary>
        /// Parses the stored time string into a nullable time and formats it through
        /// Helper.TimeToStringDisplay4; the plan-side display properties do the same with the
        /// plan's strings.
        /// </summary>
        public string StartWorkDisplay
        {
            get
            {
                DateTime? d = Helper.StringToTimeNull(this.StartWork);
                return Helper.TimeToStringDisplay4(d);
            }
        }

        public string FinishWorkDisplay
        {
            get
            {
                DateTime? d = Helper.StringToTimeNull(this.FinishWork);
                return Helper.TimeToStringDisplay4(d);
            }
        }

        public DateTime PlanDate { get { return m_date; } set { m_date = value; } }
        public virtual string DayType { get { return m_dayType; } set { m_dayType = value; } }
        public virtual int ShiftType { get { return m_shiftType; } set { m_shiftType = value; } }
        /// <summary>
        /// Derives the shift band from the hour buckets rather than the stored ShiftType: 2 for
        /// night, 1 for swing, 0 for day. Night wins a tie with swing but must strictly exceed day,
        /// and swing wins a tie with day. Overtime buckets are examined only when every base check
        /// fails. Example: base buckets all 0 with overtime night 2, swing 2, day 1 returns 2.
        /// </summary>
        public virtual int ShiftTypeByBaseHour
        {
            get
            {
                // Example: night 3, swing 1, day 3 fails here because night does not exceed day;
                // the swing check fails too (1 < 3), so the day check returns 0.
                if ((m_nightShift != 0) && (m_nightShift >= m_swingShift) && (m_nightShift > m_dayShift))
                {
                    return 2;
                }
                else if ((m_swingShift != 0) && (m_swingShift >= m_dayShift))
                {
                    return 1;
                }
                else if (m_dayShift != 0)
                {
                    return 0;
                }
                else if ((m_overtimeNightShift != 0) && (m_overtimeNightShift >= m_overtimeSwingShift) && (m_overtimeNightShift > m_overtimeDayShift))
                {
                    return 2;
                }
                else if ((m_overtimeSwingShift != 0) && (m_overtimeSwingShift >= m_overtimeDayShift))
                {
                    return 1;
                }
                else if (m_overtimeDayShift != 0)
                {
                    return 0;
                }
                else
                {
                    // All buckets zero also yields 0, so a result of 0 does not tell a day shift
                    // apart from no hours at all.
                    return 0;
                }
            }
        }
        public virtual string AbsenceType { get { return m_absenceType; } set { m_absenceType = value; } }
        public virtual string Atveve { get { return m_atveve; } set { m_atveve = value; } }
        public virtual string Korrekcio { get { return m_korrekcio; } set { m_korrekcio = value; } }
        /// <summary>
        /// Only an exact "-1" is blanked; the plan value is not trimmed before the comparison.
        /// </summary>
        public virtual string AbsenceTypePlanDisplay
        {
            get
            {
                if (m_planValue != null)
                {
                    if (m_planValue.AbsenceType == "-1")
                    {
                        return "";
                    }
                    else
                    {
                        return m_planValue.AbsenceType;
                    }
                }
                else
                {
                    return "";
                }
            }
        }
        public virtual double AbsenceHour { get { return m_absenceHour; } set { m_absenceHour = value; } }
        public virtual string StartWork { get { return m_startWork; } set { m_startWork = value; } }
        public virtual string StartWorkPlan
        {
            get
            {
                if (m_planValue != null)
                {
                    return m_planValue.StartWork;
                }
                else
                {
                    return "";
                }
            }
        }
        public virtual string StartWorkPlanDisplay
        {
            get
            {
                if (m_planValue != null)
                {
                    DateTime? d = Helper.StringToTimeNull(m_planValue.StartWork);
                    return Helper.TimeToStringDisplay4(d);
                }
                else
                {
                    return "";
                }
            }
        }
        public virtual string DayTypePlan
        {
            get
            {
                if (m_planValue != null)
                {
                    return m_planValue.DayType;
                }
                else
                {
                    return "";
                }
            }
        }

        public virtual string FinishWork { get { return m_finishWork; } set { m_finishWork = value; } }
        public virtual string FinishWorkPlanDisplay
        {
            get
            {
                if (m_planValue == null)
                {
                    return "";
                }
                DateTime? d = Helper.StringToTimeNull(m_planValue.FinishWork);
                return Helper.TimeToStringDisplay4(d);
            }
        }
        public virtual string FinishWorkPlan
        {
            get
            {
                if (m_planValue != null)
                {
                    return m_planValue.FinishWork;
                }
                else
                {
                    return "";
                }
            }
        }

        public virtual double DayShift { get { return m_dayShift; } set { m_dayShift = value; } }
        public virtual PlanWorkTypeEnum WorkType { get { return m_planWorkTypeEnum; } set { m_planWorkTypeEnum = value; } }
        public virtual double SwingShift { get { return m_swingShift; } set { m_swingShift = value; } }
        public virtual double NightShift { get { return m_nightShift; } set { m_nightShift = value; } }
        public virtual double OvertimeDayShift { get { return m_overtimeDayShift; } set { m_overtimeDayShift = value; } }
        public virtual double OvertimeSwingShift { get { return m_overtimeSwingShift; } set { m_overtimeSwingShift = value; } }
        public virtual double OvertimeNightShift { get { return m_overtimeNightShift; } set { m_overtimeNightShift = value; } }
        public virtual double CompensateDayShift { get { return m_compensateDayShift; } set { m_compensateDayShift = value; } }
        public virtual double CompensateSwingShift { get { return m_compensateSwingShift; } set { m_compensateSwingShift = value; } }
        public virtual double CompensateNightShift { get { return m_compensateNightShift; } set { m_compensateNightShift = value; } }
        public virtual double BreakDayShift { get { return m_breakDayShift; } set { m_breakDayShift = value; } }

        /// <summary>
        /// Sums the three break buckets and formats them with double.ToString, so the result is not
        /// rounded and follows the current culture's number format.
        /// </summary>
        public string BreakDisplay
        {
            get
            {
                return (BreakDayShift + BreakSwingShift + BreakNightShift).ToString();
            }
        }
        /// <summary>
        /// Gives empty text rather than "0" when no plan is attached, unlike BaseHourPlanDisplay.
        /// </summary>
        public string BreakPlanDisplay
        {
            get
            {
                if (m_planValue == null)
                {
                    return "";
                }
                return (m_planValue.BreakDayShift + m_planValue.BreakSwingShift + m_planValue.BreakNightShift).ToString();
            }
        }
        /// <summary>
        /// Rounds to two decimals before formatting, so day 7.333 with swing and night 0 displays
        /// as "7.33" in the current culture's format.
        /// </summary>
        public string BaseHourDisplay
        {
            get
            {
                return Math.Round(this.DayShift + this.SwingShift + this.NightShift, 2).ToString();
            }
        }
        /// <summary>
        /// Goes through BaseHourPlan, so a missing plan shows "0".
        /// </summary>
        public string BaseHourPlanDisplay
        {
            get
            {
                return Math.Round(this.BaseHourPlan, 2).ToString();
            }
        }
        /// <summary>
        /// The plan's day+swing+night total rounded to two decimals; Math.Round without a mode
        /// rounds midpoints to even.
        /// </summary>
        public double BaseHourPlan
        {
            get
            {
                if (m_planValue != null)
                {
                    return Math.Round(m_planValue.DayShift + m_planValue.SwingShift + m_planValue.NightShift, 2);
                }
                else
                {
                    return 0;
                }
            }
        }
        public virtual double BreakSwingShift { get { return m_breakSwingShift; } set { m_breakSwingShift = value; } }
        public virtual double BreakNightShift { get { return m_breakNightShift; } set { m_breakNightShift = value; } }
        public virtual bool Modified { get { return m_modified; } set { m_modified = value; } }
        public virtual bool IsNew { get { return m_isNew; } set { m_isNew = value; } }
        public virtual bool IsDelete { get { return m_isDelete; } set { m_isDelete = value; } }
        public virtual bool SecondShared { get { return m_isSecondShared; } set { m_isSecondShared = value; } }
        /// <summary>
        /// Movement-related markers that other code sets and reads; this class only stores them.
        /// </summary>
        public virtual bool IsFinishMovementWorktimeBreak { get { return m_isFinishWorktimeBreak; } set { m_isFinishWorktimeBreak = value; } }
        public virtual bool IsBemunkaidoMegad { get { return m_isBeMunkaidoMegad; } set { m_isBeMunkaidoMegad = value; } }
        public virtual bool IsKimunkaidoMegad { get { return m_isKiMunkaidoMegad; } set { m_isKiMunkaidoMegad = value; } }
        public virtual bool IsKiHivatalos { get { return m_isKiHivatalos; } set { m_isKiHivatalos = value; } }
        public virtual bool IsKiSzakszervezet { get { return m_isKiSzakszervezet; } set { m_isKiSzakszervezet = value; } }
        public virtual bool IsKiMagan { get { return m_isKiMagan; } set { m_isKiMagan = value; } }

        public virtual string AbsenceHoursTypebyMovement { get { return m_absenceHoursTypebyMovement; } set { m_absenceHoursTypebyMovement = value; } }
        public virtual bool IsKiCsusztatas { get { return m_isKicsusztatas; } set { m_isKicsusztatas = value; } }

        /// <summary>
        /// Reads and writes m_worktimeBreakByEntryMovement, even though the property name leaves
        /// out "Entry".
        /// </summary>
        public virtual double WorktimeBreakByMovement { get { return m_worktimeBreakByEntryMovement; } set { m_worktimeBreakByEntryMovement = value; } }
    }
}
