/*
 * Wraps one attendance row's underlying HwAttendance record with display values and edit and
 * approval rules, and maintains the OpusElofeldExt correction records tied to that row. Most
 * getters first check m_isSummaryAttendance and m_isAssignmentExist. For summary rows and rows
 * without an assignment they return summary fields, empty strings, false or read-only instead of
 * the attendance data. CalculateWorkingHours totals the A1–A3 hours of the preview records and
 * writes the total back into the attendance. HandleCorrection compares the original and modified
 * record lists through CheckCorrection, then adds negated copies of the records flagged by
 * HandleBeforeCorrection and positive copies of the modified records. Along the way it reuses or
 * deletes earlier untransmitted positive corrections through the shared NHibernate session
 * m_session.
 */
using System;
using VTPortal.DAL.Entities;
using System.Collections.Generic;
using VTPortal.Enums;
using VTPortal.Common.Extensions;
using NHibernate;
using NHibernate.Criterion;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public partial class AttendanceExtended
    {
        /// <summary>
        /// Jóváhagyva readonly
        /// </summary>
        public bool JovahagyvaReadOnly
        {
            // The row is editable (false) only if it is a non-summary row with an assignment, its
            // Korrekcio is not 2, and one of two things holds. Either Atadva is neither 1 nor 2,
            // or Atadva is 1 or 2 and the user is not in the EmployeeAll role and is allowed to
            // correct it. Every other path returns true.
            get {

                // Summary rows and rows with no assignment are always read-only.
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    if (Korrekcio == 2) //Számfejtve
                        return true;

                    else if (Atadva == 1 || Atadva == 2) //Jóváhagyva & Jóváhagyásra visszaküldve 
                    {
                        // A user whose group role is EmployeeAll cannot change a row once Atadva
                        // is 1 or 2.
                        if (m_userGroup.Role == (int)Role.EmployeeAll) //Ha a dolgozó a felhasználó
                        {
                            return true;
                        }
                        else
                        {
                            // For other roles, when only admins may make corrections, the row
                            // stays editable just for overall admins; otherwise it stays editable
                            // for everyone.
                            if (m_isOnlyAdminMakeCorrection)
                            {
                                if (m_isOverallAdmin)
                                    return false;
                                else
                                    return true;
                            }
                            else
                                return false;
                        }
                    }
                    else
                        return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Összesítő sor
        /// </summary>
        public bool IsSummaryAttendance
        {
            get { return m_isSummaryAttendance; } 
            // Setting this flag switches Megjegyzes, UgyeletJogcim, JovahagyvaReadOnly,
            // IsApprovable and CalculateWorkingHours over to their summary behaviour.
            set { m_isSummaryAttendance = value; }
        }

        public string Megjegyzes
        {
            get
            {
                // Summary rows and rows without an assignment show an empty comment, even if the
                // attendance holds one.
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                    return m_hwAttendance.Comment;
                else
                    return "";
            }
            set
            {
                // The setter ignores the summary and assignment flags and needs m_hwAttendance to
                // be set; the value passes through OracleNullString before it is stored.
                m_hwAttendance.Comment = OracleNullString(value);
            }
        }
 
        public bool HivatalosMunkaoraReadOnly
        {
            get
            {
                    return true;
            }
        }

        public bool MegjegyzesReadOnly
        {
            get
            {
                    return false;
            }
        }

        public bool Modified
        {
            get { return m_modified; }
            set { m_modified = value; }
        }

        public string Elteres
        {
            get { return m_elteres; }
            set { m_elteres = value; }
        }

        public string MasterTimeEnt
        {
            get { return m_masterTimeEnt; }
        }

        public OpusNaptar OpusNaptar
        {
            get { return m_opusNaptar; }
        }

        public bool IsHolidayActual()
        {
            // Without a holiday record the day is not an actual holiday. Otherwise the stored
            // status string is converted to the SzabadsagAllapotok enum, and
            // Holiday.IsHolidayActual decides.
            if (m_hwHoliday == null)
                return false;
            return (Holiday.IsHolidayActual(Helper.StringToSzabadsagAllapotokEnum(m_hwHoliday.HolidayStatus)));
        }

        public void SetWorkingHoursBeforeCopy()
        {
            // WorktimeBreak is reset to zero and then rebuilt from the plan values. MunkaSzunet is
            // not reset, so each call adds the plan breaks to it again.
            m_hwAttendance.WorktimeBreak = 0;
            foreach (PlanValue pv in m_planValueList)
            {
                // Each plan value contributes its day, swing and night breaks, converted to int.
                // Example: two plan values whose breaks sum to 30 and 15 leave WorktimeBreak at 45
                // and raise MunkaSzunet by 45.
                m_hwAttendance.WorktimeBreak = m_hwAttendance.WorktimeBreak + Convert.ToInt32(pv.BreakDayShift + pv.BreakSwingShift + pv.BreakNightShift);
                MunkaSzunet = MunkaSzunet + Convert.ToInt32(pv.BreakDayShift + pv.BreakSwingShift + pv.BreakNightShift);
            }
        }

        public double CalculateWorkingHours()
        {
            // Only an ordinary row (not summary, assignment exists, not IsAssignment) computes
            // hours, and it stores the result in m_hwAttendance.WorkingHours as a side effect.
            // Other rows return m_ledolgozottOraSummary and leave the attendance untouched.
            if (!m_isSummaryAttendance && m_isAssignmentExist && !IsAssignment)
            {
                if (m_OpusElofeldExt != null)
                {
                    double dSum = 0;
                    foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in m_OpusElofeldExt)
                    {
                        // Only preview records count. Each record's A1+A2+A3 is rounded to two
                        // decimals before it is added, so A1 1.004, A2 2 and A3 3 contribute 6.00;
                        // the running total is not rounded again.
                        if (!opusElofeldExt.IsNotPreviewCorrectionRecord)
                            dSum += Math.Round(opusElofeldExt.A1 + opusElofeldExt.A2 + opusElofeldExt.A3, 2);
                    }
                    m_hwAttendance.WorkingHours = dSum;
                    return m_hwAttendance.WorkingHours;
                }
                else
                {
                    // Without loaded records the stored working hours are reset to zero rather
                    // than kept.
                    m_hwAttendance.WorkingHours = 0;
                    return m_hwAttendance.WorkingHours;
                }
            }
            else
                return m_ledolgozottOraSummary;
        }

        public bool ErkezesBeoosztasBtnVisible
        {
            get
            {
                // The button appears only when Erkezes, ErkezesTerv and ErkezesBelepteto are all
                // set and HasEntryMovement is true; a single missing value hides it.
                if (this.Erkezes == null || ErkezesTerv == null || ErkezesBelepteto == null || !HasEntryMovement())
                    return false;
                return true;
            }
        }

        public bool TavozasBeoosztasBtnVisible
        {
            get
            {
                // Same rule as ErkezesBeoosztasBtnVisible, using the Tavozas, TavozasTerv and
                // TavozasBelepteto values.
                if (this.Tavozas == null || TavozasTerv == null || TavozasBelepteto == null || !HasEntryMovement())
                    return false;
                return true;
            }
        }

        public bool MemeberOfRoleBoundAlwaysEditGroup
        {
            get { return m_isMemeberOfRoleBoundAlwaysEditGroup; }
        }

        public DateTime? TavozasBelepteto
        {
            get 
            {
                // The time is parsed by Helper.StringToTime from the movement's MoveOut string.
                // With no movement record the value is null, which also hides
                // TavozasBeoosztasBtnVisible.
                if (m_hwEntryMovement != null)
                    return Helper.StringToTime(m_hwEntryMovement.MoveOut);
                else
                    return null;
            }
        }

        public DateTime? ErkezesBelepteto
        {
            get 
            {
                // Parsed from the movement's MoveIn string. With no movement record it is null,
                // which also hides ErkezesBeoosztasBtnVisible.
                if (m_hwEntryMovement != null)
                    return Helper.StringToTime(m_hwEntryMovement.MoveIn);
                else
                    return null;
            }
        }

        public string UgyeletKezdet
        {
            get {
                return m_hwAttendance.DutyBegin;
            }
        }

        public string UgyeletKezdetDisplay
        {
            get
            {
                return " ";
            }
        }

        public string UgyeletVege
        {
            get
            {
                return m_hwAttendance.DutyFinish;
            }
        }

        public string UgyeletVegeDisplay
        {
            get
            {
                return " ";
            }
        }

        public bool DayTypeEnabled
        {
            get 
            {
                // The day type can be edited only when m_isDayTypeModify is set and at least one
                // of two conditions holds: m_opusMunkarend is present, or the constellation
                // connection is enabled.
                if (m_opusMunkarend == null && !m_constellationConnectionEnabled)
                    return false;
                else
                {
                    if (m_isDayTypeModify)
                        return true;
                    else
                        return false;
                }
            }
        }

        public double UgyeletOra
        {
            get {
                return 0;
            }
        }

        public bool UgyeletOraReadOnly
        {
            get {
                return false;
            }
        }

        public bool EgyebJarandosagReadOnly
        {
            get{
                return false;
            }
        }

        /// <summary>
        /// Napjelleg megváltozott-e (szerkesztés során)
        /// </summary>
        public bool DayTypeChanged
        {
            get { return m_dayTypeIsChanged; }
            set { m_dayTypeIsChanged = value; }
        }

        public bool AttendanceTypeFlagChangedToNoneOrHour
        {
            get { return m_attendanceTypeFlagChangedToNoneOrHour; }
            set { m_attendanceTypeFlagChangedToNoneOrHour = value; }
        }


        public string UgyeletJogcim
        {
            get
            {
                // Summary rows and rows without an assignment show an empty duty type. The setter
                // writes regardless of these flags.
                if(!m_isSummaryAttendance && m_isAssignmentExist)
                    return m_hwAttendance.DutyType;
                return "";
            }
            set
            {
                m_hwAttendance.DutyType = value;
            }
        }

        public double EgyebJarandosag
        {
            get
            {
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                    return 0;
                else
                    return m_egyebJarandosagSummary;
            }
            set
            {
                m_hwAttendance.Remuneration = value;
            }
        }

        public string Uzem
        {
            get
            {
                // An empty string replaces both a missing attendance and a null or empty Plant, so
                // the getter never returns null. The setter, however, needs m_hwAttendance.
                if (m_hwAttendance != null && !string.IsNullOrEmpty(m_hwAttendance.Plant))
                    return m_hwAttendance.Plant;
                else
                    return "";
            }
            set
            {
                m_hwAttendance.Plant = value;
            }
        }

        public VTPortal.DAL.Entities.HwAttendance GetDalAttendance()
        {
            return m_hwAttendance;
        }

        public AttendanceTypeFlag AbsenceTypeFlag
        {
            get
            {
                // The integer stored in the attendance is cast to AttendanceTypeFlag. With no
                // attendance the getter reports NONE and the setter silently does nothing.
                if (m_hwAttendance != null)
                    return (AttendanceTypeFlag)m_hwAttendance.AbsenceTypeFlag;
                return AttendanceTypeFlag.NONE;
            }
            set
            {
                if (m_hwAttendance != null)
                    m_hwAttendance.AbsenceTypeFlag = Convert.ToInt32(value);
            }
        }

        public AttendanceTypeFlag CostCentreTypeFlag
        {
            get
            {
                // Same null handling and int mapping as AbsenceTypeFlag, applied to the cost
                // centre flag.
                if (m_hwAttendance != null)
                    return (AttendanceTypeFlag)m_hwAttendance.CostCentreTypeFlag;
                return AttendanceTypeFlag.NONE;
            }
            set
            {
                if (m_hwAttendance != null)
                    m_hwAttendance.CostCentreTypeFlag = Convert.ToInt32(value);
            }
        }

        public bool FlagSigned
        {
            get
            {
                // The flag is stored as an integer: only 1 reads as true, and true or false are
                // written as 1 or 0. With no attendance it reads false and writes are dropped.
                if (m_hwAttendance != null)
                    return (m_hwAttendance.FlagSigned == 1);
                return false;
            }
            set
            {
                if (m_hwAttendance != null)
                    m_hwAttendance.FlagSigned = value ? 1: 0;
            }
        }

        public bool PlanGenerated
        {
            get
            {
                // Same 1/0 mapping and null handling as FlagSigned.
                if (m_hwAttendance != null)
                    return (m_hwAttendance.PlanGenerated == 1);
                return false;
            }
            set
            {
                if (m_hwAttendance != null)
                    m_hwAttendance.PlanGenerated = value ? 1 : 0;
            }
        }

        public bool TravelTime
        {
            get
            {
                // Same 1/0 mapping and null handling as FlagSigned.
                if (m_hwAttendance != null)
                    return (m_hwAttendance.TravelTime == 1);
                return false;
            }
            set
            {
                if (m_hwAttendance != null)
                    m_hwAttendance.TravelTime = value ? 1 : 0;
            }
        }

        public string RealWorkStart
        {
            get
            {
                if (m_hwAttendance == null)
                    return ""; 
                // A value whose trimmed length is exactly six characters goes through
                // Helper.StrinToStringDisplay. Any other value, including null or empty, is
                // returned as stored. The setter always stores the raw value.
                if (!string.IsNullOrEmpty(m_hwAttendance.RealWorkStart) &&
                     m_hwAttendance.RealWorkStart.Trim().Length == 6)
                    return Helper.StrinToStringDisplay(m_hwAttendance.RealWorkStart);
                else
                    return m_hwAttendance.RealWorkStart;
            }
            set
            {
                m_hwAttendance.RealWorkStart = value;
            }
        }

        public string RealWorkEnd
        {
            get
            {
                if (m_hwAttendance == null)
                    return "";
                // Same six-character display rule as RealWorkStart.
                if (!string.IsNullOrEmpty(m_hwAttendance.RealWorkEnd) &&
                     m_hwAttendance.RealWorkEnd.Trim().Length == 6)
                    return Helper.StrinToStringDisplay(m_hwAttendance.RealWorkEnd);
                else
                    return m_hwAttendance.RealWorkEnd;
            }
            set
            {
                m_hwAttendance.RealWorkEnd = value;
            }
        }

        public string Shared
        {
            get
            {
                // Without an attendance the row reports "0" rather than null. The setter needs
                // m_hwAttendance.
                if (m_hwAttendance == null)
                    return "0";
                else
                    return m_hwAttendance.Shared;
            }
            set
            {
                m_hwAttendance.Shared = value;
            }
        }

        /// <summary>
        /// Átválló lap szerkeszthetősége
        /// </summary>
        public bool IsTransmittedEditable
        {
            get 
            { 
                // Editing can only be blocked when m_atadva is 2 and Korrekcio is not 1. If a
                // payroll absence record exists, the row is locked when m_hianyzas differs from
                // its HiOka or equals "-1". If no such record exists, any m_hianyzas other than
                // "-1" locks it. Example: no absence record and m_hianyzas "-1" stays editable;
                // m_hianyzas "12" is locked.
                if (m_atadva == 2 && Korrekcio != 1)
                {
                    if (m_opusBerHianyzas != null)
                    {
                        if (m_hianyzas != m_opusBerHianyzas.HiOka || m_hianyzas == "-1")
                            return false;
                    }
                    else if (m_hianyzas != "-1" || (m_hianyzas == "-1" && m_opusBerHianyzas != null))
                        return false;
                }
                return true;
            }
        }

        public bool IsApprovable
        {
            get
            {
                // Summary rows and rows without an assignment are never approvable. For the rest
                // the decision goes to IsApprovablePar, which receives the row's state, day type,
                // absence data, arrival and departure presence, and entry movement entitlement.
                if (m_isSummaryAttendance)
                    return false;
                else if (!m_isAssignmentExist)
                    return false;

                else
                    return IsApprovablePar(Atadva, this.NapJellege, this.AbsenceTypeFlag,
                                           this.ErkezesExist, this.TavozasExist, m_absenceRecordType, m_isApprovedHoliday,
                                           m_hwAttendance.AbsenceType, m_incompleteEntryMovementEntitlement);
            }
        }

        public bool IsReadOnly
        {
            get { return m_isReadonly; }
            set { m_isReadonly = value; }
        }

        public bool OverWrite { get; set; }

        public double GetPlanWorkingHours()
        {
            // The result comes from the first plan value whose WorkType is WORK_TIME: its day,
            // swing and night hours are added and rounded to two decimals. Later WORK_TIME entries
            // are ignored.
            if (m_planValueList != null)
            {
                foreach (PlanValue pv in m_planValueList)
                {
                    if (pv.WorkType == (int)PlanWorkTypeEnum.WORK_TIME)
                        return Math.Round(pv.DayShift + pv.SwingShift + pv.NightShift, 2);
                }
            }
            // A null list, or one with no WORK_TIME entry, yields 0.
            return 0;
        }

        public string GetDifference(string calcEnt, string approvedEnt, string refusedEnt)
        {
            // The current detail rows are scanned in order. The method returns Value1 of the first
            // row whose AbsenceType equals any of the three codes, or "0" when none matches.
            foreach (AttendanceExtendedDetailsRow attendanceExtendedDetailRow in m_currenAttendanceExtendedDetailsRowList)
            {
                if (attendanceExtendedDetailRow.AbsenceType == calcEnt ||
                    attendanceExtendedDetailRow.AbsenceType == approvedEnt ||
                    attendanceExtendedDetailRow.AbsenceType == refusedEnt)
                    return attendanceExtendedDetailRow.Value1.ToString();
            }
            return "0";
        }

        public string GetDifferenceEntitlement(string calcEnt, string approvedEnt, string refusedEnt)
        {
            // Uses the same match as GetDifference but returns the matched AbsenceType itself. It
            // returns " " when nothing matches or the list is null.
            if (m_currenAttendanceExtendedDetailsRowList != null)
            {
                foreach (AttendanceExtendedDetailsRow attendanceExtendedDetailRow in m_currenAttendanceExtendedDetailsRowList)
                {
                    if (attendanceExtendedDetailRow.AbsenceType == calcEnt ||
                        attendanceExtendedDetailRow.AbsenceType == approvedEnt ||
                        attendanceExtendedDetailRow.AbsenceType == refusedEnt)
                        return attendanceExtendedDetailRow.AbsenceType;
                }
            }
            return " ";
        }

        public bool CheckAttendanceAbsenceDiff()
        {
            bool diff = false;
            if (m_hwAttendance != null)
            {
                // A payroll absence record takes priority. In that case the attendance differs
                // only when its AbsenceType is not that record's HiOka, and the holiday is not
                // looked at.
                if (m_opusBerHianyzas != null)
                {
                    if (m_hwAttendance.AbsenceType != m_opusBerHianyzas.HiOka)
                        diff = true;
                }
                else if (m_hwHoliday != null)
                {
                    // HolidayStatus is stored as text, so the enum values are compared as their
                    // integer strings. Only a holiday in status Jovahagyott or LezarasraVar is
                    // compared with m_holidayEntitlement; other statuses never count as a
                    // difference.
                    if (m_hwHoliday.HolidayStatus == ((int)SzabadsagAllapotok.Jovahagyott).ToString() ||
                        m_hwHoliday.HolidayStatus == ((int)SzabadsagAllapotok.LezarasraVar).ToString())
                    {
                        if (m_hwAttendance.AbsenceType != m_holidayEntitlement)
                            diff = true;
                    }
                }
            }
            return diff;
        }

        private IDictionary<string, IList<AttendanceExtendedDetailsRow>> GeDetailsRowByPartition()
        {
            // Groups the current detail rows by Partition, keeping list order within each group
            // and skipping rows marked IsDelete. A null list gives an empty dictionary.
            IDictionary<string, IList<AttendanceExtendedDetailsRow>> ret = new Dictionary<string, IList<AttendanceExtendedDetailsRow>>();
            if (m_currenAttendanceExtendedDetailsRowList != null)
            {
                foreach (AttendanceExtendedDetailsRow attendanceExtendedDetailsRow in m_currenAttendanceExtendedDetailsRowList)
                {
                    if (!attendanceExtendedDetailsRow.IsDelete)
                    {
                        if (!ret.ContainsKey(attendanceExtendedDetailsRow.Partition))
                        {
                            ret.Add(attendanceExtendedDetailsRow.Partition, new List<AttendanceExtendedDetailsRow>());
                        }
                        ret[attendanceExtendedDetailsRow.Partition].Add(attendanceExtendedDetailsRow);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// OPUS_ELOFELD_EXT rekordok törlése
        /// </summary>
        private void DeleteElofeldExt()
        {
            // Pending session changes are written out before the transaction for these deletions
            // begins.
            m_session.Flush();
            ITransaction trans = m_session.BeginTransaction();
            try
            {
                if (m_OpusElofeldExt != null && m_OpusElofeldExt.Count > 0)
                {
                    // All records are taken to share the first record's AttendanceId. If the
                    // database has rows for it, the method first deletes each record's
                    // OpusElofeldElfogad row (Id equal to its EfxAzon), then deletes every
                    // OpusElofeldExt row of that attendance.
                    if (GetElofeldExist(m_session, m_OpusElofeldExt[0].AttendanceId))
                    {
                        foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in m_OpusElofeldExt)
                        {
                            RemoveElofeldElfogad(opusElofeldExt.EfxAzon);
                        }
                        m_session.Delete("from OpusElofeldExt e where e.AttendanceId = " + m_OpusElofeldExt[0].AttendanceId.ToString());
                    }
                }
                trans.Commit();
                    
            }
            catch
            {
                // A failure rolls back both kinds of delete and rethrows, and the in-memory list
                // is left as it was.
                trans.Rollback();
                throw;
            }
            // Reached only after a successful commit. The list is replaced by an empty one even
            // when nothing was deleted.
            m_OpusElofeldExt = new List<VTPortal.DAL.Entities.OpusElofeldExt>();
        }

        /// <summary>
        /// OPUS_ELOFELD_EXT rekord törlése
        /// </summary>
        /// <param name="efxAzon">Rekord azonosító</param>
        private void DeleteElofeldExt(int efxAzon)
        {
            // Deletes one record's acceptance row and then the record itself in a single
            // transaction, rolled back and rethrown on failure. Unlike the list overload, it does
            // not flush first. HandleCorrection calls it once per record it drops.
            ITransaction trans = m_session.BeginTransaction();
            try
            {
                RemoveElofeldElfogad(efxAzon);
                m_session.Delete("from OpusElofeldExt e where e.EfxAzon = " + efxAzon.ToString());
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Létezik-e rekord az OPUS_ELOFELD_EXT táblábab
        /// </summary>
        /// <param name="session"></param>
        /// <param name="attendanceId"></param>
        /// <returns>Igaz / Hamis</returns>
        public static bool GetElofeldExist(ISession session, int attendanceId)
        {
            // At most one row with the given AttendanceId is fetched, so the query only tests
            // existence and loads nothing more.
            ICriteria criteria = session.CreateCriteria(typeof(VTPortal.DAL.Entities.OpusElofeldExt));
            criteria.SetMaxResults(1);
            criteria.Add(Restrictions.Eq("AttendanceId", attendanceId)); 
            System.Collections.IList result = criteria.List();
            if (result != null && result.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Deletes the OpusElofeldElfogad row whose Id equals the given EfxAzon. It opens no
        /// transaction of its own, so both DeleteElofeldExt overloads call it inside theirs;
        /// exceptions pass through unchanged.
        /// </summary>
        public virtual void RemoveElofeldElfogad(int efxAzon)
        {
            try
            {
                m_session.Delete("from OpusElofeldElfogad e where e.Id = " + efxAzon.ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Javítás készítése ELOFELD_EXT rekordok alapján
        /// </summary>
        /// <returns>Igaz / Hamis</returns>
        private bool HandleBeforeCorrection()
        {
            // Flags records that HandleCorrection will negate. The method returns true when at
            // least one record was flagged, and false when none was or when any exception occurs.
            // Non-preview records are never flagged.
            bool modifyDone = false;
            try
            {
                foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in  m_OpusElofeldExt)
                {
                    if (!opusElofeldExt.IsNotPreviewCorrectionRecord)
                    {
                        // Because && binds tighter than ||, Atveve "I" with Korrekcio "N" forms
                        // one condition. A record that is already a negative or a positive
                        // correction qualifies on its type alone.
                        if (opusElofeldExt.Atveve == "I" && opusElofeldExt.Korrekcio == "N" ||
                            opusElofeldExt.KorrTipus == (int)OpusElofeldExtTipus.NEGATIV_JAVITAS ||
                            opusElofeldExt.KorrTipus == (int)OpusElofeldExtTipus.POZITIV_JAVITAS)
                        {
                            opusElofeldExt.CreateCorrection = true;
                            modifyDone = true;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return modifyDone;
        }

        /// <summary>
        /// Megvizsgálja, hogy változott-e az ELOFELD_EXT hiába bejegyzések halmaza
        /// </summary>
        /// <returns>Igaz / Hamis</returns>
        private bool CheckCorrection()
        {
            // Because && binds tighter than ||, the method reports no change whenever either list
            // exists and is empty.
            if (m_OpusElofeldExt != null && m_OpusElofeldExt.Count == 0 
                || m_OpusElofeldExtModified != null && m_OpusElofeldExtModified.Count == 0)
                return false;
  
            // Each list is reduced to one string by concatenating CorrectionCheckSum values in
            // list order. The originals skip non-preview records, while every modified record is
            // included. Any difference in content, or a reordering of differing values, counts as
            // a change.
            string modifyCheckSum = "";
            string originalCheckSum = "";
            foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in m_OpusElofeldExt)
            {
                if (!opusElofeldExt.IsNotPreviewCorrectionRecord)
                    originalCheckSum += opusElofeldExt.CorrectionCheckSum;
            }
            foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExtModified in m_OpusElofeldExtModified)
            {
               modifyCheckSum += opusElofeldExtModified.CorrectionCheckSum;
            }

            if (modifyCheckSum != originalCheckSum)
                return true;
            return false;
        }

        /// <summary>
        /// Javítás kezelése
        /// </summary>
        /// <returns></returns>
        private bool HandleCorrection()
        {
            try
            {
                string targyho;
                // The target month is built as the year followed by the month padded to two
                // digits, so month 3 becomes "03". The resulting string is passed to every record
                // created below.
                targyho = Convert.ToString(m_dtOpusTargyhoFirstDay.Year) + m_dtOpusTargyhoFirstDay.Month.ToString().PadLeft(2, '0');
                if (CheckCorrection())
                {
                    IList<VTPortal.DAL.Entities.OpusElofeldExt> new1List = new List<VTPortal.DAL.Entities.OpusElofeldExt>();
                    IList<VTPortal.DAL.Entities.OpusElofeldExt> new2List = new List<VTPortal.DAL.Entities.OpusElofeldExt>();

                    #region a javításnál nem változtatott ulisták

                    // Each original flagged by HandleBeforeCorrection gets a copy whose hour
                    // fields are multiplied by -1, marked as NEGATIV_JAVITAS. The copy is tied to
                    // this attendance and its BerAzon.
                    foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in m_OpusElofeldExt)
                    {
                        if (opusElofeldExt.CreateCorrection)
                        {
                            VTPortal.DAL.Entities.OpusElofeldExt elofeldExt1 = CreateOpusElofeldExt(opusElofeldExt, 0, targyho, -1.0, "I",
                                                                 (int)OpusElofeldExtTipus.NEGATIV_JAVITAS, new VTPortal.DAL.Entities.OpusElofeldElfogad());
                            elofeldExt1.AttendanceId = m_hwAttendance.AttendanceId;
                            elofeldExt1.BerAzon = m_hwAttendance.OpusJogviszonyber.BerAzon;
                            new1List.Add(elofeldExt1);
                        }
                    }
                    #endregion

                    #region a javításnál változtatott ulisták

                    // The i-th modified record takes the EfxAzon of the i-th original preview
                    // record, counting only preview originals. The two lists are therefore matched
                    // purely by position. If there are fewer originals, the modified record keeps
                    // its own EfxAzon.
                    int i = 0;
                    foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in m_OpusElofeldExtModified)
                    {
                        int j = 0;
                        foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExtOriginal in m_OpusElofeldExt)
                        {
                            if (!opusElofeldExtOriginal.IsNotPreviewCorrectionRecord)
                            {
                                if (j == i)
                                {
                                    opusElofeldExt.EfxAzon = opusElofeldExtOriginal.EfxAzon; // EFX_AZON beállítása a módosított OPUS_ELOFELD_EXT-be
                                    break;
                                }
                                j++;
                            }
                        }
                        i++;
                        // Every modified record yields a POZITIV_JAVITAS copy with multiplier 1.0,
                        // tied to this attendance and its BerAzon.
                        VTPortal.DAL.Entities.OpusElofeldExt elofeldExt2 = CreateOpusElofeldExt(opusElofeldExt, 0, targyho, 1.0, "I",
                                                     (int)OpusElofeldExtTipus.POZITIV_JAVITAS, new VTPortal.DAL.Entities.OpusElofeldElfogad());
                        elofeldExt2.AttendanceId = m_hwAttendance.AttendanceId;
                        elofeldExt2.BerAzon = m_hwAttendance.OpusJogviszonyber.BerAzon;
                        new2List.Add(elofeldExt2);
                    }
                    #endregion

                    // When there are no records to create, nothing is added and the method reports
                    // false.
                    if (new2List.Count == 0 && new1List.Count == 0)
                        return false;

                    // Earlier positive corrections that were not yet taken over (Atveve "N") can
                    // be reused. A null result means there are none.
                    IList<VTPortal.DAL.Entities.OpusElofeldExt> notSentModifiedListList = GetNotTransmittedModifiedElofeldExtList();

                    #region Nincs korábbi ell. törlés


                    // With nothing to reuse, the negative records are appended first, then the
                    // positive ones, each numbered as current count plus one. With three existing
                    // records, the new ones get Sorszam 4, 5, 6 and so on.
                    if (notSentModifiedListList == null)
                    {
                        foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in new1List)
                        {
                            opusElofeldExt.Sorszam = m_OpusElofeldExt.Count + 1;
                            m_OpusElofeldExt.Add(opusElofeldExt);
                        }
                        foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in new2List)
                        {
                            opusElofeldExt.Sorszam = m_OpusElofeldExt.Count + 1;
                            m_OpusElofeldExt.Add(opusElofeldExt);
                        }
                    }
                    #endregion

                    #region Ha volt korábbi ell. törlés
                    if (notSentModifiedListList != null)
                    {
                        i = 0;
                        // The i-th new positive record is copied onto the list entry holding the
                        // i-th untransmitted record's EfxAzon, which keeps that entry's EfxAzon.
                        // The untransmitted record is then marked with JsAzon 9999 as reused. New
                        // records beyond the number of untransmitted ones are appended with the
                        // next Sorszam.
                        foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in new2List)
                        {
                            if (notSentModifiedListList.Count > i)
                            {
                                foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExtCopy in m_OpusElofeldExt)
                                {
                                    if (opusElofeldExtCopy.EfxAzon == notSentModifiedListList[i].EfxAzon)
                                    {
                                        opusElofeldExtCopy.Copy(opusElofeldExt);  // EFX_AZON nem változik
                                        notSentModifiedListList[i].JsAzon = 9999; // nem kell törölni az OPUS_ELOFELD_EXT-ből
                                        break;
                                    }
                                }
                            }
                            else // ha az EFX_AZON mezőt nem lehet átvenni az ell. törlésből, akkor új OPUS_ELOFELD_EXT-et veszel fel
                            {
                                opusElofeldExt.Sorszam = m_OpusElofeldExt.Count + 1;
                                m_OpusElofeldExt.Add(opusElofeldExt);
                            }
                            i++;
                        }

                        // Ell. törlés tételei közül amik még lemaradtak, ki kell törölni az OPUS_ELOFELD_EXT-ből
                        for (i = m_OpusElofeldExt.Count - 1; i >= 0; i--)
                        {
                            // The loop walks backwards so that RemoveAt does not shift indexes
                            // still to be visited. Every untransmitted record not marked 9999 is
                            // removed from memory and deleted from the database, each in its own
                            // transaction.
                            foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in notSentModifiedListList)
                            {
                                if (m_OpusElofeldExt[i].EfxAzon == opusElofeldExt.EfxAzon && opusElofeldExt.JsAzon != 9999)
                                {
                                    m_OpusElofeldExt.RemoveAt(i);
                                    DeleteElofeldExt(opusElofeldExt.EfxAzon);
                                    break;
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch
            {
                // Any exception, including a failed delete, makes the method report false.
                // Deletions committed earlier in the loop stay committed.
                return false;
            }
            // True is also returned when CheckCorrection found no change and nothing was created.
            return true;
        }

        /// <summary>
        /// Ell. törlés listát készít
        /// </summary>
        /// <returns></returns>
        private IList<VTPortal.DAL.Entities.OpusElofeldExt> GetNotTransmittedModifiedElofeldExtList()
        {
            // Collects POZITIV_JAVITAS records with Atveve "N" in list order. An empty result is
            // turned into null, which HandleCorrection uses to choose the append-only path.
            IList<VTPortal.DAL.Entities.OpusElofeldExt> ret = new List<VTPortal.DAL.Entities.OpusElofeldExt>();
            foreach (VTPortal.DAL.Entities.OpusElofeldExt opusElofeldExt in m_OpusElofeldExt)
            {
                if (opusElofeldExt.KorrTipus == (int)OpusElofeldExtTipus.POZITIV_JAVITAS && opusElofeldExt.Atveve == "N")
                {
                    ret.Add(opusElofeldExt);
                }
            }
            if (ret.Count > 0)
                return ret;
            return null;
        }

        /// <summary>
        /// OPUS_ELOFELD_EXT készítése
        /// </summary>
        /// <param name="elofeldExt"></param>
        /// <param name="sorszam"></param>
        /// <param name="targyho"></param>
        /// <param name="multiple"></param>
        /// <param name="korrekcio"></param>
        /// <param name="korr_tipus"></param>
        /// <param name="opusElofeldElfogad"></param>
        private VTPortal.DAL.Entities.OpusElofeldExt CreateOpusElofeldExt(VTPortal.DAL.Entities.OpusElofeldExt elofeldExt,
            int sorszam, string targyho, double multiple, string korrekcio, int korr_tipus,
            VTPortal.DAL.Entities.OpusElofeldElfogad opusElofeldElfogad)
        {
            // The new record copies the source's codes, shift times and JC fields unchanged. Every
            // hour value (A1–A3, T1–T3, M1–M4 and HiOra) is multiplied by multiple, so with -1.0
            // an A1 of 8 becomes -8. The source's EfxAzon and the given target month are passed
            // into the record, along with a stamp from Helper.DateToString(DateTime.Now).
            VTPortal.DAL.Entities.OpusElofeldExt newOpusElofeldExt =
                new VTPortal.DAL.Entities.OpusElofeldExt(0, elofeldExt.AzonK, elofeldExt.Nap, sorszam, elofeldExt.Jelleg,
                                elofeldExt.JellegOrig, elofeldExt.JellegEredet,
                                elofeldExt.MuszakKezd, elofeldExt.MuszakVege,
                                targyho,
                                elofeldExt.EgysegKod, elofeldExt.Munkaszam, elofeldExt.UtkKod, elofeldExt.UzemKod, elofeldExt.HiOka,
                                elofeldExt.A1 * multiple, elofeldExt.A2 * multiple, elofeldExt.A3 * multiple,
                                elofeldExt.T1 * multiple, elofeldExt.T2 * multiple, elofeldExt.T3 * multiple,
                                elofeldExt.T1_JC, elofeldExt.T2_JC, elofeldExt.T3_JC,
                                elofeldExt.M1 * multiple, elofeldExt.M2 * multiple, elofeldExt.M3 * multiple, elofeldExt.M4 * multiple,
                                elofeldExt.M1_JC, elofeldExt.M2_JC, elofeldExt.M3_JC, elofeldExt.M4_JC,
                                elofeldExt.MkRend, elofeldExt.TkodSorszam, elofeldExt.TkodSorszamOrig,
                                "N", korrekcio, korr_tipus, elofeldExt.EfxAzon, targyho,
                                "0", 0, "9999",
                                Helper.DateToString(DateTime.Now),
                                elofeldExt.TorHo, elofeldExt.JsAzonTor, elofeldExt.MgTor, elofeldExt.TorDat, elofeldExt.HiOra * multiple,
                                elofeldExt.Munkaszunet, opusElofeldElfogad);
            return newOpusElofeldExt;
        }
        
    }
}
