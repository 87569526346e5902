/*
 * Wraps one day's HwAttendance record for one employment (OpusJogviszonyber) and derives the
 * values, display strings and read-only flags used to show and edit it. The main constructor runs
 * a fixed pipeline: resolve the date and day type, load actual and standby times, resolve planned
 * times and absence, create and save a record if none was passed, then normalise breaks, plans and
 * standby. It then applies transmitted state by absence record type, saves if any step asked for
 * it, and sets read-only flags by group role. Most properties read and write the record directly,
 * so they need it to exist; the parameterless constructor instead builds a summary row whose
 * getters return the Summary totals. Save normalises and timestamps the record, marks corrections
 * against a check string taken at the end of construction, persists through PortalHolidayManager
 * and evicts the record from the NHibernate session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI.WebControls;
using VTPortal.Common.Extensions;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Serializable so that instances can be serialised as a whole. It is registered as the
    /// add/remove listener of its own AttendanceHourList, which keeps the record's
    /// HwAttendanceHourList in step with the wrapper list.
    /// </summary>
    [Serializable]
    public class Attendance : IAddRemoveListener<AttendanceHour>
    {
        private readonly int DAY_25TH = 25;
        /// <summary>
        /// NHibernate session used for Beosztas lookups, the plan-template query and saves. The
        /// record is evicted from it after every Save.
        /// </summary>
        private NHibernate.ISession m_session;
        private VTPCultureInfo m_culture;
        /// <summary>
        /// The persisted row behind almost every property. In the main constructor it is non-null
        /// once CreateAndSaveHwAttendance has run. A summary instance keeps it null, so only
        /// getters that test m_isSummaryAttendance or null first can be read there.
        /// </summary>
        private HwAttendance m_hwAttendance;
        private HwEntryMovement m_hwEntryMovement;
        private HwHoliday m_hwHoliday;
        private OpusNaptar m_opusNaptar;
        private OpusMunkarend m_opusMunkarend;
        private OpusFolyJar m_opusFolyJar;
        private string m_costCenter;
        private OpusJogviszonyber m_opusJogviszonyber;
        private OpusBerHianyzas m_opusBerHianyzas;
        /// <summary>
        /// Set by the MunkaSzunet setter, by CalculateWorkingHours when stored hours change, and by
        /// the UgyeletOra and EgyebJarandosag getters. Save clears it.
        /// </summary>
        private bool m_modified;
        private bool m_isOverallAdmin;
        private bool m_IsUserGroupRoleLeader;
        private bool m_isPlanModify;
        private bool m_isCostCenterEditable;
        /// <summary>
        /// Becomes true when a record was passed in (SetDayAndDayType) or was created in
        /// CreateAndSaveHwAttendance; HasAttendance reports it.
        /// </summary>
        private bool m_hasHwAttendance;
        /// <summary>
        /// Set in the constructor when an entry movement exists; ErkezesBeoosztasBtnVisible and
        /// TavozasBeoosztasBtnVisible require it.
        /// </summary>
        private bool m_hasHwEntryMovement;
        private bool m_hasHwHoliday;
        private bool m_hasOpusBerHianyzas;
        private bool m_hasOpusMunkaterv;
        /// <summary>
        /// Arrival and leave read-only flags are set only by ApplyGroupRole. The two planned-time
        /// flags below are set by SetPlans and SetTervezett.
        /// </summary>
        private bool m_erkezesReadOnly;
        private bool m_tavozasReadOnly;
        private bool m_erkezesTervReadOnly;
        private bool m_tavozastervReadOnly;
        private bool m_constellationConnectionEnabled;
        private string m_delegationDisplay = string.Empty;

        /// <summary>
        /// Parameters keyed by absence code. Wherever an absence is classified, a DayType of "3"
        /// marks it as half-day and anything else as full-day. SetAttendanceIfDayTypeChanged
        /// instead searches the DayType text for the day type name. The dictionary must be non-null
        /// whenever an absence code is looked up.
        /// </summary>
        private IDictionary<string, AbsenceParameters> m_absenceParameters;

        /// <summary>
        /// Set when a constellation assignment overrides the stored day type, or set from outside
        /// through DayTypeChanged; Save then clears absences and times that no longer fit.
        /// </summary>
        private bool m_dayTypeIsChanged;
        /// <summary>
        /// Set from outside through its property. Save then resets the work-time break to the group
        /// default on MU days and to zero on other days.
        /// </summary>
        private bool m_attendanceTypeFlagChangedToNoneOrHour;

        private string m_planCorrectionCheckString = string.Empty;
        /// <summary>
        /// Baseline fact check string, captured at the end of the constructor.
        /// SetCorrectionByAttendance compares a fresh GenerateFactCorrectionCheck against it to
        /// decide whether an edit counts as a correction.
        /// </summary>
        private string m_factCorrectionCheckString = string.Empty;

        /// <summary>
        /// Day the record belongs to; SetDayAndDayType fills it and the constructor reads it for
        /// the m_dayFrom comparison and every assignment lookup.
        /// </summary>
        private DateTime m_datum;
        private bool m_absenceOnWeekendEnabled = true;
        private string m_datumDisplay = " ";

        /// <summary>
        /// Nullable times of day parsed from the record's strings, where null means the record
        /// holds no value. The public setters write them back as Helper.TimeToString6 strings, and
        /// a null value is written as a single space.
        /// </summary>
        private DateTime? m_erkezes = null;
        private DateTime? m_erkezesTerv = null;
        private DateTime? m_tavozas = null;
        private DateTime? m_tavozasTerv = null;
        private DateTime? m_peremKezd = null;
        private DateTime? m_peremVeg = null;

        private int m_overtimeHours;

        private int m_overtimeTypeZalrefen = -1;
        private int m_munkakSzunet;

        /// <summary>
        /// Current absence code. "-1" means no absence, and every display getter blanks its value
        /// unless this is "-1".
        /// </summary>
        private string m_hianyzas = "-1";
        private string m_hianyzasDisplay = " ";
        private NapJellege m_napJellege;

        /// <summary>
        /// Duty begin and finish, parsed from the record; kept in step by the UgyeletKezdet and
        /// UgyeletVege setters.
        /// </summary>
        private DateTime? m_DutyBegin = null;
        private DateTime? m_DutyFinish = null;

        private string m_elteres = " ";

        /// <summary>
        /// Configuration switches passed to the constructor. They decide whether overtime is
        /// computed, whether plans are shown, and whether assignments (Beosztas) supply day types
        /// and planned times.
        /// </summary>
        private bool m_isOvertimeCalculated;
        private bool m_isOnlyAdminMakeCorrection;
        private bool m_isZalreFenConnection;
        private bool m_isTervezettVisible;

        private bool m_isBeosztasUsing;

        private bool m_isUserGroupHistory;

        /// <summary>
        /// Kept only so that Clone can hand it back to a new constructor call.
        /// </summary>
        private DateTime m_dtOpusTargyhoFirstDay;

        private int m_defaultZalrefenOvetimeType = -1;

        private bool m_isDayTypeModify;
        /// <summary>
        /// Applied through Helper.ConvertHourByTimeDisplayEnum to every hour difference computed
        /// here (planned, actual and standby hours).
        /// </summary>
        private TimeDisplayEnum m_timeDisplay;
        private StandbyTypeEnum m_standbyType;
        /// <summary>
        /// True for the parameterless constructor, or after the setter turns it on. It makes
        /// getters return the Summary fields or neutral values instead of touching m_hwAttendance.
        /// </summary>
        private bool m_isSummaryAttendance;
        /// <summary>
        /// Totals for a summary row; only getters reach them, and only while m_isSummaryAttendance
        /// is true.
        /// </summary>
        private double m_OvertimeSummary;
        private double m_ledolgozottOraSummary;
        private double m_keszenletOraSummary;
        private double m_tervezettOraSummary;
        private int m_munkaszunetOraSummary;
        private double m_peremOraSummary;
        private double m_ugyeletOraSummary;
        private double m_egyebJarandosagSummary;
        private double m_hivatalosMunkaora;
        /// <summary>
        /// Correction and Transmitted values copied from the record in SetDataByStandby. They stay
        /// 0 for a record created in the constructor, and later Korrekcio or Atadva writes do not
        /// refresh them. HianyzasReadOnly and IsTransmittedEditable therefore see construction-time
        /// values.
        /// </summary>
        private int m_korrekcio;
        private int m_atadva;
        /// <summary>
        /// Day of month from which a missing record gets its actual times pre-filled from the plan;
        /// 0 switches this off.
        /// </summary>
        private int m_dayFrom;
        /// <summary>
        /// Absence code that stands for an approved holiday. It is compared with m_hianyzas and
        /// with the record's absence type to set m_isApprovedHoliday and to decide corrections.
        /// </summary>
        private string m_holidayEntitlement;

        private bool m_isMemeberOfRoleBoundAlwaysEditGroup = false;

        private VtpUserGroup m_userGroup;

        private string m_loggedUserId = " ";

        /// <summary>
        /// Created lazily by AttendanceHourList from the record's hour rows.
        /// </summary>
        private VtpList<AttendanceHour> m_AttendanceHourList;

        /// <summary>
        /// Overwritten with a fresh query result on every read of Beosztas.
        /// </summary>
        private EntitlementAssignment m_beosztas;
        /// <summary>
        /// When m_isPeremidoTuloraCalculate is set, Overtime uses CalculatePeremidoOvertime, and
        /// m_peremidoTuloraLimit is compared there as minutes.
        /// </summary>
        private bool m_isPeremidoTuloraCalculate;
        private double m_peremidoTuloraLimit;
        /// <summary>
        /// Set by SetAbsence when the absence equals the holiday entitlement or a holiday record is
        /// approved. It turns Status to "1" and makes IsApprovable false for absences.
        /// </summary>
        private bool m_isApprovedHoliday;
        private int m_DefaultWorkTimeBreak;

        /// <summary>
        /// When not null on an MU day, this supplies planned start and finish and the break (the
        /// sum of its three break fields), ahead of the record and the group defaults.
        /// </summary>
        private VTPortal.BLL.Entities.Zalrefen.PlanValue m_planValue;
        /// <summary>
        /// Where the absence comes from. The ZalreFen types take it from OpusBerHianyzas and make
        /// the row non-approvable; PortalGeneral and PortalTransmitted take it from the record.
        /// </summary>
        private VTPortal.Enums.AttendanceAbsenceRecordTypeEnum m_absenceRecordType;

        /// <summary>
        /// Builds a summary row with no record. Every property that checks m_isSummaryAttendance
        /// returns a total or a neutral value, and properties that do not check it fail on the null
        /// record.
        /// </summary>
        public Attendance()
        {
            m_isSummaryAttendance = true;
        }

        /// <summary>
        /// Loads or creates the record for one day and normalises it. The steps depend on their
        /// order: date and day type first, then standby, plans, absence, break, record creation,
        /// pre-approval edits, plan generation and transmitted state. A single save follows if any
        /// step set saveRequired. opusJogviszonyber must not be null (it throws), userGroup is
        /// dereferenced straight away, and at least one of hwAttendance, opusMunkarend or
        /// opusNaptar must supply a date.
        /// </summary>
        public Attendance(string loggedUserID,
            bool isOverAllAdmin, NHibernate.ISession session, VTPCultureInfo culture, OpusNaptar opusNaptar,
            OpusMunkarend opusMunkarend, OpusFolyJar opusFolyJar, HwAttendance hwAttendance, HwEntryMovement hwEntryMovement, HwHoliday hwHoliday, OpusJogviszonyber opusJogviszonyber, OpusBerHianyzas opusBerHianyzas, VtpUserGroup userGroup,
            bool isOvertimeCalculated, bool isZalreFenConnection, bool isTervezettVisible, bool isBeosztasUsing, bool isOnlyAdminMakeCorrection,
            bool isUserGroupHistory, bool isDayTypeModify, int dayFrom, TimeDisplayEnum timeDisplay, StandbyTypeEnum standbyType, double hivatalosMunkaora,
            int defaultZalrefenOvertimeType, bool cloning, bool planGenrated, DateTime opusTarghyoFirstDay,
            int defaultWorkTimeBreak, bool planModify,
            AttendanceAbsenceRecordTypeEnum absenceRecordType, string holidayEntitlement, bool absenceOnWeekendEnabled, bool constellationConnectionEnabled
            , IDictionary<string, AbsenceParameters> absenceParameters
            , string costCenter, bool isCostCenterEditable, bool isPeremidoTulora, double peremidoTuloraLimit, string delegationDisplay, VTPortal.BLL.Entities.Zalrefen.PlanValue planValue)
        {
            m_planValue = planValue;
            m_isPeremidoTuloraCalculate = isPeremidoTulora;
            m_peremidoTuloraLimit = peremidoTuloraLimit;
            m_delegationDisplay = delegationDisplay;
            m_isCostCenterEditable = isCostCenterEditable;
            m_absenceParameters = absenceParameters;
            m_constellationConnectionEnabled = constellationConnectionEnabled;
            m_absenceOnWeekendEnabled = absenceOnWeekendEnabled;
            m_holidayEntitlement = holidayEntitlement;
            m_absenceRecordType = absenceRecordType;
            m_dtOpusTargyhoFirstDay = opusTarghyoFirstDay;
            m_userGroup = userGroup;
            m_DefaultWorkTimeBreak = defaultWorkTimeBreak;

            m_loggedUserId = loggedUserID;
            // Collects "something changed" from every step by ref. It only matters at the end of
            // the constructor, since CreateAndSaveHwAttendance saves a new record on its own.
            bool saveRequired = false;
            m_isPlanModify = planModify;

            m_defaultZalrefenOvetimeType = defaultZalrefenOvertimeType;
            m_hivatalosMunkaora = hivatalosMunkaora;
            m_standbyType = standbyType;
            m_timeDisplay = timeDisplay;
            m_isOverallAdmin = isOverAllAdmin;
            m_isOvertimeCalculated = isOvertimeCalculated;
            m_isTervezettVisible = isTervezettVisible;
            m_isZalreFenConnection = isZalreFenConnection;
            m_isBeosztasUsing = isBeosztasUsing;
            m_isUserGroupHistory = isUserGroupHistory;
            m_isOnlyAdminMakeCorrection = isOnlyAdminMakeCorrection;
            m_isDayTypeModify = isDayTypeModify;
            m_dayFrom = dayFrom;

            m_session = session;
            m_culture = culture;

            // Cached once here; IsAllowanceReadOnly returns it without consulting the group again.
            m_IsUserGroupRoleLeader = userGroup.Role == (int)GroupRoleEnum.Leader;

            if (opusJogviszonyber == null)
            {
                throw new Exception("BLL.Attendance: OpusJogviszonyber cannot be null!");
            }
            // Remembered so that HasBerHianyzas can answer without the object. The object itself
            // is also kept below for absence comparisons.
            if (opusBerHianyzas != null)
            {
                m_hasOpusBerHianyzas = true;
            }

            if (hwEntryMovement != null)
            {
                m_hasHwEntryMovement = true;
            }

            m_opusNaptar = opusNaptar;
            m_opusMunkarend = opusMunkarend;
            m_opusFolyJar = opusFolyJar;
            m_costCenter = costCenter;
            m_opusJogviszonyber = opusJogviszonyber;
            m_opusBerHianyzas = opusBerHianyzas;

            m_hwAttendance = hwAttendance;
            m_hwEntryMovement = hwEntryMovement;
            m_hwHoliday = hwHoliday;

            // Set Day and DayType
            SetDayAndDayType(isBeosztasUsing, ref saveRequired);

            // Set Data By Standby
            SetDataByStandby(userGroup);

            // Set Plans
            SetPlans(userGroup, planGenrated, ref saveRequired);

            // Runs after SetPlans, because it copies the planned times SetPlans just set, and
            // before CreateAndSaveHwAttendance, which writes them into the new record. For
            // example, with m_dayFrom 10 and a date on the 12th, a missing record starts with
            // arrival and leave equal to the plan; on the 5th they stay empty.
            if (m_hwAttendance == null)
            {
                if (Datum.Day >= m_dayFrom && m_dayFrom != 0)
                {
                    if (m_isTervezettVisible || m_isBeosztasUsing)
                    {
                        m_erkezes = m_erkezesTerv;
                        m_tavozas = m_tavozasTerv;
                    }
                }
            }

            // Must precede record creation, because CreateAndSaveHwAttendance copies m_hianyzas
            // into the new record. When no record exists yet, the AbsenceTypeFlag and AbsenceHours
            // setters called inside do nothing, so creation classifies the flag again.
            SetAbsence(hwAttendance, isZalreFenConnection);

            if (m_hwAttendance != null)
            {
                // Fills a blank plant from the employment's UzemKod and asks for a save. A blank
                // cost centre is filled from the argument, or " " when it is null, but is only
                // persisted if another step requests a save.
                if (m_hwAttendance.Plant.Trim() == "")
                {
                    m_hwAttendance.Plant = opusJogviszonyber.UzemKod;
                    saveRequired = true;
                }

                if (m_hwAttendance.CostCentre.Trim() == "")
                {
                    m_hwAttendance.CostCentre = costCenter != null ? costCenter : " ";
                }

                // Apply Holiday if approved
                if (m_isApprovedHoliday)
                {
                    // Status "1" is the value Jovahagyva reads as approved, so an approved holiday
                    // lands approved.
                    m_hwAttendance.Status = "1";
                    saveRequired = true;
                }
            }

            // The break chosen here is written into a new record only if both actual times are
            // known; otherwise the new record keeps its own default.
            SetWorkTimeBreak(userGroup);

            // From here on m_hwAttendance is never null, so the steps below dereference it freely.
            CreateAndSaveHwAttendance(opusNaptar, opusJogviszonyber, userGroup, m_loggedUserId);

            // Approved rows (Status "1") are left as they are; only unapproved rows get their
            // break, plan, standby, absence, frame and cost centre re-synced.
            if (m_hwAttendance.Status != "1")
            {
                // Pre-editing before approving
                SetDataBeforeApprove(ref saveRequired, userGroup);
            }

            // Only for generated plans that have not been transmitted (Atadva 0) and a group role
            // other than 1. HandlePlanGenerated writes the planned strings directly on the record,
            // so m_erkezesTerv and m_tavozasTerv keep their earlier values.
            if (planGenrated && Atadva == 0 && userGroup.Role != 1)
            {
                // Set planned times when plan is generated
                HandlePlanGenerated(userGroup);
                saveRequired = true;
            }

            // Set Transmitted according to recording type
            SetTransmittedByRecordingType(ref saveRequired, opusTarghyoFirstDay);

            // Full-day absences, and half-day absences with a non-zero break, drop the break. For
            // example, a half-day absence carrying 30 minutes becomes 0 and forces a save; a
            // half-day with 0 is left alone.
            if (AbsenceTypeFlag == AttendanceTypeFlag.FullStack || (AbsenceTypeFlag == AttendanceTypeFlag.HalfDayAbsence && MunkaSzunet != 0))
            {
                MunkaSzunet = 0;
                saveRequired = true;
            }

            // When the construction-time Transmitted value is neither 1 nor 2, a Correction of 1
            // is reset to 0. This relies on the m_korrekcio snapshot, which does not see changes
            // made by the steps above.
            if (!(m_atadva == 1 || m_atadva == 2))
            {
                if (m_korrekcio == 1)
                {
                    m_hwAttendance.Correction = 0;
                    saveRequired = true;
                }
            }

            // This baseline is taken after all normalisation but before the save below. Any later
            // difference in the fields that GenerateFactCorrectionCheck concatenates counts as a
            // correction in SetCorrectionByAttendance, including one that Save's own
            // CalculateWorkingHours produces.
            FactCorrectionCheckString = GenerateFactCorrectionCheck();

            if (saveRequired)
            {
                // Clones skip this save, so building a copy does not write the normalised copy
                // back through the shared session.
                if (!cloning)
                {
                    Save(m_loggedUserId, absenceParameters);
                }
            }


            // Runs last, after any save, because it only sets in-memory read-only flags for
            // arrival and leave.
            ApplyGroupRole((GroupRoleEnum)userGroup.Role);
        }


        /// <summary>
        /// Sets the date from the first available source: the record's Day, then Munkarend Datum,
        /// then Naptar Datum; with none of them it throws. The day type comes from the stored
        /// record when one exists, otherwise from the assignment item for the date or the Munkarend
        /// or Naptar Jelleg. If none of these apply, m_napJellege keeps the enum's default value.
        /// </summary>
        private void SetDayAndDayType(bool isBeosztasUsing, ref bool saveRequire)
        {
            DateTime day;

            if (m_hwAttendance != null)
            {
                m_hasHwAttendance = true;
                day = Helper.StringToDate(m_hwAttendance.Day);
            }
            else if (m_opusMunkarend != null)
            {
                day = Helper.StringToDate(m_opusMunkarend.Datum);
            }
            else if (m_opusNaptar != null)
            {
                day = Helper.StringToDate(m_opusNaptar.Datum);
            }
            else
            {
                throw new BLL.Exceptions.BLLException("BLL.Attendance critical exception!");
            }

            m_datum = day;
            m_datumDisplay = Helper.DateToStringDisplayWithoutYear(day);

            if (m_hwAttendance == null)
            {
                // Each read of Beosztas runs AssignmentManager.GetActiveAssignmentByEntitlement
                // again, so this branch can query up to three times for one date.
                if (isBeosztasUsing && Beosztas != null)
                {
                    if (Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                    {
                        m_napJellege = Helper.StringToNapJellege(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].DayType);
                    }
                    else
                    {
                        if (m_opusMunkarend != null)
                        {
                            m_napJellege = Helper.StringToNapJellege(m_opusMunkarend.Jelleg);
                        }
                        else if (m_opusNaptar != null)
                        {
                            m_napJellege = Helper.StringToNapJellege(m_opusNaptar.Jelleg);
                        }
                    }
                }
                else
                {
                    if (m_opusMunkarend != null)
                    {
                        m_napJellege = Helper.StringToNapJellege(m_opusMunkarend.Jelleg);
                    }
                    else if (m_opusNaptar != null)
                    {
                        m_napJellege = Helper.StringToNapJellege(m_opusNaptar.Jelleg);
                    }
                }
            }
            else
            {
                // With a stored record, the assignment wins only under constellation connection
                // plus assignment use, and only when its day type differs. In that case the
                // NapJellege setter writes the record, requests a save and flags the change for
                // Save's clean-up.
                if (m_constellationConnectionEnabled)
                {
                    if (isBeosztasUsing && Beosztas != null)
                    {
                        if (Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                        {
                            NapJellege napJellege = Helper.StringToNapJellege(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].DayType);
                            if (napJellege != Helper.StringToNapJellege(m_hwAttendance.DayType))
                            {
                                NapJellege = napJellege;
                                saveRequire = true;
                                m_dayTypeIsChanged = true;
                            }
                            else
                            {
                                m_napJellege = Helper.StringToNapJellege(m_hwAttendance.DayType);
                            }
                        }
                        else
                        {
                            m_napJellege = Helper.StringToNapJellege(m_hwAttendance.DayType);
                        }
                    }
                    else
                    {
                        m_napJellege = Helper.StringToNapJellege(m_hwAttendance.DayType);
                    }
                }
                else
                {
                    m_napJellege = Helper.StringToNapJellege(m_hwAttendance.DayType);
                }
            }
        }

        /// <summary>
        /// With a record, this copies actual, standby and duty times plus the Correction and
        /// Transmitted snapshots. Without one, it seeds only standby begin and end from the group's
        /// StartTime and EndTime, and only on MU days. Actual times stay null, and an empty group
        /// time leaves its field null.
        /// </summary>
        private void SetDataByStandby(VtpUserGroup userGroup)
        {
            if (m_hwAttendance != null)
            {
                m_erkezes = Helper.StringToTimeNull(m_hwAttendance.ArrivingTime);
                m_tavozas = Helper.StringToTimeNull(m_hwAttendance.LeavingTime);
                m_peremKezd = Helper.StringToTimeNull(m_hwAttendance.StandbyBegin);
                m_peremVeg = Helper.StringToTimeNull(m_hwAttendance.StandbyFinish);
                m_DutyBegin = Helper.StringToTimeNull(m_hwAttendance.DutyBegin);
                m_DutyFinish = Helper.StringToTimeNull(m_hwAttendance.DutyFinish);

                m_korrekcio = m_hwAttendance.Correction;
                m_atadva = m_hwAttendance.Transmitted;
            }
            else
            {
                if (!string.IsNullOrEmpty(userGroup.StartTime))
                {
                    if (m_napJellege == NapJellege.MU)
                    {
                        m_peremKezd = Helper.StringToTimeNull(userGroup.StartTime);
                    }
                    else
                    {
                        m_peremKezd = null;
                    }
                }

                if (!string.IsNullOrEmpty(userGroup.EndTime))
                {
                    if (m_napJellege == NapJellege.MU)
                    {
                        m_peremVeg = Helper.StringToTimeNull(userGroup.EndTime);
                    }
                    else
                    {
                        m_peremVeg = null;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves planned arrival and leave together with their read-only flags. Setters
        /// (ErkezesTerv, TavozasTerv) also write the record, while direct field writes change only
        /// the in-memory values. Non-MU days with a record lose their plan and request a save.
        /// Without a record, assignment use takes the item's times on any day type.
        /// </summary>
        private void SetPlans(VtpUserGroup userGroup, bool planGenrated, ref bool saveRequire)
        {
            if (m_hwAttendance != null)
            {
                if (m_napJellege == NapJellege.MU)
                {
                    // A plan value overrides everything else on MU days and always requests a
                    // save. The read-only flags set here are replaced straight afterwards by the
                    // m_isPlanModify branch below.
                    if (m_planValue != null)
                    {
                        ErkezesTerv = Helper.StringToTimeNull(m_planValue.StartWork);
                        TavozasTerv = Helper.StringToTimeNull(m_planValue.FinishWork);
                        m_erkezesTervReadOnly = true;
                        m_tavozastervReadOnly = true;
                        saveRequire = true;
                    }
                    else
                    {
                        // The assignment times go into the fields directly and not through the
                        // setters, so the record's planned strings are not updated here. A save is
                        // requested when they differ from the stored values, and a date without an
                        // assignment item clears both fields.
                        if (m_constellationConnectionEnabled && m_isBeosztasUsing)
                        {
                            if (Beosztas != null && Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                            {
                                DateTime? erkezesTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].ArrivingTime);
                                DateTime? tavozasTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].LeavingTime);
                                m_erkezesTerv = erkezesTerv;
                                m_tavozasTerv = tavozasTerv;

                                if (Helper.StringToTimeNull(m_hwAttendance.ArrivePlanned) != m_erkezesTerv
                                    || Helper.StringToTimeNull(m_hwAttendance.LeavePlanned) != m_tavozasTerv)
                                {
                                    saveRequire = true;
                                }
                            }
                            else
                            {
                                m_erkezesTerv = null;
                                m_tavozasTerv = null;
                            }
                        }
                        else
                        {
                            // A blank stored plan falls back to the group default unless the plan
                            // was generated; a non-blank one is parsed and written back through
                            // the setter. Null group defaults leave the field as it was.
                            if (m_hwAttendance.ArrivePlanned.Trim() == "")
                            {
                                if (userGroup.ArrivePlanned != null && !planGenrated)
                                {
                                    ErkezesTerv = Helper.StringToTimeNull(userGroup.ArrivePlanned);
                                }
                            }
                            else
                            {
                                ErkezesTerv = Helper.StringToTimeNull(m_hwAttendance.ArrivePlanned);
                            }

                            if (m_hwAttendance.LeavePlanned.Trim() == "")
                            {
                                if (userGroup.LeavePlanned != null && !planGenrated)
                                {
                                    TavozasTerv = Helper.StringToTimeNull(userGroup.LeavePlanned);
                                }
                            }
                            else
                            {
                                TavozasTerv = Helper.StringToTimeNull(m_hwAttendance.LeavePlanned);
                            }
                        }
                    }

                    if (m_isPlanModify)
                    {
                        m_erkezesTervReadOnly = false;
                        m_tavozastervReadOnly = false;
                    }
                    else
                    {
                        m_erkezesTervReadOnly = true;
                        m_tavozastervReadOnly = true;
                    }
                }
                else
                {
                    ErkezesTerv = null;
                    TavozasTerv = null;
                    m_erkezesTervReadOnly = true;
                    m_tavozastervReadOnly = true;
                    saveRequire = true;
                }
            }
            else
            {
                if (m_isBeosztasUsing)
                {
                    if (Beosztas != null && Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                    {
                        m_erkezesTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].ArrivingTime);
                        m_tavozasTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].LeavingTime);
                    }
                    else
                    {
                        m_erkezesTerv = null;
                        m_tavozasTerv = null;
                    }
                }
                else
                {
                    // A new record with no assignment use gets group defaults on MU days, except
                    // when the plan was generated. Other day types get no plan and locked plan
                    // fields.
                    if (m_napJellege == NapJellege.MU)
                    {
                        if (userGroup.ArrivePlanned != null && !planGenrated)
                        {
                            m_erkezesTerv = Helper.StringToTimeNull(userGroup.ArrivePlanned);
                        }

                        if (userGroup.LeavePlanned != null && !planGenrated)
                        {
                            m_tavozasTerv = Helper.StringToTimeNull(userGroup.LeavePlanned);
                        }

                        if (m_isPlanModify)
                        {
                            m_erkezesTervReadOnly = false;
                            m_tavozastervReadOnly = false;
                        }
                        else
                        {
                            m_erkezesTervReadOnly = true;
                            m_tavozastervReadOnly = true;
                        }
                    }
                    else
                    {
                        m_erkezesTerv = null;
                        m_tavozasTerv = null;
                        m_erkezesTervReadOnly = true;
                        m_tavozastervReadOnly = true;
                    }
                }
            }
        }


        /// <summary>
        /// Picks the absence code, its flag, default hours and approved-holiday state. With an
        /// OpusBerHianyzas on an MU day, ZalreFen types use its HiOka and Portal types use the
        /// stored record. Otherwise an approved or home holiday decides and returns early; failing
        /// that, an entry-movement absence with no clocked times, and then a stored absence on an
        /// MU day with a Portal type.
        /// </summary>
        private void SetAbsence(HwAttendance hwAttendance, bool isZalreFenConnection)
        {
            if (m_opusBerHianyzas != null && m_napJellege == NapJellege.MU)
            {
                if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.ZalreFen || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.ZalreFenModified)
                {
                    AbsenceTypeFlag = AttendanceTypeFlag.FullStack;
                    m_hianyzas = m_opusBerHianyzas.HiOka;
                    if (AbsenceHours <= 0)
                    {
                        // Hours default to NapiMunkaido when none are stored; with a daily value
                        // of 8 and stored hours of 0, the record gets 8. The setter does nothing
                        // while no record exists.
                        AbsenceHours = NapiMunkaido;
                    }
                }

                if (m_hwAttendance != null)
                {
                    if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalGeneral || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalTransmitted)
                    {
                        m_hianyzas = hwAttendance.AbsenceType;

                        if (m_hianyzas != "-1")
                        {
                            if (AbsenceHours <= 0)
                            {
                                AbsenceHours = NapiMunkaido;
                            }

                            AbsenceParameters absenceParameters;
                            // TryGetValue leaves absenceParameters null for an unknown code, which
                            // falls into the full-day branch.
                            m_absenceParameters.TryGetValue(m_hianyzas, out absenceParameters);
                            if (absenceParameters != null && absenceParameters.DayType == "3")
                            {
                                AbsenceTypeFlag = AttendanceTypeFlag.HalfDayAbsence;
                            }
                            else
                            {
                                AbsenceTypeFlag = AttendanceTypeFlag.FullStack;
                            }
                        }
                    }
                }

                // Any absence equal to the holiday entitlement code marks the day as an approved
                // holiday and forces a full-day flag.
                if (m_hianyzas == m_holidayEntitlement)
                {
                    m_isApprovedHoliday = true;
                    AbsenceTypeFlag = AttendanceTypeFlag.FullStack;
                }
            }
            else
            {
                if (m_hwHoliday != null)
                {
                    // Both holiday states return without the checks below. Only MU days with a
                    // Portal type take the holiday entitlement as their absence; other cases keep
                    // the default "-1".
                    if (m_hwHoliday.HolidayStatus == ((int)SzabadsagAllapotokEnum.Jovahagyott).ToString() || m_hwHoliday.HolidayStatus == ((int)SzabadsagAllapotokEnum.HaziSzabadsag).ToString())
                    {
                        if (m_napJellege == NapJellege.MU && (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalGeneral || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalTransmitted))
                        {
                            m_hianyzas = m_holidayEntitlement;
                            AbsenceTypeFlag = AttendanceTypeFlag.FullStack;
                            m_isApprovedHoliday = true;
                            return;
                        }
                        return;
                    }
                }
                // An entry-movement absence applies only when neither arrival nor leave is known,
                // so clocked times take precedence over it.
                if (m_hwEntryMovement != null && m_hwEntryMovement.Absence.Trim() != String.Empty && m_erkezes == null && m_tavozas == null)
                {
                    AbsenceTypeFlag = AttendanceTypeFlag.FullStack;
                    m_hianyzas = m_hwEntryMovement.Absence.Trim();
                }
                else if (m_hwAttendance != null && !hwAttendance.AbsenceType.Equals("-1") && !string.IsNullOrEmpty(hwAttendance.AbsenceType) && !hwAttendance.AbsenceType.Equals(" "))
                {
                    // The stored absence is used only on MU days with a Portal record type; "-1",
                    // null, empty and a single space all count as no absence.
                    if (m_napJellege == NapJellege.MU)
                    {
                        if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalGeneral || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalTransmitted)
                        {
                            m_hianyzas = hwAttendance.AbsenceType;

                            AbsenceParameters absenceParameters;
                            m_absenceParameters.TryGetValue(m_hianyzas, out absenceParameters);
                            if (absenceParameters != null && absenceParameters.DayType == "3")
                            {
                                AbsenceTypeFlag = AttendanceTypeFlag.HalfDayAbsence;
                            }
                            else
                            {
                                AbsenceTypeFlag = AttendanceTypeFlag.FullStack;
                            }

                            if (AbsenceHours <= 0)
                            {
                                AbsenceHours = NapiMunkaido;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A stored record keeps its own break. A new record takes the group break on MU days and 0
        /// otherwise.
        /// </summary>
        private void SetWorkTimeBreak(VtpUserGroup userGroup)
        {
            if (m_hwAttendance != null)
            {
                m_munkakSzunet = m_hwAttendance.WorktimeBreak;
            }
            else
            {
                if (m_napJellege == NapJellege.MU)
                {
                    m_munkakSzunet = userGroup.WorkTimeBreak;
                }
                else
                {
                    m_munkakSzunet = 0;
                }
            }
        }

        /// <summary>
        /// Builds a new record from the state gathered so far and saves it at once, independent of
        /// the caller's saveRequired. opusNaptar must be non-null here, because its Datum becomes
        /// the record's Day.
        /// </summary>
        private void CreateAndSaveHwAttendance(OpusNaptar opusNaptar, OpusJogviszonyber opusJogviszonyber, VtpUserGroup userGroup, string loggedUserId)
        {
            if (m_hwAttendance == null)
            {
                m_hwAttendance = new HwAttendance();
                this.m_hasHwAttendance = true;
                m_hwAttendance.Day = opusNaptar.Datum;
                m_hwAttendance.DayType = m_napJellege.ToString();

                m_hwAttendance.OpusJogviszonyber = opusJogviszonyber;

                // SetAbsence was called, it's value is in the local variable only.
                m_hwAttendance.AbsenceType = m_hianyzas.ToString();
                // The record now exists, so the flag that SetAbsence could not store is classified
                // again. Blank and "-1" codes leave the new record's default flag.
                if (m_hianyzas.Trim() != String.Empty && m_hianyzas.Trim() != "-1")
                {
                    AbsenceParameters absenceParameters;
                    m_absenceParameters.TryGetValue(m_hianyzas, out absenceParameters);
                    if (absenceParameters != null && absenceParameters.DayType == "3")
                    {
                        AbsenceTypeFlag = AttendanceTypeFlag.HalfDayAbsence;
                    }
                    else
                    {
                        AbsenceTypeFlag = AttendanceTypeFlag.FullStack;
                    }
                }

                m_hwAttendance.CostCentre = m_costCenter != null ? m_costCenter : " ";
                m_hwAttendance.Plant = m_hwAttendance.OpusJogviszonyber.UzemKod;

                // The working-time frame starts as the group's Shift number as a string.
                // GenerateFactCorrectionCheck and GeneratePlanCorrectionCheck branch on its "0"
                // and "1" values.
                m_hwAttendance.WorktimeFrame = userGroup.Shift.ToString();

                // Only known times are written; null times leave the new record's initial strings
                // in place.
                if (m_erkezes != null)
                {
                    m_hwAttendance.ArrivingTime = Helper.TimeToString6(m_erkezes.Value);
                }
                if (m_tavozas != null)
                {
                    m_hwAttendance.LeavingTime = Helper.TimeToString6(m_tavozas.Value);
                }
                if (m_erkezesTerv != null)
                {
                    m_hwAttendance.ArrivePlanned = Helper.TimeToString6(m_erkezesTerv.Value);
                }
                if (m_tavozasTerv != null)
                {
                    m_hwAttendance.LeavePlanned = Helper.TimeToString6(m_tavozasTerv.Value);
                }
                // A break is stored only when both actual times are present, which matches
                // CalculateWorkingHours subtracting it only in that case.
                if (m_erkezes != null && m_tavozas != null)
                {
                    m_hwAttendance.WorktimeBreak = m_munkakSzunet;
                }
                // Standby and duty times are stored in the shorter Helper.TimeToString4 form,
                // unlike the actual and planned times.
                if (m_peremKezd != null)
                {
                    m_hwAttendance.StandbyBegin = Helper.TimeToString4(m_peremKezd.Value);
                }
                if (m_peremVeg != null)
                {
                    m_hwAttendance.StandbyFinish = Helper.TimeToString4(m_peremVeg.Value);
                }
                if (m_DutyBegin != null)
                {
                    m_hwAttendance.DutyBegin = Helper.TimeToString4(m_DutyBegin.Value);
                }
                if (m_DutyFinish != null)
                {
                    m_hwAttendance.DutyFinish = Helper.TimeToString4(m_DutyFinish.Value);
                }

                if (m_isApprovedHoliday)
                {
                    m_hwAttendance.Status = "1";
                }

                // A full Save runs here, including SetCorrectionByAttendance. At this point
                // FactCorrectionCheckString is still the empty string set at construction.
                Save(loggedUserId, m_absenceParameters);
            }
        }

        /// <summary>
        /// Re-syncs an unapproved record with its current sources. Each step first ORs into
        /// saveRequired whether the value would change, then assigns it, so a save is asked for
        /// only when something actually differs.
        /// </summary>
        private void SetDataBeforeApprove(ref bool saveRequired, VtpUserGroup userGroup)
        {
            if (m_napJellege == NapJellege.MU)
            {
                if (m_planValue != null)
                {
                    // The plan break is the sum of the plan's three break fields; for example, 20
                    // + 10 + 0 gives 30 minutes.
                    saveRequired = saveRequired || MunkaSzunet != Convert.ToInt32(m_planValue.BreakDayShift + m_planValue.BreakSwingShift + m_planValue.BreakNightShift);
                    MunkaSzunet = Convert.ToInt32(m_planValue.BreakDayShift + m_planValue.BreakSwingShift + m_planValue.BreakNightShift);
                }
                else if (userGroup.WorkTimeBreak != 0)
                {
                    saveRequired = saveRequired || MunkaSzunet != userGroup.WorkTimeBreak;
                    MunkaSzunet = userGroup.WorkTimeBreak;
                }
            }
            else
            {
                saveRequired = saveRequired || MunkaSzunet != 0;
                MunkaSzunet = 0;
            }

            // Plans come from SetTervezett when plans are shown or assignments are used; otherwise
            // both planned times are cleared in the record too.
            if (m_isTervezettVisible || m_isBeosztasUsing)
            {
                saveRequired = saveRequired || SetTervezett(userGroup);
            }
            else
            {
                saveRequired = saveRequired || ErkezesTerv != null;
                saveRequired = saveRequired || TavozasTerv != null;

                ErkezesTerv = null;
                TavozasTerv = null;
            }

            // Standby begin and end are copied from the group as strings of at most four
            // characters (for example, "083000" is stored as "0830"), and null becomes " ". Only
            // the record strings change here; m_peremKezd and m_peremVeg keep their earlier
            // values.
            if (userGroup.StartTime == null)
            {
                saveRequired = saveRequired || m_hwAttendance.StandbyBegin.Trim() != "";
                m_hwAttendance.StandbyBegin = " ";
            }
            else
            {
                if (userGroup.StartTime.Length > 4)
                {
                    saveRequired = saveRequired || m_hwAttendance.StandbyBegin != userGroup.StartTime.Substring(0, 4);
                    m_hwAttendance.StandbyBegin = userGroup.StartTime.Substring(0, 4);
                }
                else
                {
                    saveRequired = saveRequired || m_hwAttendance.StandbyBegin != userGroup.StartTime;
                    m_hwAttendance.StandbyBegin = userGroup.StartTime;
                }
            }
            if (userGroup.EndTime == null)
            {
                saveRequired = saveRequired || m_hwAttendance.StandbyFinish.Trim() != "";
                m_hwAttendance.StandbyFinish = " ";
            }
            else
            {
                if (userGroup.EndTime.Length > 4)
                {
                    saveRequired = saveRequired || m_hwAttendance.StandbyFinish != userGroup.EndTime.Substring(0, 4);
                    m_hwAttendance.StandbyFinish = userGroup.EndTime.Substring(0, 4);
                }
                else
                {
                    saveRequired = saveRequired || m_hwAttendance.StandbyFinish != userGroup.EndTime;
                    m_hwAttendance.StandbyFinish = userGroup.EndTime;
                }
            }
            // Pushes the absence resolved by SetAbsence into the record.
            saveRequired = saveRequired || m_hwAttendance.AbsenceType != m_hianyzas;
            m_hwAttendance.AbsenceType = m_hianyzas;

            // The frame is forced to "1" only for shift 1; other shifts keep the stored frame. A
            // save is asked for only if the value differs from the one saved in keret.
            string keret = m_hwAttendance.WorktimeFrame;

            if (userGroup.Shift == 1)
            {
                m_hwAttendance.WorktimeFrame = userGroup.Shift.ToString();
            }
            saveRequired = saveRequired || (m_hwAttendance.WorktimeFrame != keret);

            // When cost centres are not editable, the record always carries the configured one,
            // with " " standing in for null.
            if (m_isCostCenterEditable == false)
            {
                m_hwAttendance.CostCentre = m_costCenter != null ? m_costCenter : " ";
            }
        }

        /// <summary>
        /// Moves Transmitted to the given state, and approves the row when isApproved is set. If
        /// the in-memory absence differs from the stored one, it also overwrites the stored
        /// absence, zeroes Correction, sets Status "1" and stores raw flag 3 for DayType "3"
        /// parameters or 1 otherwise. Missing hours default to NapiMunkaido.
        /// </summary>
        private void SetTransmitted(ref bool saveRequired, TransmittedEnum transmitted, bool isApproved)
        {
            if (Atadva != (int)transmitted)
            {
                Atadva = (int)transmitted;
                if (isApproved)
                {
                    Jovahagyva = true;
                }
                saveRequired = true;
            }

            if (m_hianyzas != m_hwAttendance.AbsenceType)
            {
                m_hwAttendance.AbsenceType = m_hianyzas;
                m_hwAttendance.Correction = 0;
                m_hwAttendance.Status = "1";

                AbsenceParameters absenceParameters;
                m_absenceParameters.TryGetValue(m_hianyzas, out absenceParameters);
                if (absenceParameters != null && absenceParameters.DayType == "3")
                {
                    m_hwAttendance.AbsenceTypeFlag = 3;
                }
                else
                {
                    m_hwAttendance.AbsenceTypeFlag = 1;
                }
                if (AbsenceHours <= 0)
                {
                    AbsenceHours = NapiMunkaido;
                }

                saveRequired = true;
            }
        }

        /// <summary>
        /// ZalreFen rows become transmitted and approved (Atvitt, or AtvittMod for the modified
        /// type). A PortalGeneral row still marked Atvitt or AtvittMod is reset to raw flag 2, no
        /// absence and zero absence hours, while Transmitted is set to Atvitt and Status to "1".
        /// The PortalGeneral branch changes only the record and leaves m_hianyzas as it is.
        /// </summary>
        private void SetTransmittedByRecordingType(ref bool saveRequired, DateTime opusTarghyoFirstDay)
        {
            if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.ZalreFen)
            {
                SetTransmitted(ref saveRequired, TransmittedEnum.Atvitt, true);
            }
            else if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.ZalreFenModified)
            {
                SetTransmitted(ref saveRequired, TransmittedEnum.AtvittMod, true);
            }
            else if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalGeneral)
            {
                if (Atadva == (int)TransmittedEnum.Atvitt || Atadva == (int)TransmittedEnum.AtvittMod)
                {
                    m_hwAttendance.Status = "1";
                    m_hwAttendance.AbsenceTypeFlag = 2;
                    m_hwAttendance.AbsenceType = "-1";
                    m_hwAttendance.Transmitted = (int)TransmittedEnum.Atvitt;
                    AbsenceHours = 0;
                    saveRequired = true;
                }
            }
        }

        /// <summary>
        /// Requires m_opusFolyJar; its Ertek is returned as text with the current culture's number
        /// format.
        /// </summary>
        public string GetWorkingHourFolyjar()
        {
            return m_opusFolyJar.Ertek.ToString();
        }

        /// <summary>
        /// Hours an absence should cover. An approved plan value (Status "1") gives the sum of its
        /// three shift fields, rounded to 2 places; otherwise NapiMunkaido is used. If that result
        /// is 0, an approved plan value with an absence type sums the template plan values for this
        /// date, and 8 is used when the template has no entry for it. Every other zero case also
        /// yields 8.
        /// </summary>
        public double GetAbsenceHoursByPlanValue()
        {
            double absenceHour = 0;

            if (m_planValue != null && m_planValue.Status == "1")
            {
                // For example, shifts of 4, 4 and 0 give 8 hours, while all-zero shifts fall
                // through to the template lookup below.
                absenceHour = Math.Round(m_planValue.DayShift + m_planValue.SwingShift + m_planValue.NightShift, 2);
            }
            else
            {
                absenceHour = NapiMunkaido;
            }

            if (absenceHour == 0)
            {
                if (m_planValue != null && m_planValue.Status == "1")
                {
                    if (m_planValue.AbsenceType != "-1" && !string.IsNullOrWhiteSpace(m_planValue.AbsenceType))
                    {
                        IList<VTPortal.BLL.Entities.Zalrefen.PlanValue> dayPlanValueList;
                        IDictionary<DateTime, IList<VTPortal.BLL.Entities.Zalrefen.PlanValue>> dayplanValueListDict = BLL.Management.WpRuleManager.GetTemplatePlanValueListByPlanFromPlanList(
                            m_session
                            , m_culture
                            , m_planValue.Plan.Id
                            , this.Datum
                            , this.Datum);

                        double workingHourTemplate = 8;
                        // A template entry for the date replaces the default 8 with its own sum,
                        // even when that sum is 0.
                        if (dayplanValueListDict.TryGetValue(this.Datum, out dayPlanValueList))
                        {
                            workingHourTemplate = 0;
                            for (int i = 0; i < dayPlanValueList.Count; i++)
                            {
                                workingHourTemplate += Math.Round(dayPlanValueList[i].DayShift + dayPlanValueList[i].SwingShift + dayPlanValueList[i].NightShift, 2);
                            }
                        }

                        absenceHour = workingHourTemplate;
                    }
                    else
                    {
                        absenceHour = 8;
                    }
                }
                else
                {
                    absenceHour = 8;
                }
            }

            return absenceHour;
        }

        /// <summary>
        /// Writes generated planned times straight into the record. On MU days arrival is the
        /// group's ArrivePlanned, or "090000" when it is blank, and leave is arrival plus the daily
        /// hours plus the group break in minutes. Other day types get blank plans, and every call
        /// marks the record as plan-generated.
        /// </summary>
        private void HandlePlanGenerated(VtpUserGroup userGroup)
        {
            if (this.NapJellege == NapJellege.MU)
            {
                string arrivePlanned = "090000";
                double hours = 8;
                int minutes = 60;

                if (userGroup.ArrivePlanned != null && userGroup.ArrivePlanned.Trim() != String.Empty)
                {
                    arrivePlanned = userGroup.ArrivePlanned;
                }
                // The break in minutes always comes from the group, replacing the initial 60. For
                // example, "090000" with Ertek 8 and a 30-minute break gives a leave time 8 hours
                // 30 minutes later.
                minutes = userGroup.WorkTimeBreak;
                if (m_opusFolyJar != null)
                {
                    try
                    {
                        hours = m_opusFolyJar.Ertek;
                    }
                    catch
                    {
                    }
                }

                m_hwAttendance.ArrivePlanned = arrivePlanned;
                DateTime dateTime = Helper.StringToTime(arrivePlanned);
                dateTime = dateTime.AddHours(hours).AddMinutes(minutes);

                m_hwAttendance.LeavePlanned = Helper.TimeToString6(dateTime);
            }
            else
            {
                m_hwAttendance.ArrivePlanned = " ";
                m_hwAttendance.LeavePlanned = " ";
            }
            m_hwAttendance.PlanGenerated = 1;
        }

        /// <summary>
        /// Summary rows report -1, so assignment lookups through Beosztas use that id for them.
        /// </summary>
        public int BerAzon
        {
            get
            {
                if (m_isSummaryAttendance)
                {
                    return -1;
                }
                return m_opusJogviszonyber.BerAzon;
            }
        }

        /// <summary>
        /// Runs the assignment query on every read and stores the result in m_beosztas before
        /// returning it.
        /// </summary>
        public EntitlementAssignment Beosztas
        {
            get
            {
                return m_beosztas = BLL.Management.AssignmentManager.GetActiveAssignmentByEntitlement(Datum, m_session, m_culture, BerAzon);
            }
        }

        public string Keret
        {
            get
            {
                return m_hwAttendance.WorktimeFrame;
            }
            set
            {
                m_hwAttendance.WorktimeFrame = value;
            }
        }

        public string KeretDisplay
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return Helper.CutTooLongString(m_hwAttendance.WorktimeFrame);
                }
                return "";
            }
        }

        /// <summary>
        /// Summary rows, a missing employment record or a missing OpusTorzs all yield an empty
        /// name.
        /// </summary>
        public string NameDisplay
        {
            get
            {
                string nameDisplay = "";

                if (!m_isSummaryAttendance)
                {
                    if (m_opusJogviszonyber != null)
                        if (m_opusJogviszonyber.OpusTorzs != null)
                        {
                            nameDisplay = m_opusJogviszonyber.OpusTorzs.Nev;
                        }
                }

                return nameDisplay;
            }
        }

        public string Id
        {
            get
            {
                if (m_isSummaryAttendance)
                {
                    return "";
                }
                else
                {
                    return m_hwAttendance.AttendanceId.ToString();
                }
            }
        }

        public string Modell
        {
            get
            {
                return m_hwAttendance.WorktimeModell;
            }
            set
            {
                m_hwAttendance.WorktimeModell = value;
            }
        }

        public string ModellDisplay
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return Helper.CutTooLongString(m_hwAttendance.WorktimeModell);
                }
                return "";
            }
        }

        public DateTime Datum
        {
            get
            {
                return m_datum;
            }
        }

        public string DatumDisplay
        {
            get
            {
                return m_datumDisplay;
            }
        }

        public bool DatumReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Builds a CultureInfo from m_culture.Name and takes the first three characters of the
        /// weekday name; for English, Monday becomes "Mon". DayNames is indexed by DayOfWeek, where
        /// Sunday is 0.
        /// </summary>
        public string Nap
        {
            get
            {
                if (!m_isSummaryAttendance)
                {

                    CultureInfo culture = new System.Globalization.CultureInfo(m_culture.Name);
                    return culture.DateTimeFormat.DayNames[(int)(Datum.DayOfWeek)].Substring(0, 3);
                }
                return "";
            }
        }

        /// <summary>
        /// The setter also writes the enum name into the record's DayType.
        /// SetCorrectionByAttendance compares that string with "MU", and Save compares it with
        /// Munkarend Jelleg.
        /// </summary>
        public NapJellege NapJellege
        {
            get
            {
                return m_napJellege;
            }
            set
            {
                m_napJellege = value;
                m_hwAttendance.DayType = value.ToString();
            }
        }

        public bool AbsenceOnWeekendEnabled
        {
            get
            {
                return m_absenceOnWeekendEnabled;
            }
        }


        public string NapJellegeDisplay
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_napJellege.ToString();
                }
                return "";
            }
        }

        public bool NapJellegeReadOnly
        {
            get
            {
                return true;
            }
        }

        public DateTime? Erkezes
        {
            get
            {
                return this.m_erkezes;
            }
            // Setting null stores a single space in the record rather than an empty string; all
            // time setters here follow the same convention.
            set
            {
                this.m_erkezes = value;

                if (value == null)
                {
                    m_hwAttendance.ArrivingTime = " ";
                }
                else
                {
                    m_hwAttendance.ArrivingTime = Helper.TimeToString6(m_erkezes.Value);
                }
            }
        }

        public string DelegationDisplay
        {
            get
            {
                return m_delegationDisplay;
            }
        }

        /// <summary>
        /// Returns 0 when there is no OpusFolyJar, which makes the "hours &lt;= 0" defaults
        /// elsewhere store 0 as well.
        /// </summary>
        public double NapiMunkaido
        {
            get
            {
                if (m_opusFolyJar != null)
                {
                    return m_opusFolyJar.Ertek;
                }
                else
                {
                    return 0;
                }
            }
        }


        public int WorktimeBreakUserGroup
        {
            get { return m_userGroup.WorkTimeBreak; }
        }

        /// <summary>
        /// The getter returns 0 for summary rows or when there is no record; the setter does
        /// nothing without a record.
        /// </summary>
        public double AbsenceHours
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_hwAttendance != null)
                    {
                        return m_hwAttendance.AbsenceHours;
                    }
                }
                return 0;
            }
            set
            {
                if (m_hwAttendance != null)
                {
                    m_hwAttendance.AbsenceHours = value;
                }
            }
        }

        public bool ErkezesReadOnly
        {
            get
            {
                return this.m_erkezesReadOnly;
            }
            set
            {
                this.m_erkezesReadOnly = value;
            }
        }

        /// <summary>
        /// Arrival is shown only when there is no absence and the day is MU; otherwise the result
        /// is empty.
        /// </summary>
        public string ErkezesDisplay
        {
            get
            {
                if (m_hianyzas == "-1" && m_erkezes != null)
                {
                    if (m_napJellege == NapJellege.MU)
                    {
                        return Helper.TimeToStringDisplay(m_erkezes);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                return String.Empty;
            }
        }

        public DateTime? ErkezesTerv
        {
            get
            {
                return m_erkezesTerv;
            }
            set
            {
                m_erkezesTerv = value;

                if (value == null)
                {
                    m_hwAttendance.ArrivePlanned = " ";
                }
                else
                {
                    m_hwAttendance.ArrivePlanned = Helper.TimeToString6(m_erkezesTerv.Value);
                }
            }
        }

        public bool ErkezesTervReadOnly
        {
            get
            {
                return m_erkezesTervReadOnly;
            }
            set
            {
                m_erkezesTervReadOnly = value;
            }
        }

        public string ErkezesTervDisplay
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_hianyzas == "-1" && m_erkezesTerv != null)
                    {
                        if (m_napJellege == NapJellege.MU)
                        {
                            return Helper.TimeToStringDisplay(m_erkezesTerv);
                        }
                        else
                        {
                            return " ";
                        }
                    }
                    return " ";
                }
                return " ";
            }
        }

        public DateTime? Tavozas
        {
            get
            {
                return m_tavozas;
            }
            set
            {
                m_tavozas = value;

                if (value == null)
                {
                    m_hwAttendance.LeavingTime = " ";
                }
                else
                {
                    m_hwAttendance.LeavingTime = Helper.TimeToString6(m_tavozas.Value);
                }
            }
        }

        public bool TavozasReadOnly
        {
            get
            {
                return this.m_tavozasReadOnly;
            }
            set
            {
                this.m_tavozasReadOnly = value;
            }
        }

        public string TavozasDisplay
        {
            get
            {
                if (m_hianyzas == "-1" && m_tavozas != null)
                {
                    if (m_napJellege == NapJellege.MU)
                    {
                        return Helper.TimeToStringDisplay(m_tavozas);
                    }
                    return string.Empty;
                }
                return "";
            }
        }

        public DateTime? TavozasTerv
        {
            get
            {
                return m_tavozasTerv;
            }
            set
            {
                m_tavozasTerv = value;

                if (value == null)
                {
                    m_hwAttendance.LeavePlanned = " ";
                }
                else
                {
                    m_hwAttendance.LeavePlanned = Helper.TimeToString6(m_tavozasTerv.Value);
                }
            }
        }

        public bool TavozasTervReadOnly
        {
            get
            {
                return m_tavozastervReadOnly;
            }
            set
            {
                m_tavozastervReadOnly = value;
            }
        }

        public string TavozasTervDisplay
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_hianyzas == "-1" && m_tavozasTerv != null)
                    {
                        if (m_napJellege == NapJellege.MU)
                        {
                            return Helper.TimeToStringDisplay(m_tavozasTerv);
                        }
                        else
                        {
                            return " ";
                        }
                    }
                    return " ";
                }
                return " ";
            }

        }

        public string Hianyzas
        {
            get
            {
                return m_hianyzas;
            }
            set
            {
                m_hianyzas = value;
                m_hwAttendance.AbsenceType = value;
            }
        }

        public string HianyzasDisplay
        {
            get
            {
                if ("-1" == m_hianyzas)
                {
                    return " ";
                }
                else
                {
                    return m_hianyzas.ToString();
                }
            }
        }

        /// <summary>
        /// Returns false (editable) only when every condition holds. The first group equals
        /// IsTransmittedEditable: the row is not transmitted as 2, or it is a correction, or its
        /// absence matches the OpusBerHianyzas source. The row must also not use a ZalreFen type,
        /// must be an MU day or allow weekend absences, must not be approved, and must not have a
        /// holiday in the approved or home state. Because &amp;&amp; binds tighter than ||, each of
        /// the three difference cases inside the negation is a separate pair.
        /// </summary>
        public bool HianyzasReadOnly
        {
            get
            {
                if ((m_atadva != 2
                    || Korrekcio == 1
                    || !(m_opusBerHianyzas != null && m_hianyzas != m_opusBerHianyzas.HiOka || m_opusBerHianyzas == null && m_hianyzas != "-1" || m_hianyzas == "-1" && m_opusBerHianyzas != null))
                    && m_absenceRecordType != AttendanceAbsenceRecordTypeEnum.ZalreFen
                    && m_absenceRecordType != AttendanceAbsenceRecordTypeEnum.ZalreFenModified
                    && (m_napJellege == NapJellege.MU || m_absenceOnWeekendEnabled)
                    && !Jovahagyva
                    && (m_hwHoliday == null || m_hwHoliday.HolidayStatus != ((int)SzabadsagAllapotokEnum.HaziSzabadsag).ToString())
                    && (m_hwHoliday == null || m_hwHoliday.HolidayStatus != ((int)SzabadsagAllapotokEnum.Jovahagyott).ToString()))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The getter uses the stored break (or the summary total); the setter marks the row
        /// modified and writes the record.
        /// </summary>
        public int MunkaSzunet
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.WorktimeBreak;
                }
                return m_munkaszunetOraSummary;
            }
            set
            {
                m_modified = true;
                m_hwAttendance.WorktimeBreak = value;
            }
        }

        /// <summary>
        /// The break can be edited only on MU days whose group has no default break (0).
        /// </summary>
        public bool MunkaSzunetReadOnly
        {
            get
            {
                if (m_napJellege != NapJellege.MU || m_userGroup.WorkTimeBreak != 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Reading this property can change the record, because CalculateWorkingHours stores the
        /// hours it derives.
        /// </summary>
        public double LedolgozottOra
        {
            get
            {
                return CalculateWorkingHours();
            }
        }

        public bool LedolgozottOraReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Planned hours are the hour difference between the planned times, converted by
        /// m_timeDisplay. The result is 0 for non-MU days, rows with an absence, or a missing
        /// planned time. Summary rows return their total.
        /// </summary>
        public double TervezettOra
        {
            get
            {
                double tervezettOra = 0.0;

                if (!m_isSummaryAttendance)
                {
                    if (m_napJellege == NapJellege.MU)
                    {
                        if (m_hianyzas == "-1")
                        {
                            if (ErkezesTerv == null || TavozasTerv == null)
                            {
                                return tervezettOra;
                            }

                            return (Helper.ConvertHourByTimeDisplayEnum(Helper.GetDiffHours(ErkezesTerv.Value, TavozasTerv.Value), m_timeDisplay));
                        }
                    }
                }
                else
                {
                    tervezettOra = m_tervezettOraSummary;
                }
                return tervezettOra;
            }

        }

        public double OvertimeSummary
        {
            get
            {
                return m_OvertimeSummary;
            }
            set
            {
                m_OvertimeSummary = value;
            }
        }

        public double LedolgozottOraSummary
        {
            get
            {
                return m_ledolgozottOraSummary;
            }
            set
            {
                m_ledolgozottOraSummary = value;
            }
        }

        public double KeszenletOraSummary
        {
            get
            {
                return m_keszenletOraSummary;
            }
            set
            {
                m_keszenletOraSummary = value;
            }
        }

        public double TervezettOraSummary
        {
            get
            {
                return m_tervezettOraSummary;
            }
            set
            {
                m_tervezettOraSummary = value;
            }
        }

        public int MunkaszunetOraSummary
        {
            get
            {
                return m_munkaszunetOraSummary;
            }
            set
            {
                m_munkaszunetOraSummary = value;
            }
        }

        public double PeremOraSummary
        {
            get
            {
                return m_peremOraSummary;
            }
            set
            {
                m_peremOraSummary = value;
            }
        }

        public double UgyeletOraSummary
        {
            get
            {
                return m_ugyeletOraSummary;
            }
            set
            {
                m_ugyeletOraSummary = value;
            }
        }

        public double EgyebJarandosagSummary
        {
            get
            {
                return m_egyebJarandosagSummary;
            }
            set
            {
                m_egyebJarandosagSummary = value;
            }
        }

        /// <summary>
        /// In peremido mode there are two cases. For employees whose Szellemi is "I", nothing is
        /// returned: the record's Comment gets the worked hours above 8 (for example, 9.5 worked
        /// writes 1.5), or " " when there are none. Otherwise actual minus planned hours is stored
        /// and returned only when it exceeds m_peremidoTuloraLimit minutes; for example, 1.0 hour
        /// is 60 minutes, which passes a limit of 30, while anything else stores 0.
        /// </summary>
        private double CalculatePeremidoOvertime()
        {
            double rendkivuliMunkaido;

            if (m_hwAttendance.OpusJogviszonyber.Szellemi == "I" && m_isPeremidoTuloraCalculate)
            {
                double value = LedolgozottOra - 8;
                if (value > 0)
                {
                    m_hwAttendance.Comment = Resources.VTPortal.ResourceManager.GetString("ATTENDANCE_OVERTIMETYPE", m_culture) + ": " + value.ToString();
                }
                else
                {
                    m_hwAttendance.Comment = " ";
                }
            }
            else
            {
                try
                {
                    rendkivuliMunkaido = (TenyOra - TervezettOra);
                }
                catch
                {
                    return 0;
                }

                if ((rendkivuliMunkaido * 60) > m_peremidoTuloraLimit)
                {
                    m_hwAttendance.OvertimeHours = rendkivuliMunkaido;
                    return rendkivuliMunkaido;
                }
                m_hwAttendance.OvertimeHours = 0;
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Summary rows return their total. Peremido mode delegates to CalculatePeremidoOvertime.
        /// With calculation on and plans shown, an MU day without absence returns a positive
        /// actual-minus-planned difference without storing it (9.5 - 8 gives 1.5); a zero or
        /// negative difference stores 0. Every other case returns the stored OvertimeHours. Reading
        /// this property can therefore write the record.
        /// </summary>
        public double Overtime
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_isPeremidoTuloraCalculate)
                    {
                        return CalculatePeremidoOvertime();
                    }
                    else
                    {
                        if (m_isOvertimeCalculated && m_isTervezettVisible)
                        {
                            if (m_napJellege == NapJellege.MU && m_hianyzas == "-1")
                            {
                                if (TervezettOra == 0)
                                {
                                    return 0;
                                }
                                double rendkivuliMunkaido = TenyOra - TervezettOra;
                                if (rendkivuliMunkaido > 0)
                                {
                                    return rendkivuliMunkaido;
                                }
                                else
                                {
                                    m_hwAttendance.OvertimeHours = 0;
                                }
                            }
                        }
                    }

                    return m_hwAttendance.OvertimeHours;
                }
                return m_OvertimeSummary;
            }
            set
            {
                m_hwAttendance.OvertimeHours = value;
            }
        }

        /// <summary>
        /// A missing arrival or leave makes .Value throw, and that exception is turned into 0.
        /// </summary>
        public double TenyOra
        {
            get
            {
                double tenyleges;

                if (!m_isSummaryAttendance)
                {
                    try
                    {
                        tenyleges = Helper.ConvertHourByTimeDisplayEnum(Helper.GetDiffHours(Erkezes.Value, Tavozas.Value), m_timeDisplay);
                    }
                    catch
                    {
                        tenyleges = 0.0;
                    }
                }
                else
                {
                    return 0.0;
                }

                return tenyleges;
            }
        }

        public int ModUserId
        {
            set
            {
                m_hwAttendance.ModUserId = value;
            }
        }

        public bool IsAllowanceReadOnly
        {
            get
            {
                return m_IsUserGroupRoleLeader;
            }
        }

        /// <summary>
        /// With calculated overtime, the field is read-only on MU days and editable on other days.
        /// Without calculated overtime it is always editable.
        /// </summary>
        public bool OvertimeReadOnly
        {
            get
            {
                if (m_isOvertimeCalculated)
                {
                    if (m_napJellege != NapJellege.MU)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The stored "-1" is shown as an empty string; Copy turns an empty string back into "-1".
        /// </summary>
        public string OvertimeJogcim
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_hwAttendance.OvertimeType == "-1")
                    {
                        return "";
                    }
                    return m_hwAttendance.OvertimeType;
                }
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
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.StandbyBegin;
                }
                return "";
            }
            // Empty input is stored as " ". The parsed time goes to m_peremKezd, and values longer
            // than four characters are rewritten in the Helper.TimeToString4 form, which keeps the
            // record in the same format CreateAndSaveHwAttendance uses.
            set
            {
                m_hwAttendance.StandbyBegin = OracleNullString(value);
                m_peremKezd = Helper.StringToTime(m_hwAttendance.StandbyBegin);
                if (!string.IsNullOrEmpty(m_hwAttendance.StandbyBegin) && m_hwAttendance.StandbyBegin.Length > 4)
                {
                    m_hwAttendance.StandbyBegin = Helper.TimeToString4(Helper.StringToTime(m_hwAttendance.StandbyBegin));
                }
            }
        }

        /// <summary>
        /// Builds a JogviszonyBer from the session, the employment record and the three Akod
        /// parameter sets, and returns its MuszakrendId.
        /// </summary>
        public string GetMuszakrendId(AkodParameters munkaidoAkod, AkodParameters muszakrendAkod, AkodParameters specialisAkod)
        {
            JogviszonyBer jogviszonyBer = new JogviszonyBer(m_session, m_opusJogviszonyber, munkaidoAkod, muszakrendAkod, specialisAkod);
            if (jogviszonyBer != null)
            {
                return jogviszonyBer.MuszakrendId;
            }
            return " ";
        }

        public string PeremKezdetDisplay
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_hianyzas == "-1" && m_peremKezd != null)
                    {
                        if (m_napJellege == NapJellege.MU)
                        {
                            return Helper.TimeToStringDisplay(m_peremKezd);
                        }
                        else
                        {
                            return "";
                        }
                    }
                    return "";
                }
                return "";
            }

        }

        public string PeremVegeDisplay
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_hianyzas == "-1" && m_peremVeg != null)
                    {
                        if (m_napJellege == NapJellege.MU)
                        {
                            return Helper.TimeToStringDisplay(m_peremVeg);
                        }
                        else
                        {
                            return "";
                        }
                    }
                    return "";
                }
                return "";
            }

        }

        /// <summary>
        /// Standby begin is editable for Ugyeleti standby, or on any non-MU day; it is read-only on
        /// MU days in the other standby modes.
        /// </summary>
        public bool PeremKezdetReadOnly
        {
            get
            {
                if (m_standbyType == StandbyTypeEnum.Ugyeleti)
                {
                    return false;
                }
                else
                {
                    if (m_napJellege != NapJellege.MU)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        public string PeremVege
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.StandbyFinish;
                }
                return "";
            }
            set
            {
                m_hwAttendance.StandbyFinish = OracleNullString(value);
                m_peremVeg = Helper.StringToTime(m_hwAttendance.StandbyFinish);
                if (!string.IsNullOrEmpty(m_hwAttendance.StandbyFinish) && m_hwAttendance.StandbyFinish.Length > 4)
                {
                    m_hwAttendance.StandbyFinish = Helper.TimeToString4(Helper.StringToTime(m_hwAttendance.StandbyFinish));
                }
            }
        }

        public bool PeremVegeReadOnly
        {
            get
            {
                if (m_standbyType == StandbyTypeEnum.Ugyeleti)
                {
                    return false;
                }
                else
                {
                    if (m_napJellege != NapJellege.MU)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Standby hours are parsed from the record's strings through PeremKezdet and PeremVege,
        /// not from m_peremKezd and m_peremVeg. They are non-zero only on MU days without absence.
        /// </summary>
        public double PeremOra
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    double peremOra = 0;
                    if (m_hianyzas == "-1" && m_napJellege == NapJellege.MU)
                    {
                        DateTime? peremKezd;
                        DateTime? peremVeg;

                        peremKezd = Helper.StringToTimeNull(PeremKezdet);
                        peremVeg = Helper.StringToTimeNull(PeremVege);

                        peremOra = Helper.ConvertHourByTimeDisplayEnum(Helper.GetDiffHours(peremKezd, peremVeg), m_timeDisplay);
                    }
                    return peremOra;
                }
                return m_peremOraSummary;
            }
        }

        public bool KeszenletOraReadOnly
        {
            get
            {
                if (m_standbyType == StandbyTypeEnum.Ugyeleti || m_napJellege != NapJellege.MU)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Ugyeleti standby, and any non-MU day, return the stored hours. Peremido on an MU day
        /// derives them: with no overtime it is standby minus actual hours, otherwise standby minus
        /// planned hours minus overtime (for example, 10 - 8 - 1 gives 1). The read of Overtime can
        /// write the record, and any exception gives 0.
        /// </summary>
        public double KeszenletOra
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_standbyType == StandbyTypeEnum.Ugyeleti || m_napJellege != NapJellege.MU)
                    {
                        return m_hwAttendance.StandbyHours;
                    }
                    else
                    {
                        if (m_standbyType == StandbyTypeEnum.Peremido)
                        {
                            try
                            {
                                if (Overtime == 0)
                                {
                                    return PeremOra - TenyOra;
                                }
                                return (PeremOra - TervezettOra - Overtime);
                            }
                            catch
                            {
                                return 0.0;
                            }
                        }
                        else
                        {
                            return 0.0;
                        }
                    }
                }
                else
                {
                    return m_keszenletOraSummary;
                }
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
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.StandbyType;
                }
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
            get
            {
                return true;
            }
        }

        public string CostCenter
        {
            get
            {
                return m_hwAttendance.CostCentre;
            }
            set
            {
                m_hwAttendance.CostCentre = value;
            }
        }

        /// <summary>
        /// A stored cost centre of "0" is displayed as empty.
        /// </summary>
        public string KoltsegHelyDisplay
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_hwAttendance.CostCentre == "0")
                    {
                        return "";
                    }
                    return Helper.CutTooLongString(m_hwAttendance.CostCentre);
                }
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

        /// <summary>
        /// True exactly when Status is "1". The setter writes "1" or "0" and is ignored on summary
        /// rows.
        /// </summary>
        public bool Jovahagyva
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (m_hwAttendance.Status != "1")
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            set
            {
                if (!m_isSummaryAttendance)
                {
                    string ertek = value ? "1" : "0";
                    m_hwAttendance.Status = ertek;
                }
            }
        }

        public bool IsApprovedHoliday
        {
            get
            {
                return m_isApprovedHoliday;
            }
        }

        /// <summary>
        /// Summary rows report -1. The setter updates only the record, not the m_atadva snapshot.
        /// </summary>
        public int Atadva
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.Transmitted;
                }
                return -1;
            }
            set
            {
                if (!m_isSummaryAttendance)
                {
                    m_hwAttendance.Transmitted = value;
                }
            }
        }

        public int Korrekcio
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.Correction;
                }

                return 0;
            }
            set
            {
                m_hwAttendance.Correction = value;
            }
        }

        public AttendanceAbsenceRecordTypeEnum AbsenceRecordType
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_absenceRecordType;
                }
                return AttendanceAbsenceRecordTypeEnum.PortalGeneral;
            }
        }

        /// <summary>
        /// Corrections of type 2 are always locked. Transmitted rows (1 or 2) are locked for group
        /// role 1, and, when only admins may correct, for anyone who is not an overall admin.
        /// Untransmitted rows are open, and summary rows are locked.
        /// </summary>
        public bool JovahagyvaReadOnly
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    if (Korrekcio == 2)
                    {
                        return true;
                    }
                    else if (Atadva == 1 || Atadva == 2)
                    {
                        if (m_userGroup.Role == 1)
                        {
                            return true;
                        }
                        else if (m_isOnlyAdminMakeCorrection)
                        {
                            if (m_isOverallAdmin)
                            {
                                return false;
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return true;
            }
        }

        public bool IsSummaryAttendance
        {
            get
            {
                return m_isSummaryAttendance;
            }
            set
            {
                m_isSummaryAttendance = value;
            }
        }

        public string Megjegyzes
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.Comment;
                }
                return "";
            }
            set
            {
                m_hwAttendance.Comment = OracleNullString(value);
            }
        }

        public double HivatalosMunkaora
        {
            get
            {
                return m_hivatalosMunkaora;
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
            get
            {
                return m_modified;
            }
            set
            {
                m_modified = value;
            }
        }

        public string Elteres
        {
            get
            {
                return m_elteres;
            }
            set
            {
                m_elteres = value;
            }
        }

        public bool IsHolidayActual()
        {
            if (m_hwHoliday != null)
            {
                return VTPortal.BLL.Entities.Holiday.IsHolidayActual(Helper.StringToSzabadsagAllapotokEnum(m_hwHoliday.HolidayStatus));
            }
            return false;
        }

        /// <summary>
        /// Stores and returns worked hours. When both times are known and there is no full-day or
        /// half-day absence, the value is the time difference minus the break in hours, rounded to
        /// 2 places, minus the hour rows flagged as working hours. For example, 9 hours with a
        /// 30-minute break gives 8.5, and a 1.5-hour working-hour row leaves 7.0. Any other case
        /// stores 0.
        /// </summary>
        private double CalculateWorkingHours()
        {
            if (!m_isSummaryAttendance)
            {
                double workingHourGross, ledolgozottOra;
                int i;
                //mindket ido megvan
                if (Erkezes != null && Tavozas != null
                    && AbsenceTypeFlag != AttendanceTypeFlag.FullStack && AbsenceTypeFlag != AttendanceTypeFlag.HalfDayAbsence)
                {
                    workingHourGross = 0;

                    workingHourGross = Math.Round(Helper.GetDiffHours(Erkezes.Value, Tavozas.Value) - MunkaSzunet / 60.0, 2);

                    if (AttendanceHourList.Count != 0)
                    {
                        ledolgozottOra = 0;
                        for (i = 0; i < AttendanceHourList.Count; i++)
                        {
                            if (AttendanceHourList[i].AttendanceHourTypeFlag == AttendanceHourTypeFlag.WorkingHour)
                            {
                                ledolgozottOra += AttendanceHourList[i].AttendanceHours;
                            }
                        }
                        workingHourGross -= Math.Round(ledolgozottOra, 2);
                    }

                    // A negative result is not stored, so the previous value stays; a changed,
                    // non-negative result marks the row modified.
                    if (workingHourGross != m_hwAttendance.WorkingHours && workingHourGross >= 0)
                    {
                        m_hwAttendance.WorkingHours = workingHourGross;
                        m_modified = true;
                    }
                }
                else
                {
                    m_hwAttendance.WorkingHours = 0;
                }

                return m_hwAttendance.WorkingHours;
            }
            else
            {
                return m_ledolgozottOraSummary;
            }
        }

        /// <summary>
        /// Shown only when the actual time, the planned time and the entry-movement time are all
        /// known and an entry movement exists.
        /// </summary>
        public bool ErkezesBeoosztasBtnVisible
        {
            get
            {
                bool visible = true;

                if (Erkezes == null || ErkezesTerv == null || ErkezesBelepteto == null || !HasEntryMovement())
                {
                    visible = false;
                }

                return visible;
            }
        }

        public bool TavozasBeoosztasBtnVisible
        {
            get
            {
                bool visible = true;

                if (Tavozas == null || TavozasTerv == null || TavozasBelepteto == null || !HasEntryMovement())
                {
                    visible = false;
                }

                return visible;
            }
        }

        public bool MemeberOfRoleBoundAlwaysEditGroup
        {
            get
            {
                return m_isMemeberOfRoleBoundAlwaysEditGroup;
            }
        }

        /// <summary>
        /// Entry and exit times parsed from the entry movement's MoveOut and MoveIn; null when
        /// there is no movement.
        /// </summary>
        public DateTime? TavozasBelepteto
        {
            get
            {
                if (m_hwEntryMovement != null)
                {
                    return Helper.StringToTime(m_hwEntryMovement.MoveOut);
                }
                return null;
            }
        }

        public string TavozasBeleptetoDisplay
        {
            get
            {
                return Helper.TimeToStringDisplay(TavozasBelepteto);
            }
        }

        public DateTime? ErkezesBelepteto
        {
            get
            {
                if (m_hwEntryMovement != null)
                {
                    return Helper.StringToTime(m_hwEntryMovement.MoveIn);
                }
                return null;
            }
        }

        public string ErkezesBeleptetoDisplay
        {
            get
            {
                return Helper.TimeToStringDisplay(ErkezesBelepteto);
            }
        }


        public string UgyeletKezdet
        {
            get
            {
                return m_hwAttendance.DutyBegin;
            }
            // Stores " " for empty input. Unlike PeremKezdet, a longer value is cut to its first
            // four characters rather than reformatted.
            set
            {
                m_hwAttendance.DutyBegin = OracleNullString(value);
                m_DutyBegin = Helper.StringToTime(m_hwAttendance.DutyBegin);
                if (!string.IsNullOrEmpty(m_hwAttendance.DutyBegin) && m_hwAttendance.DutyBegin.Length > 4)
                {
                    m_hwAttendance.DutyBegin = m_hwAttendance.DutyBegin.Substring(0, 4);
                }
            }
        }

        public string UgyeletKezdetDisplay
        {
            get
            {
                if (m_DutyBegin != null)
                {
                    return Helper.TimeToStringDisplay(m_DutyBegin);
                }
                return " ";
            }
        }

        public string UgyeletVege
        {
            get
            {
                return m_hwAttendance.DutyFinish;
            }
            set
            {
                m_hwAttendance.DutyFinish = OracleNullString(value);
                m_DutyFinish = Helper.StringToTime(m_hwAttendance.DutyFinish);
                if (!string.IsNullOrEmpty(m_hwAttendance.DutyFinish) && m_hwAttendance.DutyFinish.Length > 4)
                {
                    m_hwAttendance.DutyFinish = m_hwAttendance.DutyFinish.Substring(0, 4);
                }
            }
        }

        public string UgyeletVegeDisplay
        {
            get
            {
                if (m_DutyFinish != null)
                {
                    return Helper.TimeToStringDisplay(m_DutyFinish);
                }
                return " ";
            }
        }

        /// <summary>
        /// The day type can be changed only when modification is allowed and there is a Munkarend
        /// record or a constellation connection.
        /// </summary>
        public bool DayTypeEnabled
        {
            get
            {
                if (m_opusMunkarend != null || m_constellationConnectionEnabled)
                {
                    if (m_isDayTypeModify)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reading this on a non-summary row sets m_modified, so merely displaying it marks the row
        /// as changed.
        /// </summary>
        public double UgyeletOra
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    m_modified = true;
                    return m_hwAttendance.DutyHours;
                }
                return m_ugyeletOraSummary;
            }
            set
            {
                m_hwAttendance.DutyHours = value;
            }
        }

        public bool UgyeletOraReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool EgyebJarandosagReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool DayTypeChanged
        {
            get
            {
                return m_dayTypeIsChanged;
            }
            set
            {
                m_dayTypeIsChanged = value;
            }
        }

        public bool AttendanceTypeFlagChangedToNoneOrHour
        {
            get
            {
                return m_attendanceTypeFlagChangedToNoneOrHour;
            }
            set
            {
                m_attendanceTypeFlagChangedToNoneOrHour = value;
            }
        }


        public string UgyeletJogcim
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.DutyType;
                }
                return "";
            }
            set
            {
                m_hwAttendance.DutyType = value;
            }
        }

        public string EgyebJarandosagJogcim
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return m_hwAttendance.RemunerationType;
                }
                return "";
            }
            set
            {
                m_hwAttendance.RemunerationType = value;
            }
        }

        /// <summary>
        /// Reading this on a non-summary row sets m_modified, as UgyeletOra does.
        /// </summary>
        public double EgyebJarandosag
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    m_modified = true;
                    return m_hwAttendance.Remuneration;
                }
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
                if (m_hwAttendance != null && !string.IsNullOrEmpty(m_hwAttendance.Plant))
                {
                    return m_hwAttendance.Plant;
                }
                return "";
            }
            set
            {
                m_hwAttendance.Plant = value;
            }
        }

        /// <summary>
        /// Built once from the record's hour rows and owned by this instance; its listener is this
        /// object. The loading adds are bracketed by Suspend and Resume. The listener's Add appends
        /// to the same HwAttendanceHourList these rows were read from.
        /// </summary>
        public VtpList<AttendanceHour> AttendanceHourList
        {
            get
            {
                if (m_AttendanceHourList == null)
                {
                    m_AttendanceHourList = new VtpList<AttendanceHour>(this);
                    if (m_hwAttendance != null)
                    {
                        IList<HwAttendanceHour> hwAttendanceHourList;
                        hwAttendanceHourList = m_hwAttendance.HwAttendanceHourList;
                        if (hwAttendanceHourList != null)
                        {
                            m_AttendanceHourList.Suspend();
                            foreach (HwAttendanceHour hwAttendanceHour in hwAttendanceHourList)
                            {
                                m_AttendanceHourList.Add(new AttendanceHour(m_session, this, hwAttendanceHour, m_culture));
                            }
                            m_AttendanceHourList.Resume();
                        }
                    }
                }
                return m_AttendanceHourList;
            }
        }

        /// <summary>
        /// Returns the live record, not a copy, so changes made by the caller go through the next
        /// Save.
        /// </summary>
        public HwAttendance GetDalAttendance()
        {
            return m_hwAttendance;
        }


        /// <summary>
        /// The raw integer stored in the record, cast to the enum; None when there is no record,
        /// and the setter does nothing without one.
        /// </summary>
        public AttendanceTypeFlag AbsenceTypeFlag
        {
            get
            {
                if (m_hwAttendance != null)
                {
                    return (AttendanceTypeFlag)m_hwAttendance.AbsenceTypeFlag;
                }
                return AttendanceTypeFlag.None;
            }
            set
            {
                if (m_hwAttendance != null)
                {
                    m_hwAttendance.AbsenceTypeFlag = Convert.ToInt32(value);
                }
            }
        }

        public AttendanceTypeFlag CostCentreTypeFlag
        {
            get
            {
                if (m_hwAttendance != null)
                {
                    return (AttendanceTypeFlag)m_hwAttendance.CostCentreTypeFlag;
                }
                return AttendanceTypeFlag.None;
            }
            set
            {
                if (m_hwAttendance != null)
                {
                    m_hwAttendance.CostCentreTypeFlag = Convert.ToInt32(value);
                }
            }
        }

        /// <summary>
        /// These bool properties store 1 or 0 in the record and read anything other than 1 as
        /// false.
        /// </summary>
        public bool FlagSigned
        {
            get
            {
                if (m_hwAttendance != null)
                {
                    return (m_hwAttendance.FlagSigned == 1);
                }
                return false;
            }
            set
            {
                if (m_hwAttendance != null)
                {
                    m_hwAttendance.FlagSigned = value ? 1 : 0;
                }
            }
        }

        public bool PlanGenerated
        {
            get
            {
                if (m_hwAttendance != null)
                {
                    return (m_hwAttendance.PlanGenerated == 1);
                }
                return false;
            }
            set
            {
                if (m_hwAttendance != null)
                {
                    m_hwAttendance.PlanGenerated = value ? 1 : 0;
                }
            }
        }

        public bool TravelTime
        {
            get
            {
                if (m_hwAttendance != null)
                {
                    return (m_hwAttendance.TravelTime == 1);
                }
                return false;
            }
            set
            {
                if (m_hwAttendance != null)
                {
                    m_hwAttendance.TravelTime = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// A stored value of six characters after trimming is formatted for display; any other
        /// value is returned as stored.
        /// </summary>
        public string RealWorkStart
        {
            get
            {
                if (m_hwAttendance != null)
                {
                    if (!string.IsNullOrEmpty(m_hwAttendance.RealWorkStart) && m_hwAttendance.RealWorkStart.Trim().Length == 6)
                    {
                        return Helper.StrinToStringDisplay(m_hwAttendance.RealWorkStart);
                    }

                    return m_hwAttendance.RealWorkStart;
                }
                return "";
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
                if (m_hwAttendance != null)
                {
                    if (!string.IsNullOrEmpty(m_hwAttendance.RealWorkEnd) && m_hwAttendance.RealWorkEnd.Trim().Length == 6)
                    {
                        return Helper.StrinToStringDisplay(m_hwAttendance.RealWorkEnd);
                    }

                    return m_hwAttendance.RealWorkEnd;
                }
                return "";
            }
            set
            {
                m_hwAttendance.RealWorkEnd = value;
            }
        }

        /// <summary>
        /// Returns false when the construction-time Transmitted is 2, the row is not a correction,
        /// and the absence differs from its OpusBerHianyzas source. For example, a stored "A"
        /// against HiOka "B", or any absence with no source, or no absence against an existing
        /// source.
        /// </summary>
        public bool IsTransmittedEditable
        {
            get
            {
                if (m_atadva == 2 && Korrekcio != 1 && (m_opusBerHianyzas != null && m_hianyzas != m_opusBerHianyzas.HiOka || m_opusBerHianyzas == null && m_hianyzas != "-1" || m_hianyzas == "-1" && m_opusBerHianyzas != null))
                {
                    return false;
                }
                return true;
            }
        }

        public bool IsApprovable
        {
            get
            {
                if (!m_isSummaryAttendance)
                {
                    return IsApprovablePar(Atadva, NapJellege, AbsenceTypeFlag, Erkezes, Tavozas, m_absenceRecordType, m_isApprovedHoliday);
                }
                return false;
            }
        }

        /// <summary>
        /// Compares the stored absence with OpusBerHianyzas HiOka when that exists; otherwise, for
        /// an approved or home holiday, with the holiday entitlement code. No record gives false.
        /// </summary>
        public bool CheckAttendanceAbsenceDiff()
        {
            bool diffFlag = false;

            if (m_hwAttendance != null)
            {
                if (m_opusBerHianyzas != null)
                {
                    if (m_hwAttendance.AbsenceType != m_opusBerHianyzas.HiOka)
                    {
                        diffFlag = true;
                    }
                }
                else if (m_hwHoliday != null)
                {
                    if (m_hwHoliday.HolidayStatus == ((int)SzabadsagAllapotokEnum.Jovahagyott).ToString() || m_hwHoliday.HolidayStatus == ((int)SzabadsagAllapotokEnum.HaziSzabadsag).ToString())
                    {
                        if (m_hwAttendance.AbsenceType != m_holidayEntitlement)
                        {
                            diffFlag = true;
                        }
                    }
                }
            }
            return diffFlag;
        }

        /// <summary>
        /// Order matters: the break reset for flag changes and the hours refresh run first, so the
        /// day-type sync and correction checks see current values. Next come day-type clean-up,
        /// correction marking and the "-1" normalisation, then audit fields, the half-day flag,
        /// persisting, clearing m_modified and evicting. loggedUserId must parse as an integer for
        /// ModUserId.
        /// </summary>
        public void Save(string loggedUserId, IDictionary<string, AbsenceParameters> absenceParameters)
        {
            SetAttendanceIfAttendanceTypeFlagChanged();
            CalculateWorkingHours();

            // A day type changed on the record is copied back into the Munkarend row and saved,
            // but only when day type changes are allowed.
            if (m_hwAttendance != null && m_opusMunkarend != null && m_hwAttendance.DayType != m_opusMunkarend.Jelleg && m_isDayTypeModify)
            {
                m_opusMunkarend.Jelleg = m_hwAttendance.DayType;
                PortalHolidayManager.SaveOpusMunkarend(loggedUserId, m_session, m_opusMunkarend);
            }
            if (m_hwAttendance != null)
            {
                SetAttendanceIfDayTypeChanged(absenceParameters);
                SetCorrectionByAttendance(m_hwAttendance);
                SetEntitlement(m_hwAttendance);

                m_hwAttendance.ModUserId = Convert.ToInt32(loggedUserId);
                m_hwAttendance.ModDate = Helper.DateToString(System.DateTime.Now);
                m_hwAttendance.ModTime = Helper.TimeToString6(System.DateTime.Now);

                // The half-day flag for SaveAttendance comes from m_absenceParameters. The
                // absenceParameters argument is used only for the day-type clean-up above.
                bool halfDayAbsence = false;
                if (m_hwAttendance.AbsenceType != "-1" && m_hwAttendance.AbsenceType.Trim() != "")
                {
                    AbsenceParameters absenceParameters2;
                    m_absenceParameters.TryGetValue(m_hwAttendance.AbsenceType, out absenceParameters2);
                    if (absenceParameters2 != null && absenceParameters2.DayType == "3")
                    {
                        halfDayAbsence = true;
                    }
                }

                PortalHolidayManager.SaveAttendance(loggedUserId, m_session, m_hwAttendance, halfDayAbsence);
                m_modified = false;
                // Evicting detaches the record from the NHibernate session, so later edits are
                // stored only by the next explicit Save.
                m_session.Evict(m_hwAttendance);
            }
        }

        /// <summary>
        /// Empties the record's hour rows from the last index down; the cached AttendanceHourList
        /// wrapper is not touched.
        /// </summary>
        public void RemoveHwAttendanceHourList()
        {
            if (m_hwAttendance != null)
            {
                if (m_hwAttendance.HwAttendanceHourList != null)
                {
                    for (int i = m_hwAttendance.HwAttendanceHourList.Count - 1; i >= 0; i--)
                    {
                        m_hwAttendance.HwAttendanceHourList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only after a day-type change. A full-day or half-day absence is dropped when
        /// weekend absences are disabled or its parameter DayType text does not contain the new day
        /// type's name. Legal absences lose their hour rows. Non-MU days lose all four times, and
        /// worked hours are then recalculated to 0.
        /// </summary>
        private void SetAttendanceIfDayTypeChanged(IDictionary<string, AbsenceParameters> absenceParameters)
        {
            if (m_dayTypeIsChanged)
            {
                if (AbsenceTypeFlag == AttendanceTypeFlag.FullStack || AbsenceTypeFlag == AttendanceTypeFlag.HalfDayAbsence)
                {
                    if (absenceParameters.ContainsKey(Hianyzas))
                    {
                        AbsenceParameters ap = absenceParameters[Hianyzas];
                        if (!m_absenceOnWeekendEnabled || ap.DayType.IndexOf(NapJellegeDisplay) < 0)
                        {
                            AbsenceTypeFlag = AttendanceTypeFlag.None;
                            Hianyzas = "-1";
                            AbsenceHours = 0;
                        }
                    }
                }
                else if (AbsenceTypeFlag == AttendanceTypeFlag.LegalAbsence)
                {
                    for (int i = m_hwAttendance.HwAttendanceHourList.Count - 1; i >= 0; i--)
                    {
                        m_hwAttendance.HwAttendanceHourList.RemoveAt(i);
                    }

                    AbsenceTypeFlag = AttendanceTypeFlag.None;

                    AbsenceHours = 0;
                }
                if (NapJellege != NapJellege.MU)
                {
                    Erkezes = null;
                    Tavozas = null;
                    ErkezesTerv = null;
                    TavozasTerv = null;
                    CalculateWorkingHours();
                }
            }
        }

        /// <summary>
        /// Only the break is reset here (group default on MU days, 0 otherwise); the flag itself
        /// stays set until changed from outside.
        /// </summary>
        private void SetAttendanceIfAttendanceTypeFlagChanged()
        {
            if (m_attendanceTypeFlagChangedToNoneOrHour && m_hwAttendance != null && m_userGroup != null)
            {
                if (m_napJellege == NapJellege.MU)
                {
                    MunkaSzunet = m_userGroup.WorkTimeBreak;
                }
                else
                {
                    MunkaSzunet = 0;
                }
            }
        }

        /// <summary>
        /// Whitespace-only and empty codes become "-1"; null and real codes pass through unchanged.
        /// </summary>
        private string SetEntitlementEmpty(string entitlement)
        {
            if (entitlement != null && entitlement.Trim() == string.Empty)
            {
                return "-1";
            }
            return entitlement;
        }

        /// <summary>
        /// Normalises the five type codes so that none is stored blank; " " becomes "-1".
        /// </summary>
        private void SetEntitlement(HwAttendance attendance)
        {
            attendance.AbsenceType = SetEntitlementEmpty(attendance.AbsenceType);
            attendance.DutyType = SetEntitlementEmpty(attendance.DutyType);
            attendance.OvertimeType = SetEntitlementEmpty(attendance.OvertimeType);
            attendance.RemunerationType = SetEntitlementEmpty(attendance.RemunerationType);
            attendance.StandbyType = SetEntitlementEmpty(attendance.StandbyType);
        }

        private string PlanCorrectionCheckString
        {
            get
            {
                return m_planCorrectionCheckString;
            }
            set
            {
                m_planCorrectionCheckString = value;
            }
        }

        private string FactCorrectionCheckString
        {
            get
            {
                return m_factCorrectionCheckString;
            }
            set
            {
                m_factCorrectionCheckString = value;
            }
        }

        public int UserGroupShift
        {
            get { return m_userGroup.Shift; }
        }

        /// <summary>
        /// Leaves existing corrections alone. A row whose plan was transmitted and approved
        /// (Transmitted 1, PlanGenerated 1, Status "1") becomes correction 1, transmitted 2 if any
        /// of these holds: raw flag 1 with an absence other than the holiday entitlement and the
        /// OpusBerHianyzas code; raw flag 2; any overtime, standby, duty or remuneration; or an MU
        /// day whose plan and fact check strings differ. A fact-transmitted row, or a transmitted
        /// row without a generated plan, is marked only when its fact check differs from the
        /// baseline.
        /// </summary>
        private void SetCorrectionByAttendance(HwAttendance attendance)
        {
            if (attendance.Correction != 1)
            {
                if (attendance.Transmitted == 1 && attendance.PlanGenerated == 1 && attendance.Status == "1")
                {
                    // plan transmitted
                    if (attendance.AbsenceTypeFlag == 1)
                    {
                        if (attendance.AbsenceType.Trim() != m_holidayEntitlement && (m_opusBerHianyzas == null || (m_opusBerHianyzas != null && m_opusBerHianyzas.HiOka.Trim() != attendance.AbsenceType.Trim())))
                        {
                            attendance.Correction = 1;
                            attendance.Transmitted = 2;
                        }
                    }
                    else if (attendance.AbsenceTypeFlag == 2)
                    {
                        attendance.Correction = 1;
                        attendance.Transmitted = 2;
                    }
                    else if (!(attendance.OvertimeHours == 0 && attendance.StandbyHours == 0 && attendance.DutyHours == 0 && attendance.Remuneration == 0))
                    {
                        attendance.Correction = 1;
                        attendance.Transmitted = 2;
                    }
                    else if (attendance.DayType == "MU" && this.GeneratePlanCorrectionCheck(true) != this.GeneratePlanCorrectionCheck(false))
                    {
                        attendance.Correction = 1;
                        attendance.Transmitted = 2;
                    }
                }
                else if (attendance.Transmitted == 2 || (attendance.Transmitted == 1 && attendance.PlanGenerated == 0))
                {
                    // Fact transmitted or plan generated
                    if (FactCorrectionCheckString != GenerateFactCorrectionCheck())
                    {
                        attendance.Correction = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty input becomes a single space, which the record uses throughout for an
        /// empty value.
        /// </summary>
        protected string OracleNullString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return " ";
            }
            return str;
        }

        public bool HasAttendance()
        {
            return m_hasHwAttendance;
        }

        public bool HasEntryMovement()
        {
            return m_hasHwEntryMovement;
        }

        public bool HasHoliday()
        {
            return m_hasHwHoliday;
        }

        public bool HasBerHianyzas()
        {
            return m_hasOpusBerHianyzas;
        }

        public bool HasMunkaterv()
        {
            return m_hasOpusMunkaterv;
        }

        /// <summary>
        /// Sets arrival and leave editability by role: bound, always-edit and leader roles can
        /// edit, the unbound role cannot, and any other role keeps the default false values. Only
        /// the always-edit role sets the membership flag.
        /// </summary>
        private void ApplyGroupRole(GroupRoleEnum role)
        {
            switch (role)
            {
                case GroupRoleEnum.GroupBound:
                    ApplyGroupBoundRole();
                    break;
                case GroupRoleEnum.GroupUnBound:
                    ApplyGroupUnBoundRole();
                    break;
                case GroupRoleEnum.GroupBondAlwaysEdit:
                    ApplyGroupBoundAlwaysEditRole();
                    break;
                case GroupRoleEnum.Leader:
                    ApplyGroupLeaderRole();
                    break;
                default:
                    break;
            }
        }

        private void ApplyGroupBoundRole()
        {
            ErkezesReadOnly = false;
            TavozasReadOnly = false;
        }

        private void ApplyGroupUnBoundRole()
        {
            ErkezesReadOnly = true;
            TavozasReadOnly = true;
        }

        private void ApplyGroupBoundAlwaysEditRole()
        {
            ErkezesReadOnly = false;
            TavozasReadOnly = false;
            m_isMemeberOfRoleBoundAlwaysEditGroup = true;
        }

        private void ApplyGroupLeaderRole()
        {
            ErkezesReadOnly = false;
            TavozasReadOnly = false;
        }

        /// <summary>
        /// Concatenates the fact fields (frame, day type, hours and their types, stored absence for
        /// Portal types, flags, cost centre and the hour rows) into one string. A change to any of
        /// them changes the string. Actual times are included only for frame "1". Number-to-string
        /// conversions use the current culture.
        /// </summary>
        public string GenerateFactCorrectionCheck()
        {
            string check = m_hwAttendance.WorktimeFrame;

            if (m_hwAttendance.WorktimeFrame == "1")
            {
                check +=
                      m_erkezes.ToString()
                    + m_tavozas.ToString();
            }

            check +=
                  m_napJellege.ToString()
                + m_hwAttendance.WorkingHours.ToString()
                + m_hwAttendance.OvertimeHours.ToString() + m_hwAttendance.OvertimeType
                + m_hwAttendance.StandbyHours.ToString() + m_hwAttendance.StandbyType
                + m_hwAttendance.DutyHours.ToString() + m_hwAttendance.DutyType
                + ((m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalTransmitted
                || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.PortalGeneral) ? m_hwAttendance.AbsenceType : "")
                + m_hwAttendance.AbsenceTypeFlag.ToString()
                + m_hwAttendance.CostCentre
                + m_hwAttendance.CostCentreTypeFlag.ToString();

            if (m_hwAttendance.HwAttendanceHourList != null)
            {
                foreach (HwAttendanceHour attendanceHour in m_hwAttendance.HwAttendanceHourList)
                {
                    check += attendanceHour.AttendanceHoursType.ToString() + attendanceHour.AttendanceHours.ToString();
                }
            }

            return check;
        }

        /// <summary>
        /// With plan true the string describes the planned side, otherwise the actual side. For
        /// frame "0" the plan side is planned hours minus break and the fact side is stored
        /// WorkingHours; for other frames both sides are the raw time strings. For example, a plan
        /// of 8.5 hours with a 30-minute break gives "08", equal to a fact of 8 worked hours.
        /// </summary>
        public string GeneratePlanCorrectionCheck(bool plan)
        {
            string check = m_hwAttendance.WorktimeFrame;

            if (plan)
            {
                if (m_hwAttendance.WorktimeFrame == "0")
                {
                    double tarifaleOra = 0;
                    if (NapJellege == NapJellege.MU)
                    {
                        if (ErkezesTerv != null && TavozasTerv != null)
                        {
                            tarifaleOra = Math.Round(Helper.GetDiffHours(ErkezesTerv.Value, TavozasTerv.Value) - (MunkaSzunet == 0 ? 0 : MunkaSzunet / 60.0), 2);
                            check += tarifaleOra.ToString();
                        }
                    }
                }
                else
                {
                    check +=
                          m_hwAttendance.ArrivePlanned
                        + m_hwAttendance.LeavePlanned;
                }
            }
            else
            {
                if (m_hwAttendance.WorktimeFrame == "0")
                {
                    check += m_hwAttendance.WorkingHours.ToString();
                }
                else
                {
                    check +=
                      m_hwAttendance.ArrivingTime
                    + m_hwAttendance.LeavingTime;
                }
            }

            return check;
        }

        /// <summary>
        /// Copies times, standby, duty, overtime, remuneration, break, frame, model and absence
        /// hours from another row, and clears approval. The absence code and the day type are not
        /// copied. Overtime and standby are read through the source's getters, which may calculate
        /// and write the source record. Empty type codes are stored as "-1", and plant and cost
        /// centre are copied only on request.
        /// </summary>
        public void Copy(Attendance copiedAttendance, bool isCopyPlant, bool isCopyCostCenter)
        {
            m_modified = true;
            Jovahagyva = false;

            Erkezes = copiedAttendance.Erkezes;
            Tavozas = copiedAttendance.Tavozas;
            ErkezesTerv = copiedAttendance.ErkezesTerv;
            TavozasTerv = copiedAttendance.TavozasTerv;

            UgyeletKezdet = copiedAttendance.UgyeletKezdet;
            UgyeletVege = copiedAttendance.UgyeletVege;
            m_hwAttendance.DutyHours = copiedAttendance.UgyeletOra;
            m_hwAttendance.DutyType = copiedAttendance.UgyeletJogcim;
            m_hwAttendance.OvertimeHours = copiedAttendance.Overtime;
            m_hwAttendance.OvertimeType = (copiedAttendance.OvertimeJogcim == "" ? "-1" : copiedAttendance.OvertimeJogcim);
            PeremKezdet = copiedAttendance.PeremKezdet;
            PeremVege = copiedAttendance.PeremVege;
            m_hwAttendance.StandbyHours = copiedAttendance.KeszenletOra;
            m_hwAttendance.StandbyType = (copiedAttendance.KeszenletJogcim == "" ? "-1" : copiedAttendance.KeszenletJogcim);
            m_hwAttendance.WorktimeBreak = copiedAttendance.MunkaSzunet;
            m_hwAttendance.WorktimeFrame = copiedAttendance.Keret;
            m_hwAttendance.WorktimeModell = copiedAttendance.Modell;
            m_hwAttendance.Remuneration = copiedAttendance.EgyebJarandosag;
            m_hwAttendance.RemunerationType = (copiedAttendance.EgyebJarandosagJogcim == "" ? "-1" : copiedAttendance.EgyebJarandosagJogcim);

            m_hwAttendance.AbsenceHours = copiedAttendance.AbsenceHours;

            if (isCopyPlant)
            {
                m_hwAttendance.Plant = copiedAttendance.Uzem;
            }
            if (isCopyCostCenter)
            {
                m_hwAttendance.CostCentre = copiedAttendance.CostCenter;
            }
        }

        private int DecodeZalrefenWorktimeBreak(int zalrefenWorktimeBreak)
        {
            switch (zalrefenWorktimeBreak)
            {
                case -1:
                    return 0;
                case 0:
                    return 20;
                case 1:
                    return 25;
                case 2:
                    return 30;
                case 3:
                    return 35;
                case 4:
                    return 40;
                case 5:
                    return 45;
                case 6:
                    return 50;
                case 7:
                    return 55;
                case 8:
                    return 60;
                default:
                    return 60;
            }
        }

        /// <summary>
        /// Deep-copies the record with BinaryFormatter, so HwAttendance must be serializable, and
        /// returns null if that fails. It then runs the full constructor on the copy with cloning
        /// set, so the constructor's final save is skipped. The copy is still normalised exactly
        /// like a freshly loaded row.
        /// </summary>
        public Attendance Clone(string loggedUserId)
        {
            HwAttendance eClonedAttendance = null;
            System.Runtime.Serialization.IFormatter oFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.Stream memory_stream = new System.IO.MemoryStream();
            using (memory_stream)
            {
                try
                {
                    oFormatter.Serialize(memory_stream, m_hwAttendance);
                    memory_stream.Seek(0, System.IO.SeekOrigin.Begin);
                    eClonedAttendance = (HwAttendance)oFormatter.Deserialize(memory_stream);
                }
                catch
                {
                    return null;
                }
                memory_stream.Close();
            }

            Attendance copiedAttendance = new Attendance(loggedUserId, m_isOverallAdmin, m_session, m_culture, m_opusNaptar, m_opusMunkarend, m_opusFolyJar, eClonedAttendance, m_hwEntryMovement, m_hwHoliday, m_opusJogviszonyber,
                m_opusBerHianyzas, m_userGroup, m_isOvertimeCalculated, m_isZalreFenConnection, m_isTervezettVisible, m_isBeosztasUsing, m_isOnlyAdminMakeCorrection, m_isUserGroupHistory, m_isDayTypeModify, m_dayFrom, m_timeDisplay, m_standbyType,
                m_hivatalosMunkaora, m_defaultZalrefenOvetimeType, true, this.PlanGenerated
                , m_dtOpusTargyhoFirstDay, m_DefaultWorkTimeBreak, m_isPlanModify, m_absenceRecordType, m_holidayEntitlement, m_absenceOnWeekendEnabled, m_constellationConnectionEnabled, m_absenceParameters
                , m_costCenter, m_isCostCenterEditable, m_isPeremidoTuloraCalculate, m_peremidoTuloraLimit, m_delegationDisplay, this.m_planValue);

            if (eClonedAttendance != null)
            {
                return copiedAttendance;
            }
            return null;
        }

        /// <summary>
        /// Sets planned times and returns whether any of them changed. With assignments, the plan
        /// is the item's times for the date, or none. Otherwise group defaults apply to records
        /// without a generated plan, and only replace a value when plans are not modifiable or the
        /// value is still empty. Non-MU days end with no plan on this path.
        /// </summary>
        private bool SetTervezett(VtpUserGroup userGroup)
        {
            bool saveRequired = false;

            if (m_isBeosztasUsing)
            {
                if (Beosztas != null && Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                {
                    saveRequired = saveRequired || (ErkezesTerv != Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].ArrivingTime));
                    ErkezesTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].ArrivingTime);

                    saveRequired = saveRequired || (TavozasTerv != Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].LeavingTime));
                    TavozasTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].LeavingTime);
                }
                else
                {
                    saveRequired = saveRequired || ErkezesTerv != null;
                    saveRequired = saveRequired || TavozasTerv != null;

                    ErkezesTerv = null;
                    TavozasTerv = null;
                }
            }
            else
            {
                if (userGroup.ArrivePlanned != null && m_hwAttendance.PlanGenerated != 1)
                {
                    if (!m_isPlanModify || m_erkezesTerv == null)
                    {
                        saveRequired = saveRequired || ErkezesTerv != Helper.StringToTimeNull(userGroup.ArrivePlanned);
                        ErkezesTerv = Helper.StringToTimeNull(userGroup.ArrivePlanned);
                    }
                }

                if (userGroup.LeavePlanned != null && m_hwAttendance.PlanGenerated != 1)
                {
                    if (!m_isPlanModify || m_tavozasTerv == null)
                    {
                        saveRequired = saveRequired || TavozasTerv != Helper.StringToTimeNull(userGroup.LeavePlanned);
                        TavozasTerv = Helper.StringToTimeNull(userGroup.LeavePlanned);
                    }
                }

                if (m_isPlanModify)
                {
                    m_erkezesTervReadOnly = false;
                    m_tavozastervReadOnly = false;
                }
                else
                {
                    m_erkezesTervReadOnly = true;
                    m_tavozastervReadOnly = true;
                }

                if (m_napJellege != NapJellege.MU)
                {
                    saveRequired = saveRequired || ErkezesTerv != null;
                    saveRequired = saveRequired || TavozasTerv != null;

                    ErkezesTerv = null;
                    TavozasTerv = null;
                }
            }
            return saveRequired;
        }

        /// <summary>
        /// Static, so callers can check rows without building an Attendance. On MU days a row
        /// without absence needs both times, and a row with an absence is approvable unless it is
        /// an approved holiday. Other day types are approvable. ZalreFen types are never
        /// approvable; for example, an MU day with both times but a ZalreFenModified type returns
        /// false.
        /// </summary>
        public static bool IsApprovablePar(int atadva
            , NapJellege napjellege
            , AttendanceTypeFlag absenceTypeFlag
            , DateTime? erkezes
            , DateTime? tavozas
            , AttendanceAbsenceRecordTypeEnum absenceRecordtype
            , bool isApprovedHoliday)
        {
            bool approvable = false;
            if (napjellege == NapJellege.MU)
            {
                if (absenceTypeFlag == AttendanceTypeFlag.None)
                {
                    if (erkezes != null && tavozas != null)
                    {
                        approvable = true;
                    }
                }
                else
                {
                    if (!isApprovedHoliday)
                    {
                        approvable = true;
                    }
                }
            }
            else
            {
                approvable = true;
            }

            if (absenceRecordtype == AttendanceAbsenceRecordTypeEnum.ZalreFen || absenceRecordtype == AttendanceAbsenceRecordTypeEnum.ZalreFenModified)
            {
                approvable = false;
            }
            return approvable;
        }

        #region IAddRemoveListener<AttendanceHour> Members

        /// <summary>
        /// Keeps the record's hour rows in step with AttendanceHourList by adding the DAL object of
        /// each new AttendanceHour.
        /// </summary>
        void IAddRemoveListener<AttendanceHour>.Add(AttendanceHour obj)
        {
            m_hwAttendance.HwAttendanceHourList.Add(obj.GetDalVersion());
        }

        /// <summary>
        /// Removal goes through the list's equality check, so the record loses a row only if
        /// GetDalVersion returns an object equal to one it holds.
        /// </summary>
        void IAddRemoveListener<AttendanceHour>.Remove(AttendanceHour obj)
        {
            HwAttendanceHour hwAttendanceHour = obj.GetDalVersion();
            m_hwAttendance.HwAttendanceHourList.Remove(hwAttendanceHour);
        }

        #endregion
    }
}
