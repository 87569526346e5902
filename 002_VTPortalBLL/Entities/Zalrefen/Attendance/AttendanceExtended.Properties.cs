/*
 * Exposes one attendance row's values for display and editing. It draws on the m_hwAttendance
 * record, plan values, pre-processing entries (m_OpusElofeldExt), detail rows and entry movements.
 * Many getters compute their result once, set a paired m_is…Cached flag, and from then on return
 * the stored value. Setters mostly write straight through to fields of m_hwAttendance, and time
 * setters format the value as a string. Most members check m_isSummaryAttendance and
 * m_isAssignmentExist first: summary rows or rows without an assignment get "", " ", 0, -1 or a
 * Summary field. IsApprovableExtended combines user-group rights, PortalManager.SetReadOnly and
 * IsApprovablePar.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.BLL.Management;

using VTPortal.BLL.Entities.Parameters;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public partial class AttendanceExtended
    {
        #region Properties

        /// <summary>
        /// Non-summary rows with an assignment get one line per plan value whose WorkType is
        /// WORK_TIME or SHARED and whose Status is "1", each line being FinishWorkDisplay plus
        /// "\n". For example, two such plan values give "a\nb\n". With no plan values, the
        /// m_tavozasTerv time is shown only when m_hianyzas equals Helper.HiOkaMin1 and the day is
        /// NapJellege.MU. Otherwise a single space is shown. Rows that fail the first check get " "
        /// and do not touch the cache.
        /// </summary>
        public string TavozasTervDisplay
        {
            get
            {
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    if (!m_isTavozasTervDisplayCached)
                    {
                        // The flag is set before any work, so whatever text ends up in
                        // m_tavozasTervDisplayCache is what every later call returns.
                        m_isTavozasTervDisplayCached = true;

                        if (m_planValueList != null && m_planValueList.Count > 0)
                        {
                            m_tavozasTervDisplayCache = "";

                            try
                            {
                                foreach (PlanValue planValue in m_planValueList)
                                {
                                    if(planValue.WorkType == (int)PlanWorkTypeEnum.WORK_TIME || planValue.WorkType == (int)PlanWorkTypeEnum.SHARED)
                                        if (planValue.Status == "1")
                                            m_tavozasTervDisplayCache = m_tavozasTervDisplayCache + planValue.FinishWorkDisplay + "\n";
                                }
                            }
                            catch (Exception)
                            {
                                // If a plan value throws, the lines gathered before it are
                                // returned. Because the flag is already set, that partial text is
                                // also what later calls get.
                                return m_tavozasTervDisplayCache;
                            }

                            return m_tavozasTervDisplayCache;
                        }
                        else
                        {
                            if (m_hianyzas == Helper.HiOkaMin1)
                                if (m_tavozasTerv != null && m_napJellege == NapJellege.MU)
                                {
                                    m_tavozasTervDisplayCache = Helper.TimeToStringDisplay(m_tavozasTerv.Value);

                                    return m_tavozasTervDisplayCache;
                                }

                            // A single space is stored, not an empty string, matching the blank
                            // value that HianyzasDisplay, Hianyzas and the time setters in this
                            // class use.
                            m_tavozasTervDisplayCache = " ";

                            return m_tavozasTervDisplayCache;
                        }
                    }
                    else
                        return m_tavozasTervDisplayCache;
                }
                else
                    return " ";
            }
        }    

        /// <summary>
        /// Works for every row kind, summary rows included. The first choice is the record's own
        /// AbsenceType, when Transmitted is 3 or 4 and the type is neither blank nor
        /// Helper.HiOkaMin1. The second choice is the HiOka of the first pre-processing entry that
        /// is a preview correction record (IsNotPreviewCorrectionRecord false) with a HiOka that is
        /// non-blank and not HiOkaMin1. Failing both, the value is " ". The chosen value is cached.
        /// </summary>
        public string HianyzasDisplay
        {
            get
            {
                if (!m_isHianyzasDisplayCached)
                {
                    m_isHianyzasDisplayCached = true;

                    if (m_hwAttendance != null)
                    {
                        // AbsenceType is trimmed only for the blank test. The comparison with
                        // Helper.HiOkaMin1 uses the value as stored, while the loop below compares
                        // the trimmed HiOka.
                        if ((m_hwAttendance.Transmitted == 4 || m_hwAttendance.Transmitted == 3) && m_hwAttendance.AbsenceType.Trim() != "" && m_hwAttendance.AbsenceType != Helper.HiOkaMin1)
                        {
                            m_hianyzasDisplayCache = m_hwAttendance.AbsenceType;

                            return m_hianyzasDisplayCache;
                        }
                    }

                    if (m_OpusElofeldExt != null && m_OpusElofeldExt.Count > 0)
                    {
                        foreach (OpusElofeldExt elo in m_OpusElofeldExt)
                        {
                            // The entries are scanned in list order and the first match wins. The
                            // HiOka is returned untrimmed even though the tests trimmed it.
                            if (!elo.IsNotPreviewCorrectionRecord && elo.HiOka != null && elo.HiOka.Trim() != "" && elo.HiOka.Trim() != Helper.HiOkaMin1)
                            {
                                m_hianyzasDisplayCache = elo.HiOka;
                                
                                return m_hianyzasDisplayCache;
                            }
                        }
                    }

                    m_hianyzasDisplayCache = " ";

                    return m_hianyzasDisplayCache;
                }
                else
                    return m_hianyzasDisplayCache;
            }
        }

        /// <summary>
        /// Lists, for each detail row that is not marked deleted and whose Type is not 1, its
        /// AbsenceType, a dash, and the numeric sum of Value1, Value2 and Value3, followed by a
        /// space. Example: a row with AbsenceType "X" and values 1, 2 and 0 gives "X-3 ". Summary
        /// and assignment rows get "" and do not touch the cache.
        /// </summary>
        public string EgyebJarandosagJogcim
        {
            get
            {
                if (!m_isSummaryAttendance && !m_isAssignment)
                {
                    if (!m_isEgyebJarandosagJogcimCached)
                    {
                        m_isEgyebJarandosagJogcimCached = true;
                        
                        // The string is reset before the loop, so a null detail list yields a
                        // cached "".
                        m_egyebJarandosagJogcimCache = "";
                        if (m_currenAttendanceExtendedDetailsRowList != null)
                        {
                            foreach (AttendanceExtendedDetailsRow row in m_currenAttendanceExtendedDetailsRowList)
                            {
                                if (!row.IsDelete && row.Type != 1)
                                    m_egyebJarandosagJogcimCache += row.AbsenceType + "-" + (row.Value1 + row.Value2 + row.Value3) + " ";
                            }
                        }

                        return m_egyebJarandosagJogcimCache;
                    }
                    else
                        return m_egyebJarandosagJogcimCache;
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// For non-summary rows with an assignment, adds the StartWork–FinishWork span of every
        /// plan value, converted for m_timeDisplay. Separately it totals the three break fields,
        /// then subtracts breaks/60 (division binds first) and rounds to two places. Example: spans
        /// totalling 8.5 and breaks of 30 give Math.Round(8.5 - 0.5, 2) = 8. Summary rows and rows
        /// without an assignment return TervezettOraSummary instead.
        /// </summary>
        public double TervezettOra
        {
            get
            {
                double hours = 0;
                double breaks = 0;

                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    if (!m_isTervezettOraCached)
                    {
                        m_isTervezettOraCached = true;

                        if (m_planValueList != null && m_planValueList.Count > 0)
                        {
                            try
                            {
                                foreach (PlanValue planValue in m_planValueList)
                                {
                                    // StringToTimeNull(...).Value throws when either time comes
                                    // back null. The catch below then turns the whole result into
                                    // 0, not a partial sum.
                                    hours += Helper.ConvertHourByTimeDisplayEnum(Helper.GetDiffHours(Helper.StringToTimeNull(planValue.StartWork).Value, Helper.StringToTimeNull(planValue.FinishWork).Value), m_timeDisplay);
                                    breaks += planValue.BreakDayShift + planValue.BreakSwingShift + planValue.BreakNightShift;
                                }

                                // With planned hours of 7.25 and breaks of 15 and 30 minutes, the
                                // result is Math.Round(7.25 - 0.75, 2) = 6.5.
                                m_tervezettOraCache = Math.Round(hours - breaks / 60.0, 2);
                                return m_tervezettOraCache;
                            }
                            catch (Exception)
                            {
                                m_tervezettOraCache = 0;
                                return m_tervezettOraCache;
                            }
                        }
                        else
                        {
                            // An empty or null plan list returns 0 directly. The flag is set on
                            // this path but m_tervezettOraCache is not written.
                            return 0;
                        }
                    }
                    else
                        return m_tervezettOraCache;
                }
                else
                {
                    return TervezettOraSummary;
                }
            }
        }

        /// <summary>
        /// True when any pre-processing entry has a non-blank MuszakKezd, checked only for rows
        /// that are not assignment rows. The answer is cached. IsApprovableExtended passes it to
        /// IsApprovablePar.
        /// </summary>
        public bool ErkezesExist
        {
            get
            {
                try
                {
                    if (!m_isErkezesExistCached)
                    {
                        // Writing false and setting the flag before the scan means an exception
                        // inside the loop leaves the cache at false, the same value the catch
                        // returns.
                        m_erkezesExistCache = false;
                        m_isErkezesExistCached = true;
                        if (!m_isAssignment && m_OpusElofeldExt != null && m_OpusElofeldExt.Count > 0)
                        {
                            foreach (OpusElofeldExt elo in m_OpusElofeldExt)
                            {
                                if (elo.MuszakKezd.Trim() != "")
                                {
                                    m_erkezesExistCache = true;
                                    return m_erkezesExistCache;
                                }
                            }
                        }

                        return m_erkezesExistCache;
                    }
                    else
                        return m_erkezesExistCache;
                }
                catch (Exception)
                {
                    return false;
                }
 
            }
        }

        /// <summary>
        /// Same pattern as ErkezesExist, but it looks for a non-blank MuszakVege. It also starts
        /// from a cached false, so an exception in the loop and the catch agree on false.
        /// </summary>
        public bool TavozasExist
        {
            get
            {
                try
                {
                    if (!m_isTavozasExistCached)
                    {
                        m_tavozasExistCache = false;
                        m_isTavozasExistCached = true;
                        if (!m_isAssignment && m_OpusElofeldExt != null && m_OpusElofeldExt.Count > 0)
                        {
                            foreach (OpusElofeldExt elo in m_OpusElofeldExt)
                            {
                                if (elo.MuszakVege.Trim() != "")
                                {
                                    m_tavozasExistCache = true;
                                    return m_tavozasExistCache;
                                }
                            }
                        }

                        return m_tavozasExistCache;
                    }
                    else
                        return m_tavozasExistCache;
                }
                catch (Exception)
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// Summary rows return m_OvertimeSummary and assignment rows return 0. Other rows sum
        /// Value1..Value3 of the non-deleted detail rows whose Type is 4 and cache that sum. The
        /// setter writes only m_hwAttendance.OvertimeHours, so the getter, which reads the detail
        /// rows or the cache, does not return the value just set.
        /// </summary>
        public double Overtime
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (!m_isAssignment)
                    {
                        if (!m_isOvertimeCached)
                        {
                            m_isOvertimeCached = true;
                            m_overtimeCache = 0;

                            if (m_currenAttendanceExtendedDetailsRowList != null)
                            {
                                foreach (AttendanceExtendedDetailsRow row in m_currenAttendanceExtendedDetailsRowList)
                                {
                                    // A Type 4 row is counted here and is also listed by
                                    // EgyebJarandosagJogcim, which takes every Type except 1.
                                    if (!row.IsDelete && row.Type == 4)
                                        m_overtimeCache += row.Value1 + row.Value2 + row.Value3;
                                }
                            }

                            return m_overtimeCache;
                        }
                        else
                            return m_overtimeCache;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return m_OvertimeSummary;
                }
            }
            set
            {
                m_hwAttendance.OvertimeHours = value;
            }
        }

        /// <summary>
        /// Does not depend on the summary or assignment flags. The cached result is null, not " ",
        /// when there is no movement data, so callers must handle null.
        /// </summary>
        public string ErkezesBeleptetoDisplay
        {
            get
            {
                // teljes hálózati elemzés esetén a beléptetési adatokat a HwEntryMovementDetailsList hordozza
                if (!m_isErkezesBeleptetoDisplayCached)
                {
                    m_isErkezesBeleptetoDisplayCached = true;

                    // In these two analysis modes the time comes from m_entryMovementDetailsList.
                    // Every other mode uses the single m_hwEntryMovement record.
                    if (m_attendanceDetailsType == AttendanceDetailsTypeEnum.FullNetworkAnalysis || m_attendanceDetailsType == AttendanceDetailsTypeEnum.ExternalAnalysis)
                    {
                        if (m_entryMovementDetailsList != null && m_entryMovementDetailsList.Count > 0)
                        {
                            // Sorting by CheckDate and taking the first gives the earliest
                            // movement. For check times 07:55, 12:00 and 16:05 this shows 07:55,
                            // and TavozasBeleptetoDisplay shows 16:05.
                            var linqEntryMovement = m_entryMovementDetailsList.OrderBy(m => m.CheckDate).First();

                            m_erkezesBeleptetoDisplayCache = Helper.TimeToStringDisplay(linqEntryMovement.CheckDate);

                            return m_erkezesBeleptetoDisplayCache;
                        }
                        else
                        {
                            m_erkezesBeleptetoDisplayCache = null;
                            return m_erkezesBeleptetoDisplayCache;
                        }
                    }
                    else
                    {
                        // felkészített napi elemzés esetén
                        if (m_hwEntryMovement != null)
                        {
                            // MoveIn is a time string, parsed by Helper.StringToTime and then
                            // formatted again for display.
                            m_erkezesBeleptetoDisplayCache = Helper.TimeToStringDisplay(Helper.StringToTime(m_hwEntryMovement.MoveIn));
                            return m_erkezesBeleptetoDisplayCache;
                        }
                        else
                        {
                            m_erkezesBeleptetoDisplayCache = null;
                            return m_erkezesBeleptetoDisplayCache;
                        }
                    }
                }
                else
                    return m_erkezesBeleptetoDisplayCache;
            }
        }

        /// <summary>
        /// Mirrors ErkezesBeleptetoDisplay but takes the latest CheckDate, or MoveOut in the other
        /// modes. With only one movement both properties show the same time.
        /// </summary>
        public string TavozasBeleptetoDisplay
        {
            get
            {
                if (!m_isTavozasBeleptetoDisplayCached)
                {
                    m_isTavozasBeleptetoDisplayCached = true;

                    // teljes hálózati elemzés esetén a beléptetési adatokat a HwEntryMovementDetailsList hordozza
                    if (m_attendanceDetailsType == AttendanceDetailsTypeEnum.FullNetworkAnalysis || m_attendanceDetailsType == AttendanceDetailsTypeEnum.ExternalAnalysis)
                    {
                        if (m_entryMovementDetailsList != null && m_entryMovementDetailsList.Count > 0)
                        {
                            var linqEntryMovement = m_entryMovementDetailsList.OrderBy(m => m.CheckDate).Last();

                            m_tavozasBeleptetoDisplayCache = Helper.TimeToStringDisplay(linqEntryMovement.CheckDate);

                            return m_tavozasBeleptetoDisplayCache;
                        }
                        else
                        {
                            m_tavozasBeleptetoDisplayCache = null;
                            return m_tavozasBeleptetoDisplayCache;
                        }
                    }
                    else
                    {
                        // felkészített napi elemzés esetén
                        if (m_hwEntryMovement != null)
                        {
                            m_tavozasBeleptetoDisplayCache = Helper.TimeToStringDisplay(Helper.StringToTime(m_hwEntryMovement.MoveOut));
                            return m_tavozasBeleptetoDisplayCache;
                        }
                        else
                        {
                            m_tavozasBeleptetoDisplayCache = null;
                            return m_tavozasBeleptetoDisplayCache;
                        }
                    }
                }
                else
                    return m_tavozasBeleptetoDisplayCache;
            }
        }

        /// <summary>
        /// Only non-summary rows with an assignment can be approvable. The checks run in a fixed
        /// order. First, a user group with CorrectionAttendance 1 may approve when the last
        /// pre-processing entry is taken over or corrected and the day falls within or after the
        /// parameter year; this wins before the read-only check. Next, SetReadOnly forces false.
        /// Finally, ApprovalOwn or Approval applies depending on whose record it is, and
        /// IsApprovablePar decides. The first result is cached and returned even to later callers
        /// passing a different user or param.
        /// </summary>
        public bool IsApprovableExtended(User loggedUser, Parameter param)
        {
            if (!m_isSummaryAttendance && m_isAssignmentExist)
            {
                if (!m_isApprovableExtendedCached)
                {
                    m_isApprovableExtendedCached = true;

                    // The logged-in user's group is resolved through the history setting in param.
                    // Its CorrectionAttendance, ApprovalOwn and Approval flags drive every branch
                    // below.
                    UserGroup loggedUserGroup = loggedUser.GetUsergroup(param.IsUserGroupHistory());
                    // If GetTargyEvOpus returns Y, only days on or after 1 January of Y pass the
                    // correction-mode test.
                    int year = param.GetTargyEvOpus();

                    // javítási módban és (átvéve vagy korrekció ELŐFELDOLGOZOTT) esetén jóváhagyható
                    if (loggedUserGroup.CorrectionAttendance == 1 && ((AtveveElofeld || KorrekcioElofeld) && Datum >= new DateTime(year, 1, 1)))
                    {
                        m_approvableExtendedCache = true;
                        return m_approvableExtendedCache;
                    }

                    // This runs after the correction branch, so correction mode can approve a row
                    // that SetReadOnly would otherwise lock.
                    if (PortalManager.SetReadOnly(User, loggedUser, param))
                    {
                        m_approvableExtendedCache = false;
                        return m_approvableExtendedCache;
                    }

                    // The row is treated as the user's own when the row owner's UserId equals the
                    // logged-in UserId.
                    if (this.User.UserId == loggedUser.UserId)
                    {
                        //Own
                        if (loggedUserGroup.ApprovalOwn == 1 && !AtveveElofeld && !KorrekcioElofeld)
                        {
                            // The call evaluates ErkezesExist and TavozasExist, which fills their
                            // caches. The record's AbsenceType is passed as stored, untrimmed.
                            m_approvableExtendedCache = IsApprovablePar(Atadva, NapJellege, AbsenceTypeFlag, ErkezesExist, TavozasExist, m_absenceRecordType, m_isApprovedHoliday, m_hwAttendance.AbsenceType, m_incompleteEntryMovementEntitlement);
                            return m_approvableExtendedCache;
                        }
                        else
                        {

                            m_approvableExtendedCache = false;
                            return m_approvableExtendedCache;
                        }
                    }
                    else
                    {
                        //Not own
                        if (loggedUserGroup.Approval == 1 && !AtveveElofeld && !KorrekcioElofeld)
                        {
                            // This is the same decision as the own-record branch, but it is gated
                            // by the group's Approval flag instead of ApprovalOwn.
                            m_approvableExtendedCache = IsApprovablePar(Atadva, NapJellege, AbsenceTypeFlag, ErkezesExist, TavozasExist, m_absenceRecordType, m_isApprovedHoliday, m_hwAttendance.AbsenceType, m_incompleteEntryMovementEntitlement);
                            return m_approvableExtendedCache;
                        }
                        else
                        {
                            m_approvableExtendedCache = false;
                            return m_approvableExtendedCache;
                        }
                    }
                }
                else
                    return m_approvableExtendedCache;
            }
            else
                return false;

        }

        /// <summary>
        /// Builds one line per entry movement, in list order and unsorted. Each line holds the
        /// direction name looked up in the VTPortal resources for m_culture, the DirectionType in
        /// parentheses, the check time, the terminal description and "\n". A null list gives "".
        /// The text is cached.
        /// </summary>
        public string GetEntryMovementDetailsDisplay()
        {
            if (!m_isEntryMovementDetailsDisplayCached)
            {
                m_isEntryMovementDetailsDisplayCached = true;

                m_entryMovementDetailsDisplayCache = "";

                if (m_entryMovementDetailsList != null)
                {
                    foreach (HwEntryMovementDetails mv in m_entryMovementDetailsList)
                    {
                        // ResourceManager.GetString returns null for a missing key, and
                        // concatenating null adds nothing, so an unknown direction leaves only "
                        // (type) time terminal".
                        m_entryMovementDetailsDisplayCache = m_entryMovementDetailsDisplayCache + Resources.VTPortal.ResourceManager.GetString(mv.DirectionEnum.ToString(), m_culture) + " (" + mv.DirectionType + ") " + Helper.TimeToStringDisplay(mv.CheckDate) + " " + mv.HwTerminal.TerminalDescription + "\n";
                    }
                }

                return m_entryMovementDetailsDisplayCache;
            }
            else
                return m_entryMovementDetailsDisplayCache;
        }
        
        public CPDownTimeParameter DownTimeParameter
        {
            get { return _downTimeParameter; }
            set { _downTimeParameter = value; }
        }
        public DAL.Entities.HwAttendance HwAttendance
        {
            get { return m_hwAttendance; }
            set { m_hwAttendance = value; }
        }

        /// <summary>
        /// Not cached: every read calls AssignmentManager again and overwrites m_beosztas. For
        /// summary rows or rows without an assignment, BerAzon passes -1 or -2 as is.
        /// </summary>
        public EntitlementAssignment Beosztas
        {
            get
            {
                return m_beosztas = AssignmentManager.GetActiveAssignmentByEntitlement(Datum, m_session, m_culture, BerAzon);
            }
        }

        public IList<AttendanceExtendedMainRow> CurrenAttendanceExtendedMainRowList
        {
            get
            {
                return m_currenAttendanceExtendedMainRowList;
            }
            set
            {
                m_currenAttendanceExtendedMainRowList = value;
            }
        }

        public IList<AttendanceExtendedDetailsRow> CurrenAttendanceExtendedDetailsRowList
        {
            get
            {
                return m_currenAttendanceExtendedDetailsRowList;
            }
            set
            {
                m_currenAttendanceExtendedDetailsRowList = value;
            }
        }

        /// <summary>
        /// Setting the list does not reset the cached TavozasTervDisplay or TervezettOra values
        /// computed from the earlier list.
        /// </summary>
        public IList<PlanValue> PlanValueList
        {
            get { return m_planValueList; }
            set { m_planValueList = value; }
        }
        
        public User User
        {
            get { return m_user; }
        }

        /// <summary>
        /// Returns -1 for summary rows that have an assignment and -2 for any row without one. Only
        /// non-summary rows with an assignment read m_opusJogviszonyber.BerAzon.
        /// </summary>
        public int BerAzon
        {
            get
            {
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                    return m_opusJogviszonyber.BerAzon;
                else if (m_isAssignmentExist)
                    return -1;
                else
                    return -2;
            }
        }

        public AttendanceDetailsTypeEnum AttendanceDetailsType
        {
            get { return m_attendanceDetailsType; }
        }

        /// <summary>
        /// Reads and writes m_hwAttendance.WorktimeFrame directly. KeretDisplay below returns "" no
        /// matter what this holds.
        /// </summary>
        public string Keret
        {
            get { return m_hwAttendance.WorktimeFrame; }
            set { m_hwAttendance.WorktimeFrame = value; }
        }

        public string KeretDisplay
        {
            get { return ""; }
        }

        public string NameDisplay
        {
            get 
            {
                // The name is filled lazily only while m_nameDisplay is exactly "". A non-empty
                // value from the setter is kept, and a null field stays null because null does not
                // equal "".
                if (m_nameDisplay == "" && !m_isSummaryAttendance && m_isAssignmentExist && m_opusJogviszonyber != null && m_opusJogviszonyber.OpusTorzs!=null)
                    m_nameDisplay = m_opusJogviszonyber.OpusTorzs.Nev;
                
                return m_nameDisplay; 
            }
            set { m_nameDisplay = value; }
        }

        public bool IsAssignmentExist
        {
            get { return m_isAssignmentExist; }
            set { m_isAssignmentExist = value; }
        }

        public string Id
        {
            get
            {
                // Summary rows and rows without an assignment get "" instead of the record's
                // AttendanceId.
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                    return m_hwAttendance.AttendanceId.ToString();
                else
                    return "";
            }
        }
                
        public string Modell
        {
            // Reads and writes m_hwAttendance.WorktimeModell directly. ModellDisplay returns "" no
            // matter what this holds.
            get { return m_hwAttendance.WorktimeModell; }
            set { m_hwAttendance.WorktimeModell = value; }
        }

        public string ModellDisplay
        {
            get { return ""; }
        }
        /// <summary>
        /// The value of the Limit parameter
        /// </summary>
        public int ShiftAllowanceLimit
        {
            get
            {
                return m_shiftAllowanceLimit;
            }
        }
        /// <summary>
        /// List of ShiftAllowanceDetection
        /// </summary>
        public IList<Entities.Zalrefen.ShiftDetection.ShiftAllowanceDetection> ShiftAllowanceDetection
        {
            get
            {
                return m_shiftAllowanceDetection;
            }
        }

        public DateTime Datum
        {
            get { return m_datum; }
        }

        public string DatumDisplay
        {
            get { return m_datumDisplay; }
        }

        public bool DatumReadOnly
        {
            get { return true; }
        }
        
        public string Nap
        {
            get 
            {
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    // A fresh CultureInfo is built from m_culture's name each time. DayNames is
                    // indexed by DayOfWeek (Sunday is 0), and the first three letters are kept; in
                    // English, Wednesday gives "Wed".
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(m_culture.Name);
                    return ci.DateTimeFormat.DayNames[(int)Datum.DayOfWeek].Substring(0, 3);
                        
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// The setter mirrors the enum name into DayType on the record, while the getter reads only
        /// the field.
        /// </summary>
        public NapJellege NapJellege
        {
            get { return m_napJellege; }
            set 
            { 
                m_napJellege = value;
                m_hwAttendance.DayType = value.ToString();
            }
        }

        public bool AbsenceOnWeekendEnabled
        {
            get{ return m_absenceOnWeekendEnabled; }
        }

        public string NapJellegeDisplay
        {
            get
            {
                // Shows the enum name only for non-summary rows with an assignment, otherwise "".
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                    return m_napJellege.ToString();
                else
                    return "";
            }
        }

        public bool NapJellegeReadOnly
        {
            get { return true; }
        }

        public DateTime? Erkezes
        {
            get
            {
                return m_erkezes;
            }
            // A null value writes " " to ArrivingTime. Otherwise the time is stored in the
            // TimeToString6 format. ErkezesTerv, Tavozas and TavozasTerv follow the same pattern
            // for their own record fields.
            set
            {
                m_erkezes = value;
                if (value == null)
                    m_hwAttendance.ArrivingTime = " ";
                else
                    m_hwAttendance.ArrivingTime = Helper.TimeToString6(m_erkezes.Value);
            }
        }

        public bool ErkezesReadOnly
        {
            get { return m_erkezesReadOnly; }
            set { m_erkezesReadOnly = value; }
        }

        public DateTime? ErkezesTerv
        {
            get
            {
                return m_erkezesTerv;
            }
            // Writes ArrivePlanned: " " for null, otherwise the TimeToString6 form.
            set
            {
                m_erkezesTerv = value;
                if (value == null)
                    m_hwAttendance.ArrivePlanned = " ";
                else
                    m_hwAttendance.ArrivePlanned = Helper.TimeToString6(m_erkezesTerv.Value);
            }
        }

        public bool ErkezesTervReadOnly
        {
            get { return m_erkezesTervReadOnly; }
            set { m_erkezesTervReadOnly = value; }
        }

        public DateTime? Tavozas
        {
            get
            {
                return m_tavozas;
            }
            // Writes LeavingTime: " " for null, otherwise the TimeToString6 form.
            set
            {
                m_tavozas = value;
                if (value == null)
                    m_hwAttendance.LeavingTime = " ";
                else
                    m_hwAttendance.LeavingTime = Helper.TimeToString6(m_tavozas.Value);
            }
        }

        public bool TavozasReadOnly
        {
            get { return m_tavozasReadOnly; }
            set { m_tavozasReadOnly = value; }
        }

        public DateTime? TavozasTerv
        {
            get
            {
                return m_tavozasTerv;
            }
            // Writes LeavePlanned: " " for null, otherwise the TimeToString6 form.
            set
            {
                m_tavozasTerv = value;
                if (value == null)
                    m_hwAttendance.LeavePlanned = " ";
                else
                    m_hwAttendance.LeavePlanned = Helper.TimeToString6(m_tavozasTerv.Value);
            }
        }

        public bool TavozasTervReadOnly
        {
            get { return m_tavozastervReadOnly; }
            set { m_tavozastervReadOnly = value; }
        }

        /// <summary>
        /// The getter and setter use different sources. The getter returns the HiOka of the first
        /// qualifying pre-processing entry, by the same rule as the second step of HianyzasDisplay,
        /// and is not cached. The setter stores into m_hianyzas and the record's AbsenceType, so
        /// reading back after a set does not return the set value.
        /// </summary>
        public string Hianyzas
        {
            get
            {
                if (m_OpusElofeldExt != null && m_OpusElofeldExt.Count > 0)
                {
                    foreach (OpusElofeldExt elo in m_OpusElofeldExt)
                    {
                        if (!elo.IsNotPreviewCorrectionRecord && elo.HiOka != null && elo.HiOka.Trim() != "" && elo.HiOka.Trim() != Helper.HiOkaMin1)
                            return elo.HiOka;
                    }
                }
   
                return " ";
            }
            set 
            { 
                m_hianyzas = value;
                m_hwAttendance.AbsenceType = value;
            }
        }

        /// <summary>
        /// Editable (false) only on two paths. First, the outer test must pass. Then the row must
        /// not be a Partial or Full correction, the day must be MU or m_absenceOnWeekendEnabled
        /// must be on, the row must not be Jovahagyva, and any m_hwHoliday must have a status other
        /// than "7" and "1". Every other path is read-only.
        /// </summary>
        public bool HianyzasReadOnly
        {
            get 
            {
                // The outer test passes when m_atadva is not 2, or Korrekcio is 1, or m_hianyzas
                // matches m_opusBerHianyzas. A match means: with no m_opusBerHianyzas, m_hianyzas
                // equals HiOkaMin1; with one, m_hianyzas equals its HiOka and is not HiOkaMin1.
                // Example: m_atadva 2, Korrekcio 0, no m_opusBerHianyzas and any other value fails
                // the test and makes the field read-only.
                if (m_atadva != 2 || Korrekcio == 1 || ((m_opusBerHianyzas == null || m_hianyzas == m_opusBerHianyzas.HiOka) && (m_opusBerHianyzas != null || m_hianyzas == Helper.HiOkaMin1) && (m_hianyzas != Helper.HiOkaMin1 || m_opusBerHianyzas == null)))
                {
                    //If it is a correction record (PARTIAL or FULL)
                    if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.Partial || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.Full)
                        return true;
     
                    if (m_napJellege == NapJellege.MU || m_absenceOnWeekendEnabled)
                    {
                        if (!Jovahagyva)
                        {
                            //if it is not a full day leave request or a partial day leave request that is not approved yet
                            if (m_hwHoliday == null || m_hwHoliday.HolidayStatus != "7")
                            {
                                // The inner test already excludes status "7", so a holiday record
                                // in any status other than "7" or "1" also leaves the field
                                // editable.
                                if ((m_hwHoliday == null || m_hwHoliday.HolidayStatus != "1"))
                                    return false;
                            }
                        }
                    }
                }
                
                return true;
                
            }
        }

        public int MunkaSzunet
        {
            get
            {
                // Only non-summary rows that are not assignment rows and have an assignment show
                // the record's WorktimeBreak. All other rows get m_munkaszunetOraSummary.
                if (!m_isSummaryAttendance && !m_isAssignment && m_isAssignmentExist)
                    return m_hwAttendance.WorktimeBreak;
                else
                    return m_munkaszunetOraSummary;
            }
            set
            {
                // m_modified is set on every assignment, including writing the same value again.
                m_modified = true;
                m_hwAttendance.WorktimeBreak = value;
            }
        }

        public bool MunkaSzunetReadOnly
        {
            get
            {
                // Any day other than MU is read-only. On MU days the field is editable only when
                // the user group's WorkTimeBreak is 0.
                if (m_napJellege != NapJellege.MU)
                    return true;
                else
                    return (m_userGroup.WorkTimeBreak != 0);   
            }
        }
        
        public bool LedolgozottOraReadOnly
        {
            get { return true; }
        }
        
        public double OvertimeSummary
        {
            get { return m_OvertimeSummary; }
            set { m_OvertimeSummary = value; }
        }
        
        public double LedolgozottOraSummary
        {
            get { return m_ledolgozottOraSummary; }
            set { m_ledolgozottOraSummary = value; }
        }

        public double KeszenletOraSummary
        {
            get { return m_keszenletOraSummary; }
            set { m_keszenletOraSummary = value; }
        }

        public double TervezettOraSummary
        {
            get { return m_tervezettOraSummary; }
            set { m_tervezettOraSummary = value; }
        }

        public int MunkaszunetOraSummary
        {
            get { return m_munkaszunetOraSummary; }
            set { m_munkaszunetOraSummary = value; }
        }

        public double PeremOraSummary
        {
            get
            {
                return 0;
            }
        }

        public double UgyeletOraSummary
        {
            get
            {
                 return 0;
            }
        }

        public double EgyebJarandosagSummary
        {
            get { return m_egyebJarandosagSummary; }
            set { m_egyebJarandosagSummary = value; }
        }

        public double TenyOra
        {
            get
            {
                // The casts of Erkezes and Tavozas throw when either is null. The bare catch turns
                // that, or any failure inside the helpers, into 0.
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    try
                    {
                        return Helper.ConvertHourByTimeDisplayEnum(Helper.GetDiffHours((DateTime)Erkezes, (DateTime)Tavozas), m_timeDisplay);
                    }
                    catch
                    {
                        return 0;
                    }
                }
                else
                    return 0;
            }
        }

        public int ModUserId
        {
            set { m_hwAttendance.ModUserId = value; }
        }

        public bool IsConcurrenceError
        {
            get { return m_isConcurrenceError; }
            set { m_isConcurrenceError = value; }
        }

        public bool IsAllowanceReadOnly
        {
            get { return m_IsUserGroupRoleLeader; }
        }

        public bool IsAssignment
        {
            get
            {
                return m_isAssignment;
            }
        }

        public bool OvertimeReadOnly
        {
            get 
            {
                // Read-only only when overtime has been calculated and the day is MU. In every
                // other case the field is editable.
                if (m_isOvertimeCalculated)
                {
                    if (m_napJellege != NapJellege.MU)
                        return false;
                    else
                        return true;
                }
                else
                    return false;    
            }
        }

        public string OvertimeJogcim
        {
            get
            { 
                // A stored OvertimeType of "-1" is shown as "". Summary rows and rows without an
                // assignment also get "".
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    if (m_hwAttendance.OvertimeType == "-1")
                        return "";
                    else
                        return m_hwAttendance.OvertimeType;
                }
                else
                    return "";      
            }
            set
            {
                m_hwAttendance.OvertimeType = value;
            }
        }

        public bool OvertimeJogcimReadOnly
        {
            get
            {
                return false;
            }
        }

        public string PeremKezdet
        {
            get
            {
                return "";
            
            }
        }

        public string PeremKezdetDisplay
        {
            get
            {
                return "";
            }
        }

        public string PeremVegeDisplay
        {
            get
            {
                return "";
            }
        }

        public bool PeremKezdetReadOnly
        {
            get
            {
                // The JustMembers standby type always makes the field editable. Otherwise only MU
                // days are read-only. PeremVegeReadOnly and KeszenletOraReadOnly use the same
                // rule.
                if (m_standbyType == StandbyTypeEnum.JustMembers)
                    return false;

                if (m_napJellege != NapJellege.MU)
                    return false;
                else
                    return true;
            }
        }

        public string PeremVege
        {
            get
            {
                return "";
            }
        }

        public bool PeremVegeReadOnly
        {
            get
            {
                if (m_standbyType == StandbyTypeEnum.JustMembers)
                    return false;

                if (m_napJellege != NapJellege.MU)
                    return false;
                else
                    return true;
            }
        }

        public double PeremOra
        {
            get
            {
                return 0;
                
            }
        }

        public bool KeszenletOraReadOnly
        {
            get 
            {
                if (m_standbyType == StandbyTypeEnum.JustMembers || m_napJellege != NapJellege.MU)
                    return false;
                else
                    return true;
            }
        }

        public double KeszenletOra
        {
            get
            {
                // The getter is fixed at 0, while the setter writes StandbyHours on the record, so
                // a set value is never read back here.
                return 0;
            }
            set
            {
                m_hwAttendance.StandbyHours = value;
            }
        }

        public string KeszenletJogcim
        {
            get
            {
                // Shows the record's StandbyType only for non-summary rows with an assignment,
                // otherwise "".
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                    return m_hwAttendance.StandbyType;
                else
                    return "";
            }
            set
            {
                m_hwAttendance.StandbyType = value;
            }
        }

        public bool KeszenletJogcimReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool PeremOraReadOnly
        {
            get { return true; }
        }

        public string EgysegKod
        {
            get
            {
                // The first plan value's UnitCode wins only when m_negyesBontasTransferVisible is
                // "1" and the code is non-blank. A blank code falls back to m_opusJogviszonyber,
                // and then to "". Only element 0 is consulted, and UzemKod, UtkKod and CostCenter
                // apply the same rule to their own fields.
                if (m_negyesBontasTransferVisible != null && m_planValueList != null && m_planValueList.Count > 0 && m_negyesBontasTransferVisible == "1" && !string.IsNullOrWhiteSpace(m_planValueList[0].UnitCode))
                {
                    return m_planValueList[0].UnitCode;
                }
                else if (m_opusJogviszonyber != null)
                    return m_opusJogviszonyber.EgysegKod;
                else
                    return "";
            }
        }

        public string UzemKod
        {
            get
            {
                // Uses the first plan value's PlantCode under the same conditions, otherwise the
                // employment record's UzemKod, otherwise "".
                if (m_negyesBontasTransferVisible != null && m_planValueList != null && m_planValueList.Count > 0 && m_negyesBontasTransferVisible == "1" && !string.IsNullOrWhiteSpace(m_planValueList[0].PlantCode))
                {
                    return m_planValueList[0].PlantCode;
                }
                else if (m_opusJogviszonyber != null)
                    return m_opusJogviszonyber.UzemKod;
                else
                    return "";
            }
        }

        public string UtkKod
        {
            get
            {
                // Uses the first plan value's UtkCode under the same conditions, otherwise the
                // employment record's UtkKod, otherwise "".
                if (m_negyesBontasTransferVisible != null && m_planValueList != null && m_planValueList.Count > 0 && m_negyesBontasTransferVisible == "1" && !string.IsNullOrWhiteSpace(m_planValueList[0].UtkCode))
                {
                    return m_planValueList[0].UtkCode;
                }
                else
                    if (m_opusJogviszonyber != null)
                        return m_opusJogviszonyber.UtkKod;
                    else
                        return "";
            }
        }

        public string CostCenter
        {
            get
            {
                // Uses the first plan value's Munkaszam under the same conditions, otherwise the
                // employment record's Munkaszam, otherwise "".
                if (m_negyesBontasTransferVisible != null && m_planValueList != null && m_planValueList.Count > 0 && m_negyesBontasTransferVisible == "1" && !string.IsNullOrWhiteSpace(m_planValueList[0].Munkaszam))
                {
                    return m_planValueList[0].Munkaszam;
                }
                else
                    if (m_opusJogviszonyber != null)
                        return m_opusJogviszonyber.Munkaszam;
                    else
                        return "";
            }
        }

        public string KoltsegHelyDisplay
        {
            get
            {
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    // A cost centre of "0" displays as empty. Any other value goes through
                    // Helper.CutTooLongString.
                    if (m_hwAttendance.CostCentre == "0")
                        return "";
                    else
                        return Helper.CutTooLongString(m_hwAttendance.CostCentre);
                }
                else
                    return "";
            }
        }

        public bool KoltsegHelyReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool Jovahagyva
        {
            get
            {
                // True only when the record's Status is "1". Summary rows and rows without an
                // assignment always read false.
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    if (m_hwAttendance.Status == "1")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            set
            {
                // The set is silently ignored for summary rows and rows without an assignment.
                // Otherwise true writes "1" and false writes "0".
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    string sValue = value ? "1" : "0" ;
                    m_hwAttendance.Status = sValue;
                }

            }
        }

        public bool IsApprovedHoliday
        {
            get { return m_isApprovedHoliday; }
        }

        public int Atadva
        {
            get
            {
                // -1 marks summary rows and rows without an assignment. The setter is ignored for
                // those rows. HianyzasReadOnly reads the m_atadva field rather than this property.
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    return m_hwAttendance.Transmitted;
                }
                else
                    return -1;
            }
            set
            {
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                {
                    m_hwAttendance.Transmitted = value;
                }
            }
        }

        public bool AtveveElofeld
        {
            get
            {
                // Only the last pre-processing entry counts, and its Atveve must be "I". The
                // assignment flag is not checked here, only the summary flag.
                if (!m_isSummaryAttendance && m_OpusElofeldExt != null && m_OpusElofeldExt.Count > 0)
                {
                    OpusElofeldExt elo = m_OpusElofeldExt[m_OpusElofeldExt.Count - 1];
                    if (elo.Atveve == "I")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        public bool KorrekcioElofeld
        {
            get
            {
                // Only the last pre-processing entry counts, and its Korrekcio must be "I".
                if (!m_isSummaryAttendance && m_OpusElofeldExt != null && m_OpusElofeldExt.Count > 0)
                {
                    OpusElofeldExt elo = m_OpusElofeldExt[m_OpusElofeldExt.Count - 1];
                    if (elo.Korrekcio == "I")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        public int Korrekcio
        {
            get
            {
                // Summary rows and rows without an assignment read 0.
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                    return m_hwAttendance.Correction;
                else
                    return 0;
            }
            // Unlike the Atadva and Jovahagyva setters, this one writes to the record without
            // checking the summary or assignment flags.
            set
            {
                m_hwAttendance.Correction = value;
            }
        }

        public AttendanceAbsenceRecordTypeEnum AbsenceRecordType
        {
            get
            {
                // Summary rows and rows without an assignment report None instead of
                // m_absenceRecordType.
                if (!m_isSummaryAttendance && m_isAssignmentExist)
                    return m_absenceRecordType;
                else
                    return AttendanceAbsenceRecordTypeEnum.None;
            }
        }

        #endregion Properties
    }
}
