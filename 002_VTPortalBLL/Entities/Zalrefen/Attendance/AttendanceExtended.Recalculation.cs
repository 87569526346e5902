/*
 * Part of AttendanceExtended, holding helpers used while an attendance row is recalculated. Clone
 * deep-copies the DAL HwAttendance through binary serialization and builds a new
 * AttendanceExtended around the copy, passing every other field of the original unchanged.
 * SetTervezett fills the planned arrival and leaving times from the Beosztas assignment or from
 * the user group, and reports whether anything changed. ClearCache resets the cached-value flags.
 * IsApprovablePar decides approvability from day type, record state and whether arrival and
 * leaving exist. AllowancePeriod keeps an entitlement period whose hours follow its start and end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.BLL.Exceptions;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using VTPortal.Common.Extensions;
using NHibernate.Criterion;
using System.IO;
using System.Xml.XPath;
using ZalreFen.RulesLawController.Interface;
using ZalreFen.RulesLawController;
using VTPortal.BLL.Entities.Zalrefen.ShiftDetection;
using VTPortal.BLL.Entities.Zalrefen.LostTime;
using VTPortal.BLL.Entities.Parameters;
using System.Web;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{    
    public partial class AttendanceExtended
    {
        /// <summary>
        /// Maps a stored break code to a number: -1 gives 0, and codes 0 to 8 give 20 up to 60 in
        /// steps of 5 (code 3 gives 35). Any other code, above 8 or below -1, falls back to 60.
        /// </summary>
        private int DecodeZalrefenWorktimeBreak(int zalrefenWorktimeBreak)
        {
            switch (zalrefenWorktimeBreak)
            {
                case -1: return 0;
                case 0: return 20;
                case 1: return 25;
                case 2: return 30;
                case 3: return 35;
                case 4: return 40;
                case 5: return 45;
                case 6: return 50;
                case 7: return 55;
                case 8: return 60;
                default: return 60;
            }
        }
        public AttendanceExtended Clone(string loggedUserId)
        {
            HwAttendance hwAttendance = null;
            // Only m_hwAttendance is copied this way. The serialize-then-deserialize round trip
            // yields a new object graph, so edits on the clone's record do not reach the original
            // DAL record.
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.Stream stream = new System.IO.MemoryStream();
            using (stream)
            {
                try
                {
                    formatter.Serialize(stream, m_hwAttendance);
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    hwAttendance = (HwAttendance)formatter.Deserialize(stream);
                }
                catch
                {
                    // Any serialization failure makes Clone return null instead of throwing.
                    return null;
                }
                stream.Close();
            }
            // Apart from the copied record, the original's fields go in as they are, next to a
            // fixed true and four empty strings.
            AttendanceExtended rtnValue = new AttendanceExtended(m_user,
                    loggedUserId, m_isOverallAdmin,
                    m_session, m_culture, m_opusNaptar, m_opusMunkarend, m_opusFolyJar, 
                    hwAttendance,
                    m_hwEntryMovement, m_hwHoliday, m_opusJogviszonyber, m_opusBerHianyzas,
                    m_userGroup, m_isOvertimeCalculated, m_isTervezettVisible,
                m_isBeosztasUsing, m_isOnlyAdminMakeCorrection, m_isUserGroupHistory,m_isDayTypeModify,
                m_dayFrom, m_timeDisplay, m_standbyType,
                true, 
                PlanGenerated, //műszakrendben generált rekordot NE!!! írja felül
                m_dtOpusTargyhoFirstDay,
                //Polling
                m_DefaultWorkTimeBreak,m_isPlanModify,
                m_absenceRecordType,
                m_holidayEntitlement, m_incompleteEntryMovementEntitlement, 
                m_absenceOnWeekendEnabled,
                m_constellationConnectionEnabled,
                m_absenceParameters, m_costCenter, m_unit, m_utk, m_plant, m_isCostCenterEditable,
                m_planValueList,
                m_overtimeParameters,
                m_standbyTypeList, m_dutyTypeList, m_absenceTypeList, m_allowanceParameters, m_compensateParameters,
                m_baseHourPartitionEnabled, m_costCenterPartiotionEnabled, m_sharedEnabled,
                "","","","",
                m_attendanceDetailsType,
                m_param,
                m_shiftDetection,
                m_hwAttendanceList,
                m_absenceEntryMovementList,
                m_elofeldExtList,
                m_templateRule,
                m_shiftAllowanceLimit,
                m_shiftAllowanceDetection,
                m_overtimeByDayTypeList,
                m_FIPFSF_168POTLEK24List,
                m_overtimeMegszListNMUafterMU,
                m_allowanceHetvegiTypeList,
                m_sundayAllowance24TypeList,
                m_masterTimeEnt,
                m_baseDiffEnt,
                m_nextDayType,
                m_lostTime,
                m_minimumOvertimeHours,
                m_isMultiLineEnabledByMovement,
                _downTimeParameter);
            // A deserialization that yields null also ends in null, so callers must check the
            // result in either case.
            if (hwAttendance != null)
                return rtnValue;
            else
                return null;
        }
        private bool SetTervezett(VtpUserGroup userGroup)
        {
            // Each comparison runs before the assignment it guards, so isChanged compares the old
            // value with the new one.
            bool isChanged = false;
            if (m_isBeosztasUsing)
            {
                // Assignment items are keyed by the date string from Helper.DateToString, so the
                // lookup finds an item only when its key was stored in that same form.
                if (Beosztas != null && Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                {
                    isChanged |= (ErkezesTerv != Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].ArrivingTime));
                    ErkezesTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].ArrivingTime);

                    isChanged |= (TavozasTerv != Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].LeavingTime));
                    TavozasTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].LeavingTime);
                }
                else
                {
                    // With no assignment for this date, both planned times are cleared; the change
                    // flag is set only if one of them was present.
                    isChanged |= (ErkezesTerv != null);
                    ErkezesTerv = null;

                    isChanged |= (TavozasTerv != null);
                    TavozasTerv = null;
                }
            }
            else
            {
                //tervezett
                if (userGroup.ArrivePlanned != null && m_hwAttendance.PlanGenerated != 1)
                {
                    // When plan editing is allowed, the group default only fills an empty planned
                    // time; otherwise it always overwrites.
                    if (!m_isPlanModify || m_erkezesTerv == null)
                    {
                        isChanged |= (ErkezesTerv != Helper.StringToTimeNull(userGroup.ArrivePlanned));
                        ErkezesTerv = Helper.StringToTimeNull(userGroup.ArrivePlanned);
                    }
                }

                if (userGroup.LeavePlanned != null && m_hwAttendance.PlanGenerated != 1)
                {
                    if (!m_isPlanModify || m_tavozasTerv == null)
                    {
                        isChanged |= (TavozasTerv != Helper.StringToTimeNull(userGroup.LeavePlanned));
                        TavozasTerv = Helper.StringToTimeNull(userGroup.LeavePlanned);
                    }
                }

                //A tervezettek ne legyenek módosíthatóak
                if (m_isPlanModify)
                {
                    // The read-only flags follow m_isPlanModify alone, whatever was assigned
                    // above.
                    m_erkezesTervReadOnly = false;
                    m_tavozastervReadOnly = false;
                }
                else
                {
                    m_erkezesTervReadOnly = true;
                    m_tavozastervReadOnly = true;
                }

                // Runs after the group defaults, so on any day type other than MU the planned
                // times end up null even if they were just set above.
                if (m_napJellege != NapJellege.MU)
                {
                    isChanged |= (ErkezesTerv != null);
                    ErkezesTerv = null;
                    isChanged |= (TavozasTerv != null);
                    TavozasTerv = null;
                }
            }
            return isChanged;
        }

        public string DelegationDisplay
        {
            get
            {
                return m_delegationDisplay;
            }
        }

        public double NapiMunkaido
        {
            get
            {
                if (m_opusFolyJar == null)
                    return 0;
                return m_opusFolyJar.Ertek;
            }
        }

        public TemplateRule TemplateRule
        {
            get { return m_templateRule; }
            set { m_templateRule = value; }
        }

        public BLL.Entities.Zalrefen.PlanGeneration.Parameters PlanGenerationParameters
        {
            get { return m_param; }
            set { m_param = value; }
        }

        public static bool IsApprovablePar(int atadva, NapJellege napjellege, AttendanceTypeFlag absenceTypeFlag, bool erkezesExist, bool tavozasExist, AttendanceAbsenceRecordTypeEnum absenceRecordtype, bool isApprovedHoliday, string absence, string incompleteEntryMovementEntitlement)
        {
            bool isApprovable = false;

            // An absence equal to the incomplete-entry entitlement blocks approval outright; a
            // null or blank entitlement turns this check off.
            if (incompleteEntryMovementEntitlement != null && incompleteEntryMovementEntitlement.Trim() != "" && absence == incompleteEntryMovementEntitlement)
                return false;

            // Trace: an MU day with the attendance flag and an arrival but no leaving gives false.
            // An MU day with another flag and no approved holiday gives true. Any non-MU day
            // starts as true.
            if (napjellege == NapJellege.MU)
            {
                if (absenceTypeFlag == AttendanceTypeFlag.Attendance)
                {
                    if (erkezesExist && tavozasExist)
                        isApprovable = true;
                }
                else if (!isApprovedHoliday)
                {
                    isApprovable = true;
                }
            }
            else
            {
                isApprovable = true;
            }

            // Blocked or Locked records override every earlier result, so even a non-MU day is not
            // approvable then.
            if (absenceRecordtype == AttendanceAbsenceRecordTypeEnum.Blocked || absenceRecordtype == AttendanceAbsenceRecordTypeEnum.Locked)
                isApprovable = false;

            return isApprovable;
        }

        /// <summary>
        /// Resets only the flags; the stored cached values are left in place.
        /// </summary>
        private void ClearCache()
        {
            //Ne cachelt értéknek (átállítás, plusz időt adu általi) számítódjon az ellenörzés
            m_isErkezesDisplayCached = false;
            m_isTavozasDisplayCached = false;
            m_isLedolgozottOraCached = false;
            m_isErkezesTervDisplayCached = false;
            m_isTavozasTervDisplayCached = false;
            m_isHianyzasDisplayCached = false;
            m_isTervezettOraCached = false;
            m_isOvertimeCached = false;
            m_isEgyebJarandosagJogcimCached = false;
            m_isTavozasExistCached = false;
            m_isErkezesExistCached = false;
            m_isTavozasBeleptetoDisplayCached = false;
            m_isErkezesBeleptetoDisplayCached = false;
            m_isEntryMovementDetailsDisplayCached = false;
            m_isApprovableExtendedCached = false;
        }
        private void HandleExtraAllowance()
        {
            // The row lists are passed by ref, so the manager may replace them with new list
            // instances, not only edit them. The template id is read from m_templateRule, which
            // must be set first.
            BLL.Management.AttendanceManager.HandleExtraAllowance(ref m_currenAttendanceExtendedMainRowList,ref m_currenAttendanceExtendedDetailsRowList, m_session, m_culture, m_templateRule.TemplateId, CostCenter, EgysegKod, UtkKod, UzemKod);
        }

        public IDictionary<string, AbsenceParameters> OvertimeParameters
        {
            get
            {
                return m_overtimeParameters;
            }
            // Replacing the dictionary reruns SetupOvertimeEntitlements; changing entries inside
            // the existing dictionary does not.
            set
            {
                m_overtimeParameters = value;
                SetupOvertimeEntitlements();
            }
        }
        /// <summary>
        /// Időszak egy jogcímhez (túlóra, pótlék vagy állás): jogcím, fajta, kezdet, vég és az órák száma.
        /// </summary>
        public class AllowancePeriod
        {
            private DateTime _from;
            private DateTime _to;
            private double _hours;
            private AllowancePeriodType _type;
            private string _entitlement;

            /// <summary>
            /// Hours are computed last, after both dates are stored, so they match From and To from
            /// the start.
            /// </summary>
            public AllowancePeriod(string ent, AllowancePeriodType type, DateTime from, DateTime to)
            {
                _entitlement = ent;
                _type = type;
                _from = from;
                _to = to;
                RecalculateHours();
            }
            public DateTime From
            {
                get
                {
                    return _from;
                }
                // Every date change recomputes Hours, discarding any value that was set directly.
                set
                {
                    _from = value;
                    RecalculateHours();
                }
            }
            public DateTime To
            {
                get
                {
                    return _to;
                }
                set
                {
                    _to = value;
                    RecalculateHours();
                }
            }
            public double Hours
            {
                get
                {
                    return _hours;
                }
                // Sets the hours without touching the dates; the next change to From or To
                // overwrites this value.
                set
                {
                    _hours = value;
                }
            }
            public AllowancePeriodType Type
            {
                get
                {
                    return _type;
                }
                set
                {
                    _type = value;
                }
            }
            public string Entitlement
            {
                get
                {
                    return _entitlement;
                }
                set
                {
                    _entitlement = value;
                }
            }
            private void RecalculateHours()
            {
                // Hours come only from Helper.GetDiffHours applied to the two dates.
                _hours = Helper.GetDiffHours(From, To);
                
            }
        }
    }
}
