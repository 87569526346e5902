/*
 * Wraps one day's holiday record (HwHoliday) with a pending history row, derives the day type,
 * payroll status and holiday state from calendar, plan and payroll inputs, and sets flags from the
 * day's attendance. Save stamps the record and history, then by status either clears the holiday
 * from the timesheet and deletes plan values, or writes it into the timesheet, payroll pre-entry
 * rows (OpusElofeldExt) and the assignment plan, before persisting both through
 * PortalHolidayManager and starting a fresh history row. GetIsCorrectionEnabled decides
 * editability by comparing the holiday date with the attendance interval start and the OPUS
 * subject month. The static BerHianyzasSzabadsagJogcimList is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VTPortal.Enums;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;
using System.Collections;
using VTPortal.DAL.DAO;
using VTPortal.BLL.Management;
using VTPortal.BLL.Entities.Zalrefen;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Business wrapper around an HwHoliday record; most properties read and write that record
    /// directly, while Day, ModUserId and Remark also keep the pending HwHolidayHistory row in
    /// step.
    /// </summary>
    [Serializable]
    public class Holiday
    {
        /// <summary>
        /// Copies the holiday's day, status, user and veto into the history row and stamps it with
        /// the current date and time; ActStatus and PrevStatus both start equal, so a later Save
        /// that changes only ActStatus records the transition. An empty or null status is stored in
        /// both as the Undefined member's name.
        /// </summary>
        public static void HolidayToHistory(HwHoliday holiday, HwHolidayHistory history)
        {
            history.HwHoliday = holiday;
            history.Day = holiday.Day;
            history.ActStatus = holiday.HolidayStatus;
            history.PrevStatus = holiday.HolidayStatus;
            history.ModDate = Helper.DateToString(DateTime.Now);
            history.ModTime = Helper.TimeToString6(DateTime.Now);
            history.ModUserId = holiday.ModUserId;
            history.HolidayVeto = holiday.HolidayVetoStatus;

            if (String.IsNullOrEmpty(holiday.HolidayStatus))
            {
                history.ActStatus = SzabadsagAllapotokEnum.Undefined.ToString();
                history.PrevStatus = SzabadsagAllapotokEnum.Undefined.ToString();
            }
        }

        private VTPortal.Enums.BerStatusz m_berStatusz = BerStatusz.Undefined;
        /// <summary>
        /// History row saved together with the holiday in Save; Save then replaces it with a new
        /// row built from the saved record.
        /// </summary>
        private HwHolidayHistory m_hwHolidayHistory = new HwHolidayHistory();
        /// <summary>
        /// Session given at construction; used for pre-entry row writes, holiday saving and
        /// lookups, while Save's own session parameter is used for assignment plan values.
        /// </summary>
        private ISession m_session;
        private VTPCultureInfo m_culture ; 
        private SzabadsagAllapotokEnum m_szabadsagAllapot ;
        private NapJellege m_napJellege;
        private HwHoliday m_hwHoli;
        private OpusMunkarend m_opusMunkarend;
        /// <summary>
        /// Start of the attendance interval from the parameters; stays the default DateTime when
        /// the short constructor is used.
        /// </summary>
        private DateTime m_targyEvHo;
        /// <summary>
        /// Calendar date of the day, set only by the full constructor; ToString and the correction
        /// checks read it.
        /// </summary>
        private DateTime m_datum;
        private bool m_modified;
        /// <summary>
        /// The attendance flags below are set only in GetAttendanceData and never reset.
        /// </summary>
        private bool m_attendanceConflict = false;
        private bool m_attendanceApproved = false;
        private bool m_attendanceTransmitted = false;
        private bool m_attendancePlanTransmitted = false;
        private bool m_attendancePayrollOrSIRecorded = false;
        private bool m_absencePayrollOrSIRecorded = false;
        private bool m_attendanceCorrected = false;
        /// <summary>
        /// Absence code for holiday entitlement, taken from the parameters; used as the absence
        /// type written to and matched in timesheets, plans and pre-entry rows.
        /// </summary>
        private String m_holidayEntitlement;
        private bool m_changed;

        /// <summary>
        /// Shared by all instances; filled once, by the first constructor call that meets a holiday
        /// day with a payroll absence row, with that call's entitlement code, and never extended
        /// afterwards.
        /// </summary>
        public static IList<String> BerHianyzasSzabadsagJogcimList = new List<String>();

        public Holiday()
        {
        }

        /// <summary>
        /// Takes day type and holiday state as given without deriving them; the absence record type
        /// is Undefined, so the absence payroll flag stays false, and m_datum and m_targyEvHo keep
        /// their defaults.
        /// </summary>
        public Holiday(ISession session, NapJellege napJellege, SzabadsagAllapotokEnum szabadsagAllapot, HwHoliday hwHoliday, HwAttendance attendance)
        {
            m_napJellege = napJellege;
            m_szabadsagAllapot = szabadsagAllapot;
            this.m_session = session;
            this.m_hwHoli = hwHoliday;
            GetAttendanceData(session, AttendanceAbsenceRecordTypeEnum.Undefined, attendance);
        }

        public Holiday(ISession session, VTPCultureInfo culture, OpusNaptar naptar, OpusMunkarend opusMunkarend,
            IList<PlanValue> planValueList, OpusBerHianyzas opusBerHianyzas, HwHoliday hwHoliday, DateTime targyEvHo,
            Parameter parameters, HwAttendance attendance, IList<OpusElofeldExt> elofeldExt)
        {
            this.m_session = session;
            this.m_culture = culture;
            this.m_opusMunkarend = opusMunkarend;
            
            DateTime targyEvHoTo = new DateTime();
            // The interval call receives the subject year and month as strings and rewrites
            // targyEvHo (and targyEvHoTo) by reference; only the rewritten start is kept.
            m_holidayEntitlement = parameters.GetHolidayEntitlement();
            parameters.GetAttendanceIntervallByParameters(targyEvHo.Year.ToString(), targyEvHo.Month.ToString(), ref targyEvHo, ref targyEvHoTo);
            this.m_targyEvHo = targyEvHo;
            m_datum = Helper.StringToDate(naptar.Datum);
            
            IList<String> opusBerHianyzasList = new List<String>();
            opusBerHianyzasList.Add("000");
            this.m_hwHoli = hwHoliday;
            // The history snapshot is taken before DayType is overwritten below, so it carries the
            // record's values as loaded.
            HolidayToHistory(hwHoliday, this.m_hwHolidayHistory);
            if (hwHoliday.HolidayStatus != "-1" && !String.IsNullOrWhiteSpace(hwHoliday.HolidayStatus))
            {
                this.m_napJellege = NapJellege.MU;
                this.m_hwHoli.DayType = NapJellege.MU.ToString();
            }
            // Day type precedence: the first pre-entry row, else the first plan value, else the
            // calendar; only element 0 of each list is read.
            if (elofeldExt != null && elofeldExt.Count > 0)
            {
                this.m_napJellege = Helper.StringToNapJellege(elofeldExt[0].Jelleg);
                this.m_hwHoli.DayType = elofeldExt[0].Jelleg;
            }
            else if (planValueList != null && planValueList.Count > 0)
            {
                this.m_napJellege = Helper.StringToNapJellege(planValueList[0].DayType);
                this.m_hwHoli.DayType = planValueList[0].DayType.ToString();
            }
            else
            {
                this.m_napJellege = naptar.NapJellege;
                this.m_hwHoli.DayType = naptar.Jelleg;
            }
            this.m_berStatusz = BerStatusz.Undefined;
            // Derived before the day-type branch so GetAttendanceData gets it for every day type.
            AttendanceAbsenceRecordTypeEnum absenceRecordTypeEnum = PortalManager.GetAbsenceRecordType(opusBerHianyzas);
            
            // Only holiday (MU) days get a payroll status and a parsed holiday state; any other
            // day type is marked Szűnetelt.
            if (this.m_napJellege == NapJellege.MU)
            {
                if (opusBerHianyzas != null)
                {
                    if (BerHianyzasSzabadsagJogcimList.Count == 0)
                    {
                        BerHianyzasSzabadsagJogcimList.Add(m_holidayEntitlement);
                    }
                    // Approved when the payroll absence reason equals the stored entitlement code,
                    // Declined for any other reason, Undefined when there is no payroll absence
                    // row.
                    if (BerHianyzasSzabadsagJogcimList.Contains(opusBerHianyzas.HiOka))
                    {
                        this.m_berStatusz = BerStatusz.Approved;
                    }
                    else
                    {
                        this.m_berStatusz = BerStatusz.Declined;
                    }
                }
                else
                {
                    this.m_berStatusz = BerStatusz.Undefined;
                }
                if (hwHoliday == null || String.IsNullOrWhiteSpace(hwHoliday.HolidayStatus))
                {
                    this.m_szabadsagAllapot = SzabadsagAllapotokEnum.Undefined;
                }
                else
                {
                    // The status is stored as a numeric string, as the SzabadsagAllapot setter
                    // writes it; Convert.ToInt32 throws FormatException on non-numeric text, and
                    // the cast does not check that the number is a defined member.
                    int numVal = Convert.ToInt32(hwHoliday.HolidayStatus);
                    this.m_szabadsagAllapot = (SzabadsagAllapotokEnum)numVal;
                }
            }
            else
            {
                this.m_szabadsagAllapot = SzabadsagAllapotokEnum.Szűnetelt;
            }
            GetAttendanceData(session, absenceRecordTypeEnum, attendance);
        }

        /// <summary>
        /// Sets the absence flag from the record type alone; the attendance flags are set only when
        /// the holiday has an OpusJogviszonyber and an attendance is supplied, otherwise they stay
        /// false.
        /// </summary>
        private void GetAttendanceData(ISession session, AttendanceAbsenceRecordTypeEnum absenceRecordTypeEnum, HwAttendance attendance)
        {
            if (absenceRecordTypeEnum == AttendanceAbsenceRecordTypeEnum.PayrollRecord 
                || absenceRecordTypeEnum == AttendanceAbsenceRecordTypeEnum.SiRecord)
            {
                m_absencePayrollOrSIRecorded = true;
            }

            if (m_hwHoli != null && m_hwHoli.OpusJogviszonyber != null && attendance != null)
            {
                // Transmitted counts as either YesCleared or YesApproved, whereas plan-transmitted
                // requires YesApproved only.
                if (attendance.Transmitted == (int)TransmittedEnum.YesCleared || attendance.Transmitted == (int)TransmittedEnum.YesApproved)
                {
                    m_attendanceTransmitted = true;
                }
                if ((attendance.Transmitted == (int)TransmittedEnum.YesApproved))
                {
                    m_attendancePlanTransmitted = true;
                }
                // Status is kept as a string, so it is compared with the approved state's numeric
                // value as text.
                if (attendance.Status == ((int) AttendanceStateEnum.Approved).ToString())
                {
                    m_attendanceApproved = true;
                }
                if (attendance.Correction == (int)AttendanceCorrectionEnum.Corrected)
                {
                    m_attendanceCorrected = true;
                }
                // Any non-zero standby, overtime or duty hours on the day mark a conflict with the
                // holiday.
                if (attendance.StandbyHours != 0 || attendance.OvertimeHours != 0 || attendance.DutyHours != 0)
                {
                    m_attendanceConflict = true;
                }
                // Relies on the enums' numeric order: any Transmitted above Undefined or any
                // Correction above Normal counts as recorded.
                if (attendance.Transmitted > (int)TransmittedEnum.Undefined || attendance.Correction > (int)AttendanceCorrectionEnum.Normal)
                {
                    m_attendancePayrollOrSIRecorded = true;
                }
            }
        }

        /// <summary>
        /// Reads the date from the record string; the setter writes both record and history but
        /// leaves m_datum unchanged.
        /// </summary>
        public DateTime Day
        {
            get { return Helper.StringToDate(m_hwHoli.Day); }
            set 
            { 
                m_hwHoli.Day = Helper.DateToString(value);
                m_hwHolidayHistory.Day = Helper.DateToString(value);
            }
        }

        public SzabadsagAllapotokEnum SzabadsagAllapot
        {
            get { return m_szabadsagAllapot; }
            // Writes the numeric form, e.g. a member with value 3 becomes "3", which the full
            // constructor parses back.
            set 
            { 
                m_szabadsagAllapot = value;
                m_hwHoli.HolidayStatus = ((int)value).ToString();
            }
        }

        /// <summary>
        /// The veto fields live only on the record; Save replaces a blank veto status with "0" and
        /// blank veto date and time with a single space.
        /// </summary>
        public String HolidayVetoStatus
        {
            get { return m_hwHoli.HolidayVetoStatus; }
            set { m_hwHoli.HolidayVetoStatus = value; }
        }
        
        public Int32 HolidayVetoModUserId
        {
            get { return m_hwHoli.HolidayVetoModUserId; }
            set { m_hwHoli.HolidayVetoModUserId = value; }
        }
        
        public String HolidayVetoModDate
        {
            get { return m_hwHoli.HolidayVetoModDate; }
            set { m_hwHoli.HolidayVetoModDate = value; }
        }
        
        public String HolidayVetoModTime
        {
            get { return m_hwHoli.HolidayVetoModTime; }
            set { m_hwHoli.HolidayVetoModTime = value; }
        }
        

        /// <summary>
        /// Changes only the field; Save writes it into the record's DayType as the member name.
        /// </summary>
        public NapJellege NapJellege
        {
            get { return m_napJellege; }
            set { m_napJellege = value; }
        }

        /// <summary>
        /// Read-only; set only by the full constructor.
        /// </summary>
        public BerStatusz BerStatusz
        {
            get { return m_berStatusz; }
        }

        /// <summary>
        /// Stored on the pending history row; Save carries the value over to the new row it
        /// creates.
        /// </summary>
        public String Remark
        {
            get { return m_hwHolidayHistory.Remark; }
            set { m_hwHolidayHistory.Remark = value; }
        }

        /// <summary>
        /// Set to the current date by Save.
        /// </summary>
        public String ModDate
        {
            get { return m_hwHoli.ModDate; }
        }

        public Int32 ModUserId
        {
            get { return m_hwHoli.ModUserId; }
            set 
            { 
                m_hwHoli.ModUserId = value;
                m_hwHolidayHistory.ModUserId = value;
            }
        }

        /// <summary>
        /// Reads through OpusJogviszonyber, so the holiday must have one.
        /// </summary>
        public Int32 BerAzon
        {
            get { return m_hwHoli.OpusJogviszonyber.BerAzon; }
        }
        
        /// <summary>
        /// True when the holiday date is on or after the given date, e.g. holiday on the 10th and
        /// date the 1st of the same month gives true.
        /// </summary>
        public bool GetTargyHoElotti(DateTime date)
        {
            return (m_datum >= date);
        }

        /// <summary>
        /// True when the holiday date lies strictly before the attendance interval start.
        /// </summary>
        public bool TargyHoElotti
        {
            get
            {
                return (m_datum < m_targyEvHo);
            }
        }

        /// <summary>
        /// Checks rules in order and returns at the first that decides: plan transmitted,
        /// untransmitted day in range, employee is an admin, then role plus correction mode for
        /// transmitted days; anything else returns false.
        /// </summary>
        public bool GetIsCorrectionEnabled(HolidayCorrectionEnum holidayCorrection, bool onlyAdminMakeCorrection, RoleTypeEnum role, int opusTargyEv, int opusTargyHo, bool isOpusSubjectMontEditable)
        {
            DateTime targyEvHo = m_targyEvHo;

            // The OPUS subject month replaces the interval start only for the second rule; the
            // first rule and the switch keep using m_targyEvHo.
            if (isOpusSubjectMontEditable)
            {
                targyEvHo = new DateTime(opusTargyEv, opusTargyHo, 1);
            }

            // Corrections are allowed for a plan-transmitted day on or after the interval start
            // unless correction is disabled.
            if (holidayCorrection != HolidayCorrectionEnum.Disabled && m_attendancePlanTransmitted && m_datum >= m_targyEvHo)
            {
                return true;
            }

            // A day on or after the chosen start whose attendance was not transmitted is always
            // correctable.
            if (GetTargyHoElotti(targyEvHo) && !m_attendanceTransmitted)
            {
                return true;
            }

            // When the holiday's employee belongs to an Admin user group, nobody reaches the role
            // rules below.
            if (m_hwHoli != null && m_hwHoli.OpusJogviszonyber != null && m_hwHoli.OpusJogviszonyber.OpusTorzs != null
                && m_hwHoli.OpusJogviszonyber.OpusTorzs.VtpUser != null && m_hwHoli.OpusJogviszonyber.OpusTorzs.VtpUser.VtpUserGroup.Role == (int)RoleTypeEnum.Admin)
            {
                return false;
            }

            // Only a SuperAdmin, or any role except Admin when corrections are not restricted to
            // admins, reaches the switch, and only for transmitted attendance.
            if (role == RoleTypeEnum.SuperAdmin || (!onlyAdminMakeCorrection && role != RoleTypeEnum.Admin))
            {
                if (m_attendanceTransmitted)
                {
                    int Month;
                    int n;


                    switch (holidayCorrection)
                    {
                        case HolidayCorrectionEnum.Disabled:
                            {
                                return false;
                            }
                        // Window is [interval start, OPUS month start) when the interval start is
                        // not after the OPUS month, with OPUS month 1 refused outright; otherwise
                        // it extends to the start of the following month.
                        case HolidayCorrectionEnum.ThisMonth:
                            {
                                if (m_targyEvHo <= new DateTime(opusTargyEv, opusTargyHo, 1))
                                {
                                    if (opusTargyHo == 1)
                                    {
                                        return false;
                                    }

                                    return (m_datum < new DateTime(opusTargyEv, opusTargyHo, 1) && m_datum >= m_targyEvHo);
                                }

                                Month = opusTargyHo;
                                if (opusTargyHo != 12)
                                {
                                    Month++;
                                }
                                // For OPUS month 12 the bound rolls to January 1 of the next year,
                                // e.g. month 12 of year Y gives Y+1-01-01; for other months Month
                                // was advanced by one above.
                                return (m_datum < (opusTargyHo == 12 ? new DateTime(opusTargyEv + 1, 1, 1) : new DateTime(opusTargyEv, Month, 1)) && m_datum >= m_targyEvHo);
                            }
                        // Same bounds as ThisMonth, but the window always starts on January 1 of
                        // the OPUS year instead of the interval start.
                        case HolidayCorrectionEnum.ThisYear:
                            {
                                if (m_targyEvHo <= new DateTime(opusTargyEv, opusTargyHo, 1))
                                {
                                    return (m_datum < new DateTime(opusTargyEv, opusTargyHo, 1) && m_datum >= new DateTime(opusTargyEv, 1, 1));
                                }

                                n = opusTargyHo;
                                if (opusTargyHo != 12)
                                {
                                    n++;
                                }
                                return (m_datum < (opusTargyHo == 12 ? new DateTime(opusTargyEv + 1, 1, 1) : new DateTime(opusTargyEv, n, 1)) && m_datum >= new DateTime(opusTargyEv, 1, 1));
                            }
                    }
                }
            }
            return false;
        }

        public IList<HwHolidayPass> HwHolidayPassList
        {
            get
            {
                return m_hwHoli.HwHolidayPassList;
            }
        }

        /// <summary>
        /// Returns true on every path that completes; failures surface as exceptions. The session
        /// parameter is used for plan values, while m_session saves the holiday.
        /// </summary>
        public bool Save(User usr, int modUserId, ISession session, AttendanceManager attManager, 
            IDictionary<string, AbsenceParameters> absenceParameters, string entCalc, string entApp, string entRefuse)
           
        {
            // Captured before the history row is replaced at the end, so the remark survives into
            // the next row.
            string remark = Remark;
            SystemTrace.Initialize();
            SystemTrace.Debug("BLL.Holiday", "Save " + this.m_hwHoli.HolidayStatus + " : " + this.m_hwHoli.Day);
            this.m_hwHoli.ModDate = Helper.DateToString(DateTime.Now);
            this.m_hwHoli.ModTime = Helper.TimeToString6(DateTime.Now);
            this.m_hwHoli.DayType = this.m_napJellege.ToString();

            this.m_hwHolidayHistory.HolidayVeto = this.m_hwHoli.HolidayVetoStatus;


            if (String.IsNullOrWhiteSpace(this.m_hwHoli.HolidayVetoStatus))
            {
                this.m_hwHoli.HolidayVetoStatus = "0";
                this.m_hwHolidayHistory.HolidayVeto = "0";
            }

            if (String.IsNullOrWhiteSpace(this.m_hwHoli.HolidayVetoModDate))
            {
                this.m_hwHoli.HolidayVetoModDate = " ";
            }

            if (String.IsNullOrWhiteSpace(this.m_hwHoli.HolidayVetoModTime))
            {
                this.m_hwHoli.HolidayVetoModTime = " ";
            }

            // History is stamped with the modUserId argument, not the ModUserId property;
            // PrevStatus keeps the value captured at construction or the previous save.
            this.m_hwHolidayHistory.ModUserId = modUserId;
            this.m_hwHolidayHistory.ModDate = Helper.DateToString(DateTime.Now);
            this.m_hwHolidayHistory.ModTime = Helper.TimeToString6(DateTime.Now);
            this.m_hwHolidayHistory.ActStatus = this.m_hwHoli.HolidayStatus;
            if (this.m_hwHolidayHistory.HwHoliday == null)
            {
                this.m_hwHolidayHistory.HwHoliday = this.m_hwHoli;
            }
            // Refused states remove the holiday absence from the timesheet first, then delete the
            // day's plan values.
            if (this.m_hwHoli.HolidayStatus == (int)SzabadsagAllapotokEnum.Refused + "" || this.m_hwHoli.HolidayStatus == (int)SzabadsagAllapotokEnum.RefusedApprovedByEe + "")
            {
                this.DeleteHolidayOnTimesheet();
                this.CreateApprovedHolidayOnAssignment(session, usr, true, modUserId);
            }
            // Approved states write the absence into the timesheet and pre-entry rows, then
            // rewrite the day's plan value; other statuses only save the holiday.
            if (this.m_hwHoli.HolidayStatus == (int)SzabadsagAllapotokEnum.Approved + "" || this.m_hwHoli.HolidayStatus == (int)SzabadsagAllapotokEnum.Approved1 + "")
            {
                this.CreateApprovedHolidayOnTimesheet(usr, attManager, absenceParameters, entCalc, entApp, entRefuse);
                this.CreateApprovedHolidayOnAssignment(session, usr, false, modUserId);
            }

            PortalHolidayManager.SaveHoliday(modUserId+"", m_session, this.m_hwHoli, this.m_hwHolidayHistory);
            // A fresh history row built from the saved record makes the next save's PrevStatus
            // equal this save's status.
            this.m_hwHolidayHistory = new HwHolidayHistory();
            HolidayToHistory(this.m_hwHoli, m_hwHolidayHistory);
            m_hwHolidayHistory.Remark = remark;
            m_modified = false;
            return true;
        }

        /// <summary>
        /// Uses a newly created session for attendance lookup and saving, not m_session; pre-entry
        /// row deletion still goes through m_session.
        /// </summary>
        private void DeleteHolidayOnTimesheet()
        {
            ISession session = Configurator.CreateSession();
            if (m_hwHoli != null && m_hwHoli.OpusJogviszonyber != null)
            {
                IList<HwAttendance> attendanceList = PortalHolidayManager.GetAttendanceListByJogviszonyber(session, m_hwHoli.OpusJogviszonyber, m_hwHoli.OpusJogviszonyber.BerAzon, m_hwHoli.Day, m_hwHoli.Day, false);
                if ((attendanceList != null) && (attendanceList.Count > 0))
                {
                    foreach (HwAttendance item in attendanceList)
                    {
                        // Only the first attendance of that day flagged as an entitlement absence
                        // is reset (the loop breaks after it) to an open work day with no absence
                        // hours.
                        if (item.Day == m_hwHoli.Day && item.AbsenceTypeFlag == (int)AttendanceTypeFlag.Absence && item.AbsenceType == m_holidayEntitlement)
                        {
                            item.AbsenceType = " ";
                            item.AbsenceType = " ";
                            item.AbsenceTypeFlag = (int)AttendanceTypeFlag.Work;
                            item.WorktimeBreak = 0;
                            item.Status = ((int)AttendanceStateEnum.Open).ToString();
                            item.AbsenceHours = 0;
                            // Attendance already transmitted is marked corrected and set to
                            // YesCleared.
                            if (item.Transmitted != (int)TransmittedEnum.Undefined)
                            {
                                item.Correction = (int)AttendanceCorrectionEnum.Corrected;
                                item.Transmitted = (int)TransmittedEnum.YesCleared;
                            }
                            PortalHolidayManager.SaveAttendance(this.ModUserId + "", session, item, false);
                            IList<OpusElofeldExt> elofeldExt = PortalHolidayManager.GetElofeldExt(session, item.AttendanceId);
                            this.DeleteElofeldExt(elofeldExt);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With delete false, rewrites the day's first plan value as an approved holiday assignment
        /// and saves it; with delete true, deletes every plan value of the day.
        /// </summary>
        private void CreateApprovedHolidayOnAssignment(ISession session, User usr, bool delete, int modUserId)
        {
            int daysAssignmentOpeningEnabled = WpRuleControlManager.GetDaysAssignmentOpeningEnabled(session, m_culture);
            bool approvedAssignmentChangeable = true;
            DateTime now = DateTime.Now;
            // Approved assignments become unchangeable once today is later than the GetPrevMonday
            // date minus the opening-days setting, e.g. with a returned date D and a setting of 3,
            // they stay changeable only while today is at most D minus 3 days.
            if ((new DateTime(now.Year, now.Month, now.Day)) > WpPlanGenerationManager.GetPrevMonday(Helper.StringToDate(m_hwHoli.Day)).AddDays(-1 * (daysAssignmentOpeningEnabled)))
                {
                approvedAssignmentChangeable = false;
            }
            IDictionary<int, IDictionary<DateTime, int>> overtimeReserveAssignments = new Dictionary<int, IDictionary<DateTime, int>>();
            List<User> userList = new List<User>();
            userList.Add(usr);
            DateTime startDate = Helper.StringToDate(m_hwHoli.Day);
            DateTime endDate = startDate.AddDays(1);
            // Plan values are fetched for this one user over the single day [day, day+1).
            IDictionary<User, IDictionary<DateTime, IList<PlanValue>>> userDayPlanValueList = WpRuleManager.GetFactPlanValueList(session, this.m_culture, userList, startDate, endDate, false, ref overtimeReserveAssignments, false, false, false, m_holidayEntitlement);
            IList<PlanValue> planValueList = null;
            IDictionary<DateTime, IList<PlanValue>> planValueDictionary;
            // The dictionary created below is replaced by TryGetValue; planValueList stays null
            // when the user or day is missing, and nothing is changed.
            if (userDayPlanValueList.ContainsKey(usr) && userDayPlanValueList[usr].ContainsKey(startDate))
            {
                planValueDictionary = new Dictionary<DateTime, IList<PlanValue>>();
                if (userDayPlanValueList.TryGetValue(usr, out planValueDictionary))
                {
                    planValueDictionary.TryGetValue(startDate, out planValueList);
                }
            }
            if (planValueList != null)
            {
                // n starts at 1 when deleting so every element takes the delete branch; otherwise
                // only element 0 is rewritten and later ones are left as they are.
                int n = 0;
                if (delete)
                {
                    n = 1;
                }
                foreach (PlanValue planValue in planValueList)
                {
                    if (n == 0)
                    {
                        // Rewritten only when Open, or Approved while still changeable; all shift,
                        // break, overtime and compensation hours are cleared.
                        if (planValue.Status == ((int)AssignmentStatusEnum.Open).ToString() ||
                            (planValue.Status == ((int)AssignmentStatusEnum.Approved).ToString() && approvedAssignmentChangeable != false))
                        {
                            planValue.WorkType = (int)PlanValueWorkTypeEnum.Work;
                            planValue.AbsenceType = m_holidayEntitlement;
                            planValue.Status = ((int)AssignmentStatusEnum.Approved).ToString();
                            planValue.StartWork = " ";
                            planValue.FinishWork = " ";
                            planValue.DayShift = 0;
                            planValue.SwingShift = 0;
                            planValue.NightShift = 0;
                            planValue.BreakSwingShift = 0;
                            planValue.BreakNightShift = 0;
                            planValue.OvertimeDayShift = 0;
                            planValue.OvertimeSwingShift = 0;
                            planValue.OvertimeNightShift = 0;
                            planValue.CompensateDayShift = 0;
                            planValue.CompensateSwingShift = 0;
                            planValue.CompensateNightShift = 0;
                            planValue.Modified = true;
                        }
                    }
                    else
                    {
                        // Each plan value is deleted in its own transaction by id; a failure rolls
                        // back that one delete and rethrows, leaving earlier deletes committed.
                        ITransaction transaction = session.BeginTransaction();
                        try
                        {
                            session.Delete("from WpPlanValue e where e.Id = " + planValue.Id.ToString());
                            transaction.Commit();
                        }
                        catch (Exception e)
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                    n++;
                }
                // The list is saved only when not deleting, including elements whose status kept
                // them unchanged.
                if (!delete)
                {
                    Dictionary<DateTime, IList<PlanValue>> paranValueDictionary = new Dictionary<DateTime, IList<PlanValue>>();
                    paranValueDictionary.Add(startDate, planValueList);
                    WpPlanGenerationManager.SavePlanValueList(session, paranValueDictionary, modUserId);
                }
            }
        }

        /// <summary>
        /// Each non-summary attendance of the day becomes an approved MU absence of the entitlement
        /// type, with hours from the plan, no arrival, departure or break, and its hour list
        /// removed.
        /// </summary>
        private void CreateApprovedHolidayOnTimesheet(User usr, AttendanceManager attManager, 
            IDictionary<string, AbsenceParameters> absenceParameters, string entCalc, string entApp, string entRefuse)
        {
            if (m_hwHoli != null && m_hwHoli.OpusJogviszonyber != null)
            {
                
                DateTime startDate = Helper.StringToDate(m_hwHoli.Day);
                DateTime endDate = startDate.AddDays(1);
                IList<Attendance> attendanceList = attManager.GetAttendanceByUser(usr, startDate, endDate, 0, 0, false, false,
                    absenceParameters, entCalc, entApp, entRefuse, false);
                foreach (Attendance attendance in attendanceList)
                {
                    if (attendance.IsSummaryAttendance == false)
                    {
                        attendance.AbsenceHours = attendance.GetAbsenceHoursByPlanValue();
                        attendance.AbsenceTypeFlag = AttendanceTypeFlag.Absence;
                        attendance.Hianyzas = m_holidayEntitlement;
                        attendance.NapJellege = NapJellege.MU;
                        attendance.Jovahagyva = true;
                        attendance.Erkezes = null;
                        attendance.Tavozas = null;
                        attendance.MunkaSzunet = 0;
                        attendance.RemoveHwAttendanceHourList();
                        // Attendance already transmitted is marked corrected and set to
                        // YesCleared, as on deletion.
                        if (attendance.Atadva != (int)TransmittedEnum.Undefined)
                        {
                            attendance.Korrekcio = (int)AttendanceCorrectionEnum.Corrected;
                            attendance.Atadva = (int)TransmittedEnum.YesCleared;
                        }

                        attendance.Save(this.ModUserId+"", absenceParameters);
                        // Existing pre-entry rows for the attendance are removed before one new
                        // holiday row with the daily work hours is written, so repeated saves
                        // leave one row.
                        IList<OpusElofeldExt> elofeldExt = PortalHolidayManager.GetElofeldExt(m_session, Convert.ToInt32(attendance.Id));
                        DeleteElofeldExt(elofeldExt);
                        OpusElofeldExt row = new OpusElofeldExt();
                        this.SetElofeldExtHolidayRow(row, attendance.Datum, attendance.GetDalAttendance(), m_holidayEntitlement, attendance.NapiMunkaido);
                    }
                }
            }
        }

        /// <summary>
        /// Fills a pre-entry row with fixed MU holiday values, saves it in its own transaction on
        /// m_session, then aligns the work schedule's day type with it.
        /// </summary>
        private void SetElofeldExtHolidayRow(OpusElofeldExt elofeldExt, DateTime dt, HwAttendance att, String entitlement, double hour)
        {
            elofeldExt.A1 = 0;
            elofeldExt.A2 = 0;
            elofeldExt.A3 = 0;
            elofeldExt.Nap = Helper.DateToString(dt);
            elofeldExt.Jelleg = "MU";
            elofeldExt.JellegOrig = "MU";
            elofeldExt.MuszakKezd = " ";
            elofeldExt.MuszakVege = " ";
            // Year followed by the zero-padded month, e.g. month 3 yields the year then "03"; used
            // for both subject-month fields.
            string TargyHo = dt.Year + dt.Month.ToString().PadLeft(2, '0');
            elofeldExt.HiOka = entitlement;
            elofeldExt.HiOra = hour;
            elofeldExt.Targyho = TargyHo;
            elofeldExt.TargyhoAtad = TargyHo;
            // BerAzon reads through the holiday's OpusJogviszonyber, which must be set.
            elofeldExt.BerAzon = this.BerAzon;
            elofeldExt.Atveve = "N";
            elofeldExt.Korrekcio = "N";
            elofeldExt.TkodSorszam = 0;
            elofeldExt.Torolt = "0";
            elofeldExt.Sorszam = 1;
            elofeldExt.Mg = "9999";
            elofeldExt.MgDat = Helper.DateToString(DateTime.Now);
            // Organisational codes are copied only when the attendance has both an employment
            // record and its master record; otherwise they stay unset.
            if (att != null && att.OpusJogviszonyber != null && att.OpusJogviszonyber.OpusTorzs != null)
            {
                elofeldExt.EgysegKod = att.OpusJogviszonyber.EgysegKod;
                elofeldExt.UtkKod = att.OpusJogviszonyber.UtkKod;
                elofeldExt.UzemKod = att.OpusJogviszonyber.UzemKod;
                elofeldExt.Munkaszam = att.OpusJogviszonyber.Munkaszam;
                elofeldExt.AzonK = att.OpusJogviszonyber.OpusTorzs.AzonK;
            }
            if (att != null)
            {
                elofeldExt.AttendanceId = att.AttendanceId;
            }
            ITransaction transaction = this.m_session.BeginTransaction();
            try
            {
                m_session.Save(elofeldExt);
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw;
            }
            // The schedule row is saved only when its day type differs from MU, after the
            // pre-entry transaction has committed.
            if (this.m_opusMunkarend != null && elofeldExt.Jelleg != this.m_opusMunkarend.Jelleg)
            {
                this.m_opusMunkarend.Jelleg = elofeldExt.Jelleg;
                PortalHolidayManager.SaveOpusMunkarend(" ", m_session, m_opusMunkarend);
            }
        }

        /// <summary>
        /// Runs in one transaction; a null or empty list, or one whose attendance has no stored
        /// rows, commits without changes. Any failure rolls back and rethrows.
        /// </summary>
        private void DeleteElofeldExt(IList<OpusElofeldExt> list)
        {
            ITransaction transaction = this.m_session.BeginTransaction();
            try
            {
                if (list != null && list.Count > 0 && GetElofeldExist(m_session, list[0].AttendanceId))
                    {
                    foreach (OpusElofeldExt item in list)
                    {
                        this.RemoveElofeldElfogad(item.EfxAzon);
                    }
                    // Deletes by the first item's AttendanceId, so every stored row of that
                    // attendance goes, including rows not in the list; each listed row's
                    // acceptance record is removed first.
                    m_session.Delete("from OpusElofeldExt e where e.AttendanceId = " + list[0].AttendanceId.ToString());

                }
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Fetches at most one matching row, so it answers existence without loading all rows.
        /// </summary>
        public static bool GetElofeldExist(ISession session, int attendanceId)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusElofeldExt))
                .SetMaxResults(1)
                .Add(Restrictions.Eq("AttendanceId", attendanceId));
            IList result = criteria.List();
            if (result != null && result.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes through m_session without its own transaction, so it joins any transaction open
        /// on that session; both catch blocks rethrow the exception unchanged.
        /// </summary>
        public virtual void RemoveElofeldElfogad(int efxAzon)
        {
            try
            {
                m_session.Delete("from OpusElofeldElfogad e where e.Id = " + efxAzon.ToString());
            }
            catch (NHibernate.ObjectDeletedException oe)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Save clears it; nothing here sets it to true.
        /// </summary>
        public bool Modified
        {
            get { return m_modified; }
            set { m_modified = value; }
        }

        public bool IsHolidayActual()
        {
            return IsHolidayActual(SzabadsagAllapot);
        }

        /// <summary>
        /// Only for approved, employee-approved refusal, Approved1 and waiting states: compares the
        /// current veto with the second-to-last history entry, e.g. with three entries it reads
        /// index 1; fewer than two entries give false.
        /// </summary>
        public bool IsHolidayVetoChanged
        {
            get
            {
                if (SzabadsagAllapot != SzabadsagAllapotokEnum.Approved && SzabadsagAllapot != SzabadsagAllapotokEnum.ElutasítottEEÁltalJóváhagyott
                && SzabadsagAllapot != SzabadsagAllapotokEnum.Approved1 && SzabadsagAllapot != SzabadsagAllapotokEnum.WaitingForApproval)
                {
                    return false;
                }

                if (m_hwHoli.HwHolidayHistoryList != null && m_hwHoli.HwHolidayHistoryList.Count > 1)
                {
                    HwHolidayHistory oldHistory = m_hwHoli.HwHolidayHistoryList[m_hwHoli.HwHolidayHistoryList.Count - 2];
                    if (HolidayVetoStatus != oldHistory.HolidayVeto)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The nine listed states (deleted, withdrawn, refused, closed, suspended and undefined
        /// variants) count as not actual; every other state, such as Approved or
        /// WaitingForApproval, returns true.
        /// </summary>
        public static bool IsHolidayActual(SzabadsagAllapotokEnum SzabadsagAllapot)
		    {
            switch (SzabadsagAllapot)
            {
                case SzabadsagAllapotokEnum.Törölt:
                case SzabadsagAllapotokEnum.Visszavont:
                case SzabadsagAllapotokEnum.RefusedApprovedByEe:
                case SzabadsagAllapotokEnum.Lezárt:
                case SzabadsagAllapotokEnum.Refused:
                case SzabadsagAllapotokEnum.Undefined:
                case SzabadsagAllapotokEnum.Szűnetelt:
                case SzabadsagAllapotokEnum.LezártTáppénzen:
                case SzabadsagAllapotokEnum.LezártSzabadságon:
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses m_datum, which stays the default date for instances from the short constructor.
        /// </summary>
        public override string ToString()
        {
            return Helper.DateToStringDisplay(m_datum);
        }

        /// <summary>
        /// Changes made through the returned record bypass the history row that Day and ModUserId
        /// keep in step.
        /// </summary>
        public HwHoliday GetDalHwHoliday()
        {
            return this.m_hwHoli;
        }

        /// <summary>
        /// These flags are fixed at construction by GetAttendanceData.
        /// </summary>
        public bool IsAttendanceApproved
        {
            get
            {
                return this.m_attendanceApproved;
            }
        }

        public bool IsAttendanceConflict
        {
            get
            {
                return this.m_attendanceConflict;
            }
        }

        public bool IsAttendanceCorrected
        {
            get
            {
                return this.m_attendanceCorrected;
            }
        }

        public bool IsAttendanceTransmitted
        {
            get
            {
                return this.m_attendanceTransmitted;
            }
        }

        public bool IsAttendancePayrollOrSIRecorded
        {
            get
            {
                return this.m_attendancePayrollOrSIRecorded;
            }
        }

        public bool IsAbsencePayrollOrSIRecorded
        {
            get
            {
                return this.m_absencePayrollOrSIRecorded;
            }
        }

    }
}
