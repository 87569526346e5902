/*
 * Builds per-day attendance rows for employees over a date range and adds summary rows, closing
 * lists, a yearly holiday matrix, leave-block reports, bulk approval and plan copying on top of
 * them. Public entry points turn a SearchFilterParams into a begin/end pair or receive one,
 * bulk-load attendance, entry-movement, holiday, absence, OpusFolyJar, calendar and plan data
 * keyed by BerAzon, and hand each user's slice to a private builder. The builder first clips the
 * range to the employment dates with SetAttendancePeriod. It then folds the lists into per-day
 * dictionaries through GetAttendanceData or GetAttendanceExtendedData and walks the calendar one
 * day at a time, building one Attendance or AttendanceExtended per day. Shared state is m_session,
 * which several entry points replace with a fresh session, and isAttendanceCorrection, which the
 * filter-based overloads set and the Attendance day loop reads later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.BLL.Entities.Zalrefen.Attendance;
using VTPortal.BLL.Entities.Zalrefen.LostTime;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using VTPortal.BLL.Entities.Zalrefen.ShiftDetection;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.BLL.Entities.Parameters;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Works on the session, culture, Parameters and logged-in user held by ManagerBase. Its
    /// methods are not independent, because the fields below and m_session carry values from one
    /// call into the next on the same instance.
    /// </summary>
    public class AttendanceManager : ManagerBase
    {
        /// <summary>
        /// Backs the PortalManager property and is assigned only through that property's setter.
        /// </summary>
        private PortalManager m_pm;
        /// <summary>
        /// Correction filter for the Attendance day loop, where -1 keeps every row. Any other value
        /// keeps only rows whose Korrekcio equals it. The filter-based overloads copy it from
        /// SelectedAttendanceCorrection, and it stays set for later calls on the same instance,
        /// including direct calls of the DateTime overload.
        /// </summary>
        private int isAttendanceCorrection = -1;

        public PortalManager PortalManager
        {
            get { return m_pm; }
            set { m_pm = value; }
        }

        /// <summary>
        /// Closes the session that ManagerBase opened and adopts the session and culture of the
        /// given PortalManager, so queries run on the caller's session until a method below swaps
        /// in a new one from Configurator.CreateSession.
        /// </summary>
        public AttendanceManager(PortalManager portalManager)
        {
            PortalManager p_pm = portalManager;

            // The base session must be closed before the reference is replaced, otherwise it would
            // stay open with nothing holding it.
            m_session.Close();
            m_session = p_pm.ISession;

            m_culture = p_pm.Culture;
        }

        /// <summary>
        /// Nothing needs preparing, so the required override is left empty.
        /// </summary>
        public override void Initialize()
        {
        }

        #region AttendanceGeneralLeaving
        
        /// <summary>
        /// Produces the identifying row that opens each user's block in the general-leaving report.
        /// It puts the display name in Name and the display Torzssz, the unit code and UTK resolved
        /// for the given BerAzon, and the birth date in Column2 to Column5.
        /// GetAttendanceGeneralLeavibgListByUserList places it right before the header row.
        /// </summary>
        private Entities.AttendanceGeneralLeavingData GetAttendanceLeavingUserRow (Entities.User usr, Int32 berAzon)
        {
            Entities.AttendanceGeneralLeavingData retVal = new Entities.AttendanceGeneralLeavingData()
            {
                Name = usr.DisplayNev,
                Column2 = usr.DisplayTorzssz,
                Column3 = usr.GetEgysegKodByBerazon(berAzon),
                Column4 = usr.GetUTKByBerazon(berAzon),
                Column5 = usr.DisplaySzulIdo
            };

            return retVal;
        }

        #endregion
        
        #region Closing ///
        
        /// <summary>
        /// Lists the days that still need closing for each user. For every active employment record
        /// in the range, rows whose Status is not "1" (the value ApproveHwAttendance writes when it
        /// approves a row) each become one item. When a record has no attendance rows at all, every
        /// day of its clipped period becomes an item instead. Days come back per user in record
        /// order, with no duplicate removal.
        /// </summary>
        public IList<Entities.Zalrefen.Closing.ClosingDataItem> GetAttendanceClosingList (IList<Entities.User> userList, string begin, string end)
        {
            IList<Entities.Zalrefen.Closing.ClosingDataItem> retList = new List<Entities.Zalrefen.Closing.ClosingDataItem>();

            foreach (Entities.User u in userList)
            {
                // Only employment records that are active somewhere between begin and end are
                // examined, so a user with none adds nothing to the result.
                IList<OpusJogviszonyber> jbList = u.GetActiveOpusJogviszonyberList(begin, end);

                foreach (OpusJogviszonyber jb in jbList)
                {
                    // Loads the stored attendance rows of this employment record over the same
                    // begin and end strings.
                    IList<HwAttendance> hwList = PortalHolidayManager.GetAttendanceListByJogviszonyber(this.m_session, jb, jb.BerAzon, begin, end, false);
                    // No stored rows means nothing has been recorded yet, so the whole clipped
                    // period is reported day by day rather than row by row.
                    if (hwList == null || hwList.Count == 0)
                    {
                        DateTime timeStampBegin = Helper.StringToDate(begin);
                        DateTime timeStampEnd = Helper.StringToDate(end);
                        // SetAttendancePeriod narrows the range to the entry and leaving dates. A
                        // false result means the person was not employed in the range, so this
                        // record contributes nothing.
                        if (!SetAttendancePeriod(jb, timeStampBegin, timeStampEnd, ref timeStampBegin, ref timeStampEnd))
                        {
                            continue;
                        }
                        // Both bounds are inclusive. A clipped period from day 1 to day 3 adds
                        // three items (day 1, day 2 and day 3), each pairing the user with that
                        // date.
                        while (timeStampBegin <= timeStampEnd)
                        {
                            retList.Add(new Entities.Zalrefen.Closing.ClosingDataItem(u, timeStampBegin));
                            timeStampBegin = timeStampBegin.AddDays(1);
                        }
                        // Leaves the loop over this user's employment records. After one empty
                        // record has produced its full day list, the user's remaining records are
                        // not examined.
                        break;
                    }
                    else
                    {
                        foreach (HwAttendance hw in hwList)
                        {
                            // Rows already carrying Status "1" are left out, and every other row,
                            // whatever its status text, is listed under its parsed Day.
                            if (hw.Status != "1")
                            {
                                retList.Add(new Entities.Zalrefen.Closing.ClosingDataItem(u, Helper.StringToDate(hw.Day)));
                            }
                        }
                    }
                }
            }
            return retList;
        }

        #endregion

        #region Misc
        /// <summary>
        /// Header row of the general-leaving report. Column2 to Column5 hold resource keys rather
        /// than display text, and Name is empty. It follows the user row and comes before the
        /// blocks.
        /// </summary>
        private static Entities.AttendanceGeneralLeavingData GetAttendanceLeavingHeaderRow()
        {
            Entities.AttendanceGeneralLeavingData retVal = new Entities.AttendanceGeneralLeavingData()
            {
                Name = string.Empty,
                Column2 = "ATTENDANCE_GENERAL_LEAVING_ABSENCE_TYPE",
                Column3 = "ATTENDANCE_GENERAL_LEAVING_START",
                Column4 = "ATTENDANCE_GENERAL_LEAVING_END",
                Column5 = "WORKDAY"
            };

            return retVal;
        }

        /// <summary>
        /// Subtotal or total row of the general-leaving report. The description goes in Column2,
        /// the day count as text in Column5 and the supplied row status in GeneralLeaveRowStatus,
        /// with the date columns left empty.
        /// </summary>
        private static Entities.AttendanceGeneralLeavingData GetAttendanceLeavingSummaryRow(string description, int count, GeneralLeaveRowStatus rowStatus)
        {
            Entities.AttendanceGeneralLeavingData retVal = new Entities.AttendanceGeneralLeavingData()
            {
                Name = string.Empty,
                Column2 = description,
                Column3 = string.Empty,
                Column4 = string.Empty,
                Column5 = count.ToString(),
                GeneralLeaveRowStatus = rowStatus
            };

            return retVal;
        }
        #endregion        

        #region Attendance

        /// <summary>
        /// Totals seven hour fields over the non-summary rows and writes them into the list's
        /// summary row, appending a new Attendance as that row if none exists. The same list object
        /// is returned, changed in place. For example, two day rows with LedolgozottOra 8 and 6
        /// give LedolgozottOraSummary 14.
        /// </summary>
        public IList<Attendance> GetAttendanceListWithSummaryByAttendanceList(IList<Attendance> attendanceList)
        {
            Attendance summaryAttendance = null;
            double ledOrasumma = 0;
            double overtimesumma = 0;
            double keszenletsumma = 0;
            double tervezettsumma = 0;
            int munkaszunetsumma = 0;
            double peremOrasumma = 0;
            double ugyeletOrasumma = 0;

            foreach (Attendance a in attendanceList)
            {
                // The summary row is kept apart and never added to the totals, so calling the
                // method again on its own output does not count earlier totals twice. If several
                // rows are flagged, the last one is the one updated.
                if (a.IsSummaryAttendance)
                    summaryAttendance = a;
                else
                {
                    ledOrasumma += a.LedolgozottOra;
                    overtimesumma += a.Overtime;
                    keszenletsumma += a.KeszenletOra;
                    tervezettsumma += a.TervezettOra;
                    munkaszunetsumma += a.MunkaSzunet;
                    peremOrasumma += a.PeremOra;
                    ugyeletOrasumma += a.UgyeletOra;
                }
            }

            // A list with no summary row gets a fresh Attendance appended at its end, so callers
            // can rely on the last element carrying the totals.
            if (summaryAttendance == null)
            {
                summaryAttendance = new Attendance(); // labelek miatt
                attendanceList.Add(summaryAttendance);
            }
            // Totals are assigned, not added, so the summary values always reflect the current day
            // rows.
            summaryAttendance.LedolgozottOraSummary = ledOrasumma;
            summaryAttendance.OvertimeSummary = overtimesumma;
            summaryAttendance.KeszenletOraSummary = keszenletsumma;
            summaryAttendance.TervezettOraSummary = tervezettsumma;
            summaryAttendance.MunkaszunetOraSummary = munkaszunetsumma;
            summaryAttendance.PeremOraSummary = peremOrasumma;
            summaryAttendance.UgyeletOraSummary = ugyeletOrasumma;

            return attendanceList;
        }

        /// <summary>
        /// Extended version of the summary: only rows with IsAssignmentExist contribute.
        /// Placeholder rows that GetDailyAttendanceExtendedByUserList adds for users without plan
        /// values have it false and are skipped. The summary row is found or appended as in the
        /// Attendance version.
        /// </summary>
        public IList<AttendanceExtended> GetAttendanceExtendedListWithSummaryByAttendanceExtendedList(IList<AttendanceExtended> attendanceList)
        {
            AttendanceExtended summaryAttendance = null;
            double ledOrasumma = 0;
            double overtimesumma = 0;
            double keszenletsumma = 0;
            double tervezettsumma = 0;
            int munkaszunetsumma = 0;
            double peremOrasumma = 0;
            double ugyeletOrasumma = 0;

            foreach (AttendanceExtended a in attendanceList)
            {
                // A row flagged as summary is remembered and excluded from the sums, so repeated
                // calls do not count old totals.
                if (a.IsSummaryAttendance)
                    summaryAttendance = a;
                else if (a.IsAssignmentExist)
                {
                    ledOrasumma += a.LedolgozottOra;
                    overtimesumma += a.Overtime;
                    keszenletsumma += a.KeszenletOra;
                    tervezettsumma += a.TervezettOra;
                    munkaszunetsumma += a.MunkaSzunet;
                    peremOrasumma += a.PeremOra;
                    ugyeletOrasumma += a.UgyeletOra;
                }
            }

            // When no summary row exists, a new AttendanceExtended is appended at the end of the
            // list to carry the totals.
            if (summaryAttendance == null)
            {
                summaryAttendance = new AttendanceExtended(); // labelek miatt
                attendanceList.Add(summaryAttendance);
            }
            // Unlike the Attendance version, the worked-hours total is also written into
            // LedolgozottOra itself, so the summary row shows it in the ordinary worked-hours
            // column too.
            summaryAttendance.LedolgozottOra = ledOrasumma;
            summaryAttendance.LedolgozottOraSummary = ledOrasumma;
            summaryAttendance.OvertimeSummary = overtimesumma;
            summaryAttendance.KeszenletOraSummary = keszenletsumma;
            summaryAttendance.TervezettOraSummary = tervezettsumma;
            summaryAttendance.MunkaszunetOraSummary = munkaszunetsumma;

            return attendanceList;
        }

        /// <summary>
        /// Convenience overload for callers that do not need the resolved range. It passes
        /// throwaway start and end variables to the overload below.
        /// </summary>
        public IList<Attendance> GetAttendanceByUser(Entities.User usr, SearchFilterParams serarchParameters, Entities.Parameter parameters
            , int pageSize, int pageNumber, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters
            , string entCalc, string entApp, string entRefuse, bool isSummaryEnabled)
        {
            DateTime start = new DateTime();
            DateTime end = new DateTime();

            return GetAttendanceByUser(usr, serarchParameters, parameters, pageSize, pageNumber, constellationConnectionEnabled, absenceParameters, entCalc, entApp, entRefuse, isSummaryEnabled, ref start, ref end);
        }

        /// <summary>
        /// Resolves the search filter into a half-open range and builds the user's Attendance rows.
        /// Year and month-from give the 1st of that month, and the end is the 1st of the month
        /// after month-to, or after month-from when month-to is blank or equal. The Parameter
        /// object may then shift both bounds. An explicit date-from/date-to pair overrides the
        /// month range. The resolved bounds are written to start and end before delegating.
        /// </summary>
        public IList<Attendance> GetAttendanceByUser(Entities.User usr, SearchFilterParams serarchParameters, Entities.Parameter parameters
            , int pageSize, int pageNumber, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters
            , string entCalc, string entApp, string entRefuse, bool isSummaryEnabled, ref DateTime start, ref DateTime end)
        {
            DateTime timeStampBegin = new DateTime();
            DateTime timeStampEnd = new DateTime();
            bool planGenerated = false;
            // Stored in the field rather than passed on, because the DateTime overload reads the
            // correction filter from isAttendanceCorrection.
            isAttendanceCorrection = serarchParameters.SelectedAttendanceCorrection;
            // The month range is computed only when both the year and month-from are filled.
            // Otherwise begin and end stay at default(DateTime) unless a date pair is given below.
            if (serarchParameters.SelectedEv.Trim() != string.Empty && serarchParameters.SelectedTargyhonaptol.Trim() != string.Empty)
            {
                // Inside this branch month-from is known to be non-blank, so it is parsed.
                // Convert.ToInt32 throws FormatException on non-numeric year or month text.
                timeStampBegin = new DateTime(Convert.ToInt32(serarchParameters.SelectedEv), serarchParameters.SelectedTargyhonaptol.Trim() == string.Empty ? 1 : Convert.ToInt32(serarchParameters.SelectedTargyhonaptol), 1);
                timeStampBegin = timeStampBegin.AddDays(0);
                timeStampEnd = new DateTime();

                // A single month gives an exclusive end one month later. Months 3 to 3 run from
                // the 1st of month 3 up to, but not including, the 1st of month 4.
                if (serarchParameters.SelectedTargyhonapig.Trim() == string.Empty ||
                    serarchParameters.SelectedTargyhonapig.Trim() == serarchParameters.SelectedTargyhonaptol.Trim())
                {
                    timeStampEnd = timeStampBegin.AddMonths(1);
                }
                else
                {
                    // A multi-month selection ends at the 1st of the month after month-to. Months
                    // 3 to 5 end at the 1st of month 6.
                    timeStampEnd = new DateTime(Convert.ToInt32(serarchParameters.SelectedEv), Convert.ToInt32(serarchParameters.SelectedTargyhonapig), 1).AddMonths(1);
                }

                if (parameters != null)
                {
                    // The Parameter object receives both bounds by reference and may replace them,
                    // so its rules win over the plain month arithmetic above.
                    parameters.GetAttendanceIntervallByParameters(serarchParameters.SelectedEv, serarchParameters.SelectedTargyhonaptol, ref timeStampBegin, ref timeStampEnd);
                    parameters.IsPlanGenerated();
                }
                
                // The current Targyho value plus "01" is parsed as the first day of that month,
                // and its month and year are compared with the selection below.
                string SelectedTargyho = PortalDataManager.GetTargyho(m_session) + "01";
                int targyhoL;
                int targyhoEV;

                DateTime SelectedTargyhoDT = Helper.StringToDate(PortalDataManager.GetTargyho(m_session) + "01");
                targyhoL = SelectedTargyhoDT.Month;
                targyhoEV = Helper.StringToDate(PortalDataManager.GetTargyho(m_session) + "01").Year;
                planGenerated = false;
                if (parameters != null)
                {
                    // Plan generation applies only when the Parameter object reports a generated
                    // plan and the selected year and month-from equal the current Targyho month.
                    // It stays false when parameters is null.
                    planGenerated = parameters.IsPlanGenerated() && targyhoEV == Convert.ToInt32(serarchParameters.SelectedEv) && targyhoL == Convert.ToInt32(serarchParameters.SelectedTargyhonaptol);
                }
            }
            // An explicit date pair replaces any month range. Equal dates would make an empty
            // half-open range, so the end is moved one day later to cover exactly that day.
            if (serarchParameters.SelectedDatumtol.Trim() != string.Empty && serarchParameters.SelectedDatumig.Trim() != string.Empty)
            {
                timeStampBegin = Helper.StringToDate(serarchParameters.SelectedDatumtol.Trim());
                timeStampEnd = Helper.StringToDate(serarchParameters.SelectedDatumig.Trim());
                if (timeStampBegin == timeStampEnd)
                    timeStampEnd = timeStampEnd.AddDays(1);
            }

            // Hands the resolved bounds back through the ref parameters before the rows are built,
            // so callers get them even though the range may still be clipped later by employment
            // dates.
            start = timeStampBegin;
            end = timeStampEnd;
            
            // The DateTime overload does the day-by-day work and decides about the summary row.
            return GetAttendanceByUser(usr, timeStampBegin, timeStampEnd, pageSize, pageNumber, planGenerated, constellationConnectionEnabled, absenceParameters, entCalc, entApp, entRefuse, isSummaryEnabled);
        }

        /// <summary>
        /// Resolves the filter into begin and end like the Attendance overload and passes them by
        /// reference to the caller. It then forwards every prefetched collection and rule table to
        /// the private extended builder. Unlike the Attendance overload it does not check for a
        /// blank year, so SelectedEv must be numeric here.
        /// </summary>
        public IList<AttendanceExtended> GetAttendanceExtendedByUser(bool isMonthly, OpusJogviszonyber jb, IDictionary<int, IList<OpusElofeldExt>> elofeldExtList, IDictionary<DateTime, IList<PlanValue>> planValueList, IDictionary<DateTime, OpusNaptar> naptarDict, IList<OpusFolyJar> folyJarList, IList<HwAttendance> attList, IList<HwEntryMovement> entryList, IList<HwHoliday> holidayList, IList<OpusBerHianyzas> hianyzasList, Entities.User usr, SearchFilterParams serarchParameters, Entities.Parameter parameters
            , int pageSize, int pageNumber, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, IDictionary<string, AbsenceParameters> overtimeParameters
            , IDictionary<string, AbsenceParameters> standbyTypeList, IDictionary<string, AbsenceParameters> dutyTypeList, IDictionary<string, AbsenceParameters> absenceTypeList, IDictionary<string, AbsenceParameters> allowanceTypeList, AbsenceParameters compensateParameter, ref VTPortal.BLL.Entities.Zalrefen.PlanGeneration.Parameters param, bool baseHourPartitionEnabled, bool costCenterPartiotionEnabled, bool sharedEnabled
            , ref IDictionary<int, IDictionary<DateTime, int>> templatePlanIDList, ref DateTime begin, ref DateTime end, string entCalc, string entApp, string entRefuse, bool isSummaryEnabled, ref IDictionary<int, Entities.Zalrefen.TemplateRule> templateRuleList, string incompleteEntryMovementEntitlement, IDictionary<int, ShiftDetection> shiftDetectionLis, IDictionary<int, AttendanceDetailsTypeEnum> attendanceDetailsTyleList, IDictionary<int, int> shiftAllowanceLimit, IList<ShiftAllowanceDetection> shiftAllowanceDetection, IList<AbsenceParameters> overtimeByDayTypeList
            , IList<string> allowanceHetvegiTypeList, IList<string> sundayAllowance24TypeList, IList<string> FIPFSF_168POTLEK24List
            , IList<string> overtimeMegszListNMUafterMU, string masterTimeEnt, string baseDiffEnt, LostTime lostTime
            , double minimumOvertimeHours, bool isMultiLineEnabledByMovement, CPDownTimeParameter downTimeParameter)
        {
            // Convert.ToInt32 on SelectedEv throws when the year is blank or not a number. A blank
            // month-from falls back to month 1.
            DateTime timeStampBegin = new DateTime(Convert.ToInt32(serarchParameters.SelectedEv), serarchParameters.SelectedTargyhonaptol.Trim() == string.Empty ? 1 : Convert.ToInt32(serarchParameters.SelectedTargyhonaptol), 1);
            begin = timeStampBegin.AddDays(0);
            end = new DateTime();

            // Set before building so the correction filter matches the current search; the
            // extended builder itself does not read it.
            isAttendanceCorrection = serarchParameters.SelectedAttendanceCorrection;

            // Same end rule as the Attendance overload: a blank or equal month-to ends one month
            // after begin, and a later month-to ends at the 1st of the following month.
            if (serarchParameters.SelectedTargyhonapig.Trim() == string.Empty ||
                serarchParameters.SelectedTargyhonapig.Trim() == serarchParameters.SelectedTargyhonaptol.Trim())
            {
                end = begin.AddMonths(1);
            }
            else
            {
                end = new DateTime(Convert.ToInt32(serarchParameters.SelectedEv), Convert.ToInt32(serarchParameters.SelectedTargyhonapig), 1).AddMonths(1);
            }

            // The Parameter object may adjust begin and end by reference when present; with null
            // parameters the month arithmetic stands.
            if (parameters != null)
            {
                parameters.GetAttendanceIntervallByParameters(serarchParameters.SelectedEv, serarchParameters.SelectedTargyhonaptol, ref begin, ref end);
                parameters.IsPlanGenerated();
            }

            // Reads the current Targyho and parses its first day so that planGenerated can be tied
            // to the selected year and month.
            string SelectedTargyho = PortalDataManager.GetTargyho(m_session) + "01";
            int targyhoL;
            int targyhoEV;

            DateTime SelectedTargyhoDT = Helper.StringToDate(PortalDataManager.GetTargyho(m_session) + "01");
            targyhoL = SelectedTargyhoDT.Month;
            targyhoEV = Helper.StringToDate(PortalDataManager.GetTargyho(m_session) + "01").Year;
            bool planGenerated = false;
            if (parameters != null)
            {
                // Only a selection starting in the current Targyho month can be treated as
                // plan-generated, and only if the Parameter object says a plan exists.
                planGenerated = parameters.IsPlanGenerated() && targyhoEV == Convert.ToInt32(serarchParameters.SelectedEv) && targyhoL == Convert.ToInt32(serarchParameters.SelectedTargyhonaptol);
            }
            // An explicit date pair wins over the month range, and equal dates become a one-day
            // range by moving the end a day later.
            if (serarchParameters.SelectedDatumtol.Trim() != string.Empty && serarchParameters.SelectedDatumig.Trim() != string.Empty)
            {
                begin = Helper.StringToDate(serarchParameters.SelectedDatumtol.Trim());
                end = Helper.StringToDate(serarchParameters.SelectedDatumig.Trim());
                if (begin == end)
                    end = end.AddDays(1);
            }

            // The private builder receives the resolved begin and end by value, so later clipping
            // does not change the values the caller already holds.
            return GetAttendanceExtendedByUser(isMonthly, jb, elofeldExtList, planValueList, naptarDict, folyJarList, attList, entryList, holidayList, hianyzasList, usr, begin, end, pageSize, pageNumber, planGenerated, constellationConnectionEnabled, absenceParameters, overtimeParameters, standbyTypeList, dutyTypeList, absenceTypeList, allowanceTypeList, compensateParameter, ref param, baseHourPartitionEnabled, costCenterPartiotionEnabled, sharedEnabled, ref templatePlanIDList
                , entCalc, entApp, entRefuse, isSummaryEnabled, ref templateRuleList, incompleteEntryMovementEntitlement, shiftDetectionLis, attendanceDetailsTyleList, shiftAllowanceLimit, shiftAllowanceDetection, overtimeByDayTypeList, allowanceHetvegiTypeList, sundayAllowance24TypeList, FIPFSF_168POTLEK24List, overtimeMegszListNMUafterMU, masterTimeEnt, baseDiffEnt, lostTime, minimumOvertimeHours, isMultiLineEnabledByMovement, downTimeParameter);
        }

        /// <summary>
        /// Builds extended day rows for many users with one bulk load instead of per-user queries.
        /// It opens a new session, and takes begin and end from an explicit date pair if one is
        /// set; otherwise it keeps the values passed in. It loads plan values, employment records,
        /// attendance, movements, holidays, absences, OpusFolyJar rows, calendar and ElofeldExt
        /// data once for all distinct BerAzon values. Each user then gets the private builder in
        /// non-monthly mode, or a placeholder row when no rows come back. The output is one flat
        /// list in user order.
        /// </summary>
        public IList<AttendanceExtended> GetDailyAttendanceExtendedByUserList(IList<Entities.User> usrList, SearchFilterParams serarchParameters, Entities.Parameter parameters
            , int pageSize, int pageNumber, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, IDictionary<string, AbsenceParameters> overtimeParameters
            , IDictionary<string, AbsenceParameters> standbyTypeList, IDictionary<string, AbsenceParameters> dutyTypeList, IDictionary<string, AbsenceParameters> absenceTypeList, IDictionary<string, AbsenceParameters> allowanceTypeList, AbsenceParameters compensateParameters, ref VTPortal.BLL.Entities.Zalrefen.PlanGeneration.Parameters param, bool baseHourPartitionEnabled, bool costCenterPartiotionEnabled, bool sharedEnabled
            , ref IDictionary<int, IDictionary<DateTime, int>> templatePlanIDList, ref DateTime begin, ref DateTime end, string entCalc, string entApp, string entRefuse, bool isSummaryEnabled, ref IDictionary<int, Entities.Zalrefen.TemplateRule> templateRuleByBerazon, string incompleteEntryMovementEntitlement, IDictionary<int, ShiftDetection> shiftDetectionLis, IDictionary<int, AttendanceDetailsTypeEnum> attendanceDetailsTypeList, IDictionary<int, int> shiftAllowanceLimit, IList<ShiftAllowanceDetection> shiftAllowanceDetection, IList<AbsenceParameters> overtimeByDayTypeList
            , IList<string> allowanceHetvegiTypeList, IList<string> sundayAllowance24TypeList, IList<string> FIPFSF_168POTLEK24List
            , IList<string> overtimeMegszListNMUafterMU, string masterTimeEnt, string baseDiffEnt, LostTime lostTime
            , double minimumOvertimeHours, bool isMultiLineEnabledByMovement, CPDownTimeParameter downTimeParameter)
        {
            // From here on every method of this instance uses the new session, including later
            // calls after this one returns.
            m_session = Configurator.CreateSession();

            bool planGenerated = false;
            // Without both dates, begin and end keep the values the caller passed by reference.
            if (serarchParameters.SelectedDatumtol.Trim() != string.Empty && serarchParameters.SelectedDatumig.Trim() != string.Empty)
            {
                begin = Helper.StringToDate(serarchParameters.SelectedDatumtol.Trim());
                end = Helper.StringToDate(serarchParameters.SelectedDatumig.Trim());
                if (begin == end)
                    end = end.AddDays(1);
            }

            // Each BerAzon is queried once even if several users share it.
            List<int> berAzonList = new List<int>();
            foreach (Entities.User usr in usrList)
            {
                if (!berAzonList.Contains(usr.BerAzon))
                {
                    berAzonList.Add(usr.BerAzon);
                }
            }

            bool isFlexible;

            // Passed into the plan-value query to control how days without an assignment are
            // filled.
            bool planModif = Parameters.IsEmptyAssignmentByTemplate();
            // The cast needs the caller to pass a List<Entities.User>; any other IList
            // implementation makes it throw InvalidCastException. Plan values come back keyed by
            // user object, so lookups below depend on the same instances.
            IDictionary<Entities.User, IDictionary<DateTime, IList<PlanValue>>> planValueList = WpRuleManager.GetFactPlanValueList(m_session, m_culture, (List<Entities.User>)usrList, begin, end, false, ref templatePlanIDList, true, planModif, true, Parameters.GetHolidayEntitlement());
            // Employment records keyed by BerAzon. Users missing from this dictionary are skipped
            // without a placeholder.
            IDictionary<int, OpusJogviszonyber> jbList = PortalDataManager.GetOpusJogviszonyberByBerazonList(this.m_session, berAzonList);
            IDictionary<int, IList<OpusFolyJar>> folyJarList = PortalHolidayManager.GetFolyJarListByUserList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<int, IList<HwAttendance>> attList = PortalHolidayManager.GetAttendanceListByJogviszonyberList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<int, IList<HwEntryMovement>> entryList = PortalHolidayManager.GetEntryMovementListByJogviszonyberList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<int, IList<HwHoliday>> holidayList = PortalHolidayManager.GetHolidayListByJogviszonyberList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<int, IList<OpusBerHianyzas>> hianyzasList = PortalHolidayManager.GetBerHianyzasListByJogviszonyberList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            
            // The calendar is fetched once and shared by all users, because it does not depend on
            // the person.
            IList<OpusNaptar> naptarList = PortalHolidayManager.GetNaptarList(this.m_session, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<DateTime, OpusNaptar> naptarDict = new Dictionary<DateTime, OpusNaptar>();
            // GetNaptarDict uses Add, so two calendar entries for the same date throw
            // ArgumentException.
            GetNaptarDict(ref naptarDict, naptarList);

            // ElofeldExt rows for every loaded attendance id are fetched together and shared by
            // all users' builders.
            IDictionary<int, IList<OpusElofeldExt>> elofeldExtList = GetElofeldExtByAttendanceIdList(m_session, ExportManager.GetAttendanceIdDict(attList));

            IList<AttendanceExtended> attendanceExtendedList = new List<AttendanceExtended>();
            foreach (Entities.User usr in usrList) 
            {
                isFlexible = false;
                // A user's flexibility comes from the template rules already collected for that
                // BerAzon and is false when no rule has been cached yet.
                if (templateRuleByBerazon.ContainsKey(usr.BerAzon))
                {
                    isFlexible = templateRuleByBerazon[usr.BerAzon].IsFlexible;
                }

                if (isFlexible)
                {
                    Parameters.IsEntryMovementSystem();
                }
                IList<OpusFolyJar> usfFolyJarList = null;
                // Each per-user slice stays null when the bulk result has no entry for the
                // BerAzon; the builder and GetAttendanceExtendedData accept null lists.
                if (folyJarList != null && folyJarList.ContainsKey(usr.BerAzon))
                {
                    usfFolyJarList = folyJarList[usr.BerAzon];
                }
                IList<HwAttendance> usrAttList = null;
                if (attList != null && attList.ContainsKey(usr.BerAzon))
                {
                    usrAttList = attList[usr.BerAzon];
                }
                IList<HwEntryMovement> usrEntryList = null;
                if (entryList != null && entryList.ContainsKey(usr.BerAzon))
                {
                    usrEntryList = entryList[usr.BerAzon];
                }
                IList<HwHoliday> usrHolidayList = null;
                if (holidayList != null && holidayList.ContainsKey(usr.BerAzon))
                {
                    usrHolidayList = holidayList[usr.BerAzon];
                }
                IList<OpusBerHianyzas> usrHianyzasList = null;
                if (hianyzasList != null && hianyzasList.ContainsKey(usr.BerAzon))
                {
                    usrHianyzasList = hianyzasList[usr.BerAzon];
                }
                IList<AttendanceExtended> attList2 = null;
                // Only users with plan values are built. Others fall through to the placeholder
                // row below.
                if (planValueList.ContainsKey(usr))
                {
                    OpusJogviszonyber jogviszonyber = null;
                    // A user with plan values but no employment record is skipped entirely, so no
                    // row at all appears for them.
                    if (!jbList.TryGetValue(usr.BerAzon, out jogviszonyber))
                        continue;
                    // isMonthly is false, so GetAttendanceExtendedData uses the prefetched lists
                    // instead of querying again, except for attendance, which it reloads for its
                    // own widened range.
                    attList2 = GetAttendanceExtendedByUser(false, jogviszonyber, elofeldExtList, planValueList[usr], naptarDict, usfFolyJarList, usrAttList, usrEntryList, usrHolidayList, usrHianyzasList, usr, begin, end, pageSize, pageNumber, planGenerated, constellationConnectionEnabled, absenceParameters, overtimeParameters, standbyTypeList, dutyTypeList, absenceTypeList, allowanceTypeList, compensateParameters, ref param, baseHourPartitionEnabled, costCenterPartiotionEnabled, sharedEnabled, ref templatePlanIDList
                        , entCalc, entApp, entRefuse, isSummaryEnabled, ref templateRuleByBerazon, incompleteEntryMovementEntitlement, shiftDetectionLis, attendanceDetailsTypeList, shiftAllowanceLimit, shiftAllowanceDetection, overtimeByDayTypeList, allowanceHetvegiTypeList, sundayAllowance24TypeList, FIPFSF_168POTLEK24List, overtimeMegszListNMUafterMU, masterTimeEnt,baseDiffEnt, lostTime, minimumOvertimeHours, isMultiLineEnabledByMovement, downTimeParameter);
                }
                // The builder also returns null for missing template plans or rule groups, and
                // such users get the same placeholder as users without plan values.
                if (attList2 == null)
                {
                    // The placeholder carries only the display name, with IsAssignmentExist false
                    // so summary totals ignore it.
                    AttendanceExtended attendanceExtended = new AttendanceExtended();
                    attendanceExtended.NameDisplay = usr.DisplayNev;
                    attendanceExtended.IsAssignmentExist = false;
                    attendanceExtended.IsSummaryAttendance = false;
                    attendanceExtendedList.Add(attendanceExtended);
                }
                else
                {
                    foreach (AttendanceExtended ae in attList2)
                    {
                        attendanceExtendedList.Add(ae);
                    }
                }
            }
            return attendanceExtendedList;
        }

        /// <summary>
        /// Returns, per user, the extended rows that are approved (Jovahagyva), not yet transmitted
        /// (Atadva 0) and whose difference entitlement matches SelectedDifference. Users left with
        /// no such row are absent from the result. It keeps the current m_session, builds in
        /// non-monthly mode and never marks days as plan-generated.
        /// </summary>
        public IDictionary<Entities.User, IList<AttendanceExtended>> GetDailyAttendanceExtendedFactPlanByUserList(IList<Entities.User> usrList, SearchFilterParams serarchParameters, VTPortal.BLL.Entities.Parameter parameters
            , int pageSize, int pageNumber, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, IDictionary<string, AbsenceParameters> overtimeParameters
            , IDictionary<string, AbsenceParameters> standbyTypeList, IDictionary<string, AbsenceParameters> dutyTypeList, IDictionary<string, AbsenceParameters> absenceTypeList, IDictionary<string, AbsenceParameters> allowanceTypeList, AbsenceParameters compensateParameters, ref VTPortal.BLL.Entities.Zalrefen.PlanGeneration.Parameters param, bool baseHourPartitionEnabled, bool costCenterPartiotionEnabled, bool sharedEnabled
            , ref IDictionary<int, IDictionary<DateTime, int>> templatePlanIDList, string entCalc, string entApp, string entRefuse, bool isSummaryEnabled, ref IDictionary<int, Entities.Zalrefen.TemplateRule> templateRuleByBerazon, string incompleteEntryMovementEntitlement, IDictionary<int, ShiftDetection> shiftDetectionList, IDictionary<int, AttendanceDetailsTypeEnum> attendanceDetailsTypeList, IDictionary<int, int> shiftAllowanceLimit, IList<ShiftAllowanceDetection> shiftAllowanceDetection, IList<AbsenceParameters> overtimeByDayTypeList
            , IList<string> allowanceHetvegiTypeList, IList<string> sundayAllowance24TypeList, IList<string> FIPFSF_168POTLEK24List
            , IList<string> overtimeMegszListNMUafterMU, string masterTimeEnt, string baseDiffEnt, LostTime lostTime
            , double minimumOvertimeHours, bool isMultiLineEnabledByMovement, CPDownTimeParameter downTimeParameter)
        {
            // Without an explicit date pair, begin and end stay default(DateTime) and the queries
            // below run with that value.
            DateTime begin = new DateTime();
            DateTime end = new DateTime();
            bool planGenerated = false;
            // Only the date pair is read from the filter here; year and month fields are ignored
            // by this method. Equal dates are widened by one day.
            if (serarchParameters.SelectedDatumtol.Trim() != string.Empty && serarchParameters.SelectedDatumig.Trim() != string.Empty)
            {
                begin = Helper.StringToDate(serarchParameters.SelectedDatumtol.Trim());
                end = Helper.StringToDate(serarchParameters.SelectedDatumig.Trim());
                if (begin == end)
                    end = end.AddDays(1);
            }

            // BerAzon values are collected once each, so shared identifiers are queried only once.
            List<int> berAzonList = new List<int>();
            foreach (Entities.User usr in usrList)
            {
                if (!berAzonList.Contains(usr.BerAzon))
                {
                    berAzonList.Add(usr.BerAzon);
                }
            }

            // The per-BerAzon lists are loaded once for the whole user list before the loop, and
            // each user takes its slice below.
            IDictionary<int, OpusJogviszonyber> jbList = PortalDataManager.GetOpusJogviszonyberByBerazonList(this.m_session, berAzonList);
            IDictionary<int, IList<OpusFolyJar>> folyJarList = PortalHolidayManager.GetFolyJarListByUserList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<int, IList<HwAttendance>> attList = PortalHolidayManager.GetAttendanceListByJogviszonyberList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<int, IList<HwEntryMovement>> entryList = PortalHolidayManager.GetEntryMovementListByJogviszonyberList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<int, IList<HwHoliday>> holidayList = PortalHolidayManager.GetHolidayListByJogviszonyberList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<int, IList<OpusBerHianyzas>> hianyzasList = PortalHolidayManager.GetBerHianyzasListByJogviszonyberList(this.m_session, berAzonList, Helper.DateToString(begin), Helper.DateToString(end));

            IDictionary<Entities.User, IList<AttendanceExtended>> result = new Dictionary<Entities.User, IList<AttendanceExtended>>();

            // ElofeldExt rows for all loaded attendance ids are fetched together before the loop.
            IDictionary<int, IList<OpusElofeldExt>> elofeldExtList = GetElofeldExtByAttendanceIdList(m_session, ExportManager.GetAttendanceIdDict(attList));
            foreach (Entities.User usr in usrList)
            {
                IList<OpusFolyJar> usfFolyJarList = null;
                if (folyJarList != null && folyJarList.ContainsKey(usr.BerAzon))
                {
                    usfFolyJarList = folyJarList[usr.BerAzon];
                }
                IList<HwAttendance> usrAttList = null;
                if (attList != null && attList.ContainsKey(usr.BerAzon))
                {
                    usrAttList = attList[usr.BerAzon];
                }
                IList<HwEntryMovement> usrEntryList = null;
                if (entryList != null && entryList.ContainsKey(usr.BerAzon))
                {
                    usrEntryList = entryList[usr.BerAzon];
                }
                IList<HwHoliday> usrHolidayList = null;
                if (holidayList != null && holidayList.ContainsKey(usr.BerAzon))
                {
                    usrHolidayList = holidayList[usr.BerAzon];
                }
                IList<OpusBerHianyzas> usrHianyzasList = null;
                if (hianyzasList != null && hianyzasList.ContainsKey(usr.BerAzon))
                {
                    usrHianyzasList = hianyzasList[usr.BerAzon];
                }
                
                // The calendar is reloaded and rebuilt on each loop pass, once per user.
                IList<OpusNaptar> naptarList = PortalHolidayManager.GetNaptarList(this.m_session, Helper.DateToString(begin), Helper.DateToString(end));
                IDictionary<DateTime, OpusNaptar> naptarDict = new Dictionary<DateTime, OpusNaptar>();
                GetNaptarDict(ref naptarDict, naptarList);

                bool planModif = Parameters.IsEmptyAssignmentByTemplate();
                // Plan values are queried for the whole user list on each loop pass, and the cast
                // requires a List<Entities.User> argument.
                IDictionary<Entities.User, IDictionary<DateTime, IList<PlanValue>>> planValueList = WpRuleManager.GetFactPlanValueList(m_session, m_culture, (List<Entities.User>)usrList, begin, end, false, ref templatePlanIDList, true, planModif, true, Parameters.GetHolidayEntitlement());
                OpusJogviszonyber jogviszonyber = null;
                // Users without plan values or without an employment record are skipped and do not
                // appear in the result.
                if (!planValueList.ContainsKey(usr) || !jbList.TryGetValue(usr.BerAzon, out jogviszonyber))
                    continue;
                // Non-monthly mode with planGenerated false; a null result leaves attList3 empty
                // so the user is dropped.
                IList<AttendanceExtended> attList2 = GetAttendanceExtendedByUser(false, jogviszonyber, elofeldExtList, planValueList[usr], naptarDict, usfFolyJarList, usrAttList, usrEntryList, usrHolidayList, usrHianyzasList, usr, begin, end, pageSize, pageNumber, planGenerated, constellationConnectionEnabled, absenceParameters, overtimeParameters, standbyTypeList, dutyTypeList, absenceTypeList, allowanceTypeList, compensateParameters, ref param, baseHourPartitionEnabled, costCenterPartiotionEnabled, sharedEnabled, ref templatePlanIDList, entCalc, entApp, entRefuse, isSummaryEnabled, ref templateRuleByBerazon, incompleteEntryMovementEntitlement, shiftDetectionList, attendanceDetailsTypeList, shiftAllowanceLimit, shiftAllowanceDetection, overtimeByDayTypeList, allowanceHetvegiTypeList, sundayAllowance24TypeList, FIPFSF_168POTLEK24List, overtimeMegszListNMUafterMU, masterTimeEnt, baseDiffEnt, lostTime, minimumOvertimeHours, isMultiLineEnabledByMovement, downTimeParameter);
                IList<AttendanceExtended> attList3 = new List<AttendanceExtended>();

                if (attList2 != null)
                {
                    foreach (AttendanceExtended ae in attList2)
                    {
                        // Only approved rows with Atadva 0 are considered at all.
                        if (ae.Jovahagyva && ae.Atadva == 0)
                        {
                            string diffEnt;
                            DifferenceEnum differenceFilter;

                            // The row's difference entitlement is trimmed before comparison with
                            // the three entitlement codes.
                            diffEnt = ae.GetDifferenceEntitlement(entCalc, entApp, entRefuse).Trim();
                            // SelectedDifference is parsed on every row, so a blank or non-numeric
                            // value throws FormatException as soon as one approved, untransmitted
                            // row exists.
                            differenceFilter = (DifferenceEnum)Convert.ToInt32(serarchParameters.SelectedDifference);
                            // Calculated, Approved and Rejected each require their own code, while
                            // AllApproved accepts any non-empty entitlement. For example, with
                            // AllApproved a row carrying entApp passes and a row with an empty
                            // entitlement does not.
                            if ((differenceFilter == DifferenceEnum.Calculated && diffEnt == entCalc) || (differenceFilter == DifferenceEnum.Approved && diffEnt == entApp) || (differenceFilter == DifferenceEnum.Rejected && diffEnt == entRefuse) || (differenceFilter == DifferenceEnum.AllApproved && diffEnt != ""))
                            {
                                attList3.Add(ae);
                            }
                        }
                    }

                }

                // Only users with at least one matching row are added. Dictionary.Add throws
                // ArgumentException if the same user object appears twice in usrList and matches
                // twice.
                if (attList3 != null && attList3.Count > 0)
                {
                    result.Add(usr, attList3);
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the filter overload for each user and concatenates the results. Each user's rows
        /// keep their own summary row when isSummaryEnabled is set, so the combined list can hold
        /// several summary rows.
        /// </summary>
        public IList<Attendance> GetAttendanceByUserList(IList<Entities.User> usrList, SearchFilterParams serarchParameters
            , VTPortal.BLL.Entities.Parameter parameters, int pageSize, int pageNumber, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, string entCalc, string entApp, string entRefuse, bool isSummaryEnabled)
        {
            IList<Attendance> result = new List<Attendance>();
            foreach (Entities.User usr in usrList)
            {
                // Each call resolves the filter again and resets isAttendanceCorrection from it.
                IList<Attendance> attList = GetAttendanceByUser(usr, serarchParameters, parameters, pageSize, pageNumber, constellationConnectionEnabled, absenceParameters, entCalc, entApp, entRefuse, isSummaryEnabled);
                foreach (Attendance att in attList)
                {
                    result.Add(att);
                }
            }
            return result;
        }

        /// <summary>
        /// String form of SetAttendancePeriod. It clips the dates and writes both bounds through
        /// Helper.DateToString into the ref strings. On a false result both strings hold
        /// DateTime.MinValue formatted by that helper.
        /// </summary>
        public bool SetAttendancePeriod(OpusJogviszonyber jb, DateTime dateStart, DateTime dateEnd, ref string strDatum1, ref string strDatum2)
        {
            DateTime dateFrom = dateStart;
            DateTime dateTo = dateEnd;

            // dateFrom and dateTo are seeded with the inputs, but the DateTime overload overwrites
            // both in every case.
            bool retVal = SetAttendancePeriod(jb, dateStart, dateEnd, ref dateFrom, ref dateTo);
            strDatum1 = Helper.DateToString(dateFrom);
            strDatum2 = Helper.DateToString(dateTo);

            return retVal;
        }

        /// <summary>
        /// Clips dateStart..dateEnd to the employment record. The start is the later of dateStart
        /// and Belepes. The end is the earliest of dateEnd, Kilepes, SzerzodesLejar when no Kilepes
        /// is set, and UtLedMnap when recording is limited to the payroll period's last day. For
        /// example, dateStart on day 1, dateEnd on day 31, Belepes on day 10 and Kilepes on day 20
        /// give 10 to 20.
        /// </summary>
        public bool SetAttendancePeriod(OpusJogviszonyber jb, DateTime dateStart, DateTime dateEnd, ref DateTime dateFrom, ref DateTime dateTo)
        {
            // Belepes must be a date string Helper.StringToDate can parse, because it is read
            // unconditionally.
            DateTime entrance = Helper.StringToDate(jb.Belepes);
            DateTime leave = dateEnd;

            DateTime endContract = dateEnd;
            DateTime endMnap = dateEnd;

            // Kilepes takes precedence: when it is set, the contract expiry date is not looked at.
            if (!String.IsNullOrWhiteSpace(jb.Kilepes)) leave = Helper.StringToDate(jb.Kilepes);
            else if (!String.IsNullOrWhiteSpace(jb.SzerzodesLejar)) endContract = Helper.StringToDate(jb.SzerzodesLejar);

            // UtLedMnap limits the end only under the PayrollPeriodLastDay setting and only when
            // it is filled.
            if (Parameters.GetAllowAttendanceRecordingUntil() == AllowAttendanceRecordingUntil.PayrollPeriodLastDay && !String.IsNullOrWhiteSpace(jb.UtLedMnap))
            {
                endMnap = Helper.StringToDate(jb.UtLedMnap);
            }

            // Greatest and Least pick the latest start and earliest end among the candidates, so
            // any bound left equal to dateEnd does not restrict anything.
            dateFrom = TypeHelper<DateTime>.Greatest(dateStart, entrance);
            dateTo = TypeHelper<DateTime>.Least(dateEnd, leave, endContract, endMnap);

            // Ha a kezdeti dátum nagyobb mint a vég, akkor az azt jelenti, hogy a dolgozó ebben az
            // intervallumban nem volt bent.
            if (dateFrom > dateTo)
            {
                // Both bounds become DateTime.MinValue, so the day loops in the builders, which
                // run while start is before end, do nothing even when callers ignore the false
                // result.
                dateFrom = DateTime.MinValue;
                dateTo = DateTime.MinValue;

                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Indexes calendar entries by parsed date into the dictionary the caller passes.
        /// Dictionary.Add throws ArgumentException on a second entry for a date or on a date
        /// already present in the dictionary.
        /// </summary>
        private void GetNaptarDict (ref IDictionary<DateTime, OpusNaptar> naptarDict, IList<OpusNaptar> naptarList)
        {
            foreach (OpusNaptar n in naptarList)
            {
                DateTime timestamp = Helper.StringToDate(n.Datum);
                naptarDict.Add(timestamp, n);
            }
        }

        /// <summary>
        /// Sums OpusFolyJar.Ertek over calendar days in [dateStart, dateEnd) whose Jelleg is MU or
        /// FI and that have an OpusFolyJar entry. Three MU days with Ertek 8 and one PI day give
        /// 24.
        /// </summary>
        private double GetHivatalosMunkaora (DateTime dateStart, DateTime dateEnd, IList<OpusNaptar> naptarList, IDictionary<DateTime, OpusFolyJar> folyJarDict)
        {
            double summa = 0;
            foreach (OpusNaptar n in naptarList)
            {
                DateTime timestamp = Helper.StringToDate(n.Datum);
                // The start is inclusive and the end exclusive, matching the half-open ranges used
                // by the builders.
                if (timestamp.CompareTo(dateStart) >= 0 && timestamp.CompareTo(dateEnd) < 0)
                {
                    // Jelleg is compared with the enum names as text, so only MU and FI days
                    // contribute.
                    if (n.Jelleg == NapJellege.MU.ToString() || n.Jelleg == NapJellege.FI.ToString())
                    {
                        if (folyJarDict.ContainsKey(timestamp))
                        {
                            summa += Convert.ToDouble(folyJarDict[timestamp].Ertek); // unsafe
                        }
                    }
                }
            }
            return summa;
        }

        #endregion

        #region Modified GetHolidayMatrixHeadByUserlist
        /// <summary>
        /// Éves szabadság mátrix összeállítása a felhasználók havi szabadság darabszámai alapján.
        /// </summary>
        public Entities.HolidayMatrix.HolidayMatrixHead GetHolidayMatrixHeadByUserlist(NHibernate.ISession session, VTPCultureInfo culture, IList<Entities.User> userList, int year, string unit, bool approvedHoliday, PortalManager portalManager)
        {
            // Distinct BerAzon values for the single holiday-count query.
            List<int> berAzonList = new List<int>();
            foreach (Entities.User usr in userList)
            {
                if (!berAzonList.Contains(usr.BerAzon))
                {
                    berAzonList.Add(usr.BerAzon);
                }
            }

            // Counts cover the whole calendar year unless it is the current year.
            DateTime timeStampBegin = new DateTime(year, 1, 1);
            DateTime timeStampEnd = new DateTime(year, 12, 31);
            // For the current year the range stops at the present moment, so future months stay
            // empty.
            if (DateTime.Now.Year == year)
            {
                timeStampEnd = DateTime.Now;
            }

            // Returns holiday counts per BerAzon and then per month number from 1 to 12.
            IDictionary<int, IDictionary<int, int>> holidayCountByBerAzon = PortalHolidayManager.GetHolidayCountByJogviszonyberList(session, berAzonList, timeStampBegin, timeStampEnd, this.Parameters.GetHolidayEntitlement());

            // The header records the culture, unit, generation time and year; detail rows are
            // added below.
            Entities.HolidayMatrix.HolidayMatrixHead retVal = new Entities.HolidayMatrix.HolidayMatrixHead(culture, unit, Helper.DateTimeToStringDisplay(DateTime.Now), year.ToString());
            retVal.DetailsList = new List<Entities.HolidayMatrix.HolidayMatrixDetails>();

            foreach (Entities.User usr in userList)
            {
                // The yearly holiday allowance for the user's own BerAzon becomes Base.
                int holidayBase = usr.GetHolidayPerYearByBerAzon(usr.BerAzon, year);
                Entities.HolidayMatrix.HolidayMatrixDetails newDetails = new Entities.HolidayMatrix.HolidayMatrixDetails();
                // Accumulates the monthly counts and starts at zero, so a user without counts
                // keeps Remainder equal to Base.
                int hianyzottOra = 0;
                
                newDetails.Name = usr.DisplayNev;
                newDetails.TorzsSzam = usr.Torzs.Torzssz;
                newDetails.Base = holidayBase.ToString();
                // Set before the counts are known so users with no holiday data still get a
                // Remainder.
                newDetails.Remainder = (holidayBase - hianyzottOra).ToString();

                // Users whose BerAzon is missing from the counts get no month cells and no Summary
                // value.
                if (holidayCountByBerAzon != null && holidayCountByBerAzon.ContainsKey(usr.BerAzon))
                {
                    IDictionary<int, int> usrHolidayCountByMonth = holidayCountByBerAzon[usr.BerAzon];
                    // Each month number 1 to 12 fills the matching Roman-numeral cell and adds to
                    // the total; months without a count keep their cell unset.
                    if (usrHolidayCountByMonth.ContainsKey(1))
                    {
                        newDetails.I = usrHolidayCountByMonth[1].ToString();
                        hianyzottOra += usrHolidayCountByMonth[1];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(2))
                    { 
                        newDetails.II = usrHolidayCountByMonth[2].ToString();
                        hianyzottOra += usrHolidayCountByMonth[2];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(3))
                    { 
                        newDetails.III = usrHolidayCountByMonth[3].ToString();
                        hianyzottOra += usrHolidayCountByMonth[3];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(4))
                    { 
                        newDetails.IV = usrHolidayCountByMonth[4].ToString();
                        hianyzottOra += usrHolidayCountByMonth[4];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(5))
                    {
                        newDetails.V = usrHolidayCountByMonth[5].ToString();
                        hianyzottOra += usrHolidayCountByMonth[5];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(6))
                    { 
                        newDetails.VI = usrHolidayCountByMonth[6].ToString();
                        hianyzottOra += usrHolidayCountByMonth[6];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(7))
                    {
                        newDetails.VII = usrHolidayCountByMonth[7].ToString();
                        hianyzottOra += usrHolidayCountByMonth[7];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(8))
                    { 
                        newDetails.VIII = usrHolidayCountByMonth[8].ToString();
                        hianyzottOra += usrHolidayCountByMonth[8];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(9))
                    {
                        newDetails.IX = usrHolidayCountByMonth[9].ToString();
                        hianyzottOra += usrHolidayCountByMonth[9];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(10))
                    {
                        newDetails.X = usrHolidayCountByMonth[10].ToString();
                        hianyzottOra += usrHolidayCountByMonth[10];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(11))
                    {
                        newDetails.XI = usrHolidayCountByMonth[11].ToString();
                        hianyzottOra += usrHolidayCountByMonth[11];
                    }
                    if (usrHolidayCountByMonth.ContainsKey(12))
                    {
                        newDetails.XII = usrHolidayCountByMonth[12].ToString();
                        hianyzottOra += usrHolidayCountByMonth[12];
                    }
                    // Summary is the sum of the monthly counts, and Remainder is Base minus that
                    // sum. With Base 20 and counts 2 and 3 in two months, Summary is 5 and
                    // Remainder 15.
                    newDetails.Summary = hianyzottOra.ToString();
                    newDetails.Remainder = (holidayBase - hianyzottOra).ToString();
                }
                // Approved or provisionally booked holidays are then added on top of the counted
                // ones.
                if (approvedHoliday)
                {
                    FillWithApprovedHoliday(newDetails, usr, year, portalManager);
                }
                retVal.DetailsList.Add(newDetails);
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Adds approved and provisionally booked holidays of the year to the matrix row. It starts
        /// from the count already in the row, computed as Base minus Remainder. Each such holiday
        /// raises its month cell and the running total by one, and Remainder is recomputed after
        /// every one. For example, with Base 20, Remainder 15 and two approved days in month 3
        /// where III is "2", III becomes "4", Summary "7" and Remainder "13".
        /// </summary>
        private void FillWithApprovedHoliday(Entities.HolidayMatrix.HolidayMatrixDetails newDetails, Entities.User usr, int year, PortalManager portalManager)
        {
            // Users without a Torzs record or with a BerAzon of 0 or less are left unchanged.
            if (usr.Torzs == null || usr.BerAzon <= 0) { return; }

            // Filter for the whole year, month 1 to month 12.
            SearchFilterParams filter = new SearchFilterParams()
            {
                SelectedEv = year.ToString(),
                SelectedTargyhonaptol = "1",
                SelectedTargyhonapig = "12"
            };
            HolidayManager holidayManager = new HolidayManager(portalManager);
            // The holiday lists come back keyed by BerAzon, so the user's own entry is picked out
            // below.
            IDictionary<int, IDictionary<DateTime, Holiday>> holidayDictByBerAzonByMonth = holidayManager.GetHolidayLists(filter, usr);

            IDictionary<DateTime, Holiday> holidayDict = new Dictionary<DateTime, Holiday>();
            // When no key matches, holidayDict stays empty and the row is left as it was.
            foreach (KeyValuePair<int, IDictionary<DateTime, Holiday>> kvp in holidayDictByBerAzonByMonth)
            {
                if (kvp.Key == usr.BerAzon)
                {
                    holidayDict = kvp.Value;
                    break;
                }
            }


            // Base and Remainder were written from integers by the caller, so int.Parse succeeds
            // for rows built by GetHolidayMatrixHeadByUserlist.
            int actualBase = int.Parse(newDetails.Base);
            int actualRemainder = int.Parse(newDetails.Remainder);
            int summary = actualBase - actualRemainder;

            foreach (KeyValuePair<DateTime, Holiday> kvp in holidayDict)
            {
                int month = kvp.Key.Month;
                Holiday h = kvp.Value;

                // Only holidays in the Jovahagyott or Ideiglenes_elofoglal state count.
                SzabadsagAllapotokEnum variable1_APPROVED = SzabadsagAllapotokEnum.Jovahagyott;
                SzabadsagAllapotokEnum variable2_APPROVED = SzabadsagAllapotokEnum.Ideiglenes_elofoglal;
                // Other states change nothing, including Summary and Remainder.
                if (h.SzabadsagAllapot == variable1_APPROVED || h.SzabadsagAllapot == variable2_APPROVED)
                {
                    if (month == 1)
                    {
                        newDetails.I = IncreaseString(newDetails.I);
                        summary++;
                    }
                    if (month == 2)
                    {
                        newDetails.II = IncreaseString(newDetails.II);
                        summary++;
                    }
                    if (month == 3)
                    {
                        newDetails.III = IncreaseString(newDetails.III);
                        summary++;
                    }
                    if (month == 4)
                    {
                        newDetails.IV = IncreaseString(newDetails.IV);
                        summary++;
                    }
                    if (month == 5)
                    {
                        newDetails.V = IncreaseString(newDetails.V);
                        summary++;
                    }
                    if (month == 6)
                    {
                        newDetails.VI = IncreaseString(newDetails.VI);
                        summary++;
                    }
                    if (month == 7)
                    {
                        newDetails.VII = IncreaseString(newDetails.VII);
                        summary++;
                    }
                    if (month == 8)
                    {
                        newDetails.VIII= IncreaseString(newDetails.VIII);
                        summary++;
                    }
                    if (month == 9)
                    { 
                        newDetails.IX = IncreaseString(newDetails.IX);
                        summary++;
                    }
                    if (month == 10)
                    {
                        newDetails.X = IncreaseString(newDetails.X);
                        summary++;
                    }
                    if (month == 11)
                    {
                        newDetails.XI = IncreaseString(newDetails.XI);
                        summary++;
                    }
                    if (month == 12)
                    {
                        newDetails.XII = IncreaseString(newDetails.XII);
                        summary++;
                    }

                    // Recomputed after every counted holiday, so both fields stay consistent while
                    // the loop runs.
                    newDetails.Summary = summary.ToString();
                    newDetails.Remainder = (actualBase - summary).ToString();
                }
            }
        }

        /// <summary>
        /// Adds one to a numeric text value. Blank text becomes "1", "3" becomes "4", and
        /// non-numeric text is returned unchanged.
        /// </summary>
        private string IncreaseString(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) { return "1"; }

            string retVal;
            int cValue;
            if (int.TryParse(value, out cValue))
            {
                cValue++;
                retVal = cValue.ToString();
            }
            else
            {
                retVal = value;
            }

            return retVal;
        }

        #region Get Attendance list for corrction

        /// <summary>
        /// Public entry that returns only the per-day cost center, unit, plant and UTK maps. It
        /// runs GetAttendanceData with user-group history off and drops every other dictionary it
        /// fills. The four dictionaries passed in must not be null. Days already present in them
        /// keep their values, because only missing days are added.
        /// </summary>
        public void GetAttendanceDataFacade (OpusJogviszonyber jb, Entities.User usrBll, string strDatum1, string strDatum2, DateTime dateStart, DateTime dateEnd, ref IDictionary<DateTime, string> costCenterDict, ref IDictionary<DateTime, string> unitDict, ref IDictionary<DateTime, string> plantDict, ref IDictionary<DateTime, string> utkDict)
        {
            IList<HwAttendance> attList = null;
            IDictionary<DateTime, HwAttendance> attDict = new Dictionary<DateTime, HwAttendance>();
            IDictionary<DateTime, HwHoliday> holidayDict = new Dictionary<DateTime, HwHoliday>();
            IDictionary<DateTime, HwEntryMovement> entryDict = new Dictionary<DateTime, HwEntryMovement>();
            IDictionary<DateTime, OpusBerHianyzas> hianyzasDict = new Dictionary<DateTime, OpusBerHianyzas>();
            IDictionary<DateTime, OpusFolyJar> folyJarDict = new Dictionary<DateTime, OpusFolyJar>();

            IDictionary<DateTime, OpusMunkarend> mkrendDict = new Dictionary<DateTime, OpusMunkarend>();
            IDictionary<DateTime, VtpUserGroup> userGroupDict = new Dictionary<DateTime, VtpUserGroup>();

            bool isUserGroupHistory = false;

            IDictionary<DateTime, string> delegationDict = new Dictionary<DateTime, string>();


            // Calls GetAttendanceData only to fill the four ref dictionaries; the other
            // dictionaries here are local and discarded.
            GetAttendanceData(ref attList, jb, usrBll, strDatum1, strDatum2, dateStart, dateEnd, ref attDict, ref holidayDict, ref entryDict, ref hianyzasDict, ref folyJarDict, ref mkrendDict, ref userGroupDict, isUserGroupHistory, ref costCenterDict, ref unitDict, ref plantDict, ref utkDict, ref delegationDict);
        }

        /// <summary>
        /// Loads one employment record's data over strDatum1..strDatum2 and folds it into per-day
        /// dictionaries for the Attendance builder. Day ranges of absences, OpusFolyJar rows,
        /// delegations, employment history and user groups are expanded one date at a time. Only
        /// dates between dateStart and dateEnd, both inclusive, are kept. Absences, OpusFolyJar
        /// rows, holidays and user groups use Add and throw on a second entry for a day.
        /// Attendance, delegation, history and work-schedule maps keep the first value for a day.
        /// </summary>
        private void GetAttendanceData(ref IList<HwAttendance> attList, OpusJogviszonyber jb, Entities.User usrBll, string strDatum1, string strDatum2, DateTime dateStart, DateTime dateEnd, ref IDictionary<DateTime, HwAttendance> attDict

            , ref IDictionary<DateTime, HwHoliday> holidayDict, ref IDictionary<DateTime, HwEntryMovement> entryDict
            , ref IDictionary<DateTime, OpusBerHianyzas> hianyzasDict, ref IDictionary<DateTime, OpusFolyJar> folyJarDict
            , ref IDictionary<DateTime, OpusMunkarend> mkrendDict, ref IDictionary<DateTime, VtpUserGroup> userGroupDict, bool isUserGroupHistory, ref IDictionary<DateTime, string> costCenterDict, ref IDictionary<DateTime, string> unitDict, ref IDictionary<DateTime, string> plantDict, ref IDictionary<DateTime, string> utkDict, ref IDictionary<DateTime, string> delegationDict)
        {
            VtpUser usr = usrBll.GetDalUser();

            // The attendance query starts five days earlier, so attList and attDict also hold
            // those preceding days.
            string newStrDatum1 = Helper.DateToString(Helper.StringToDate(strDatum1).AddDays(-5));
            // The list is returned through the ref parameter, so the caller sees the widened
            // attendance list.
            attList = PortalHolidayManager.GetAttendanceListByJogviszonyber(this.m_session, jb, jb.BerAzon, newStrDatum1, strDatum2, false);

            IList<HwEntryMovement> entryList = PortalHolidayManager.GetEntryMovementListByJogviszonyber(this.m_session, jb.BerAzon, strDatum1, strDatum2);
            IList<HwHoliday> holidayList = PortalHolidayManager.GetHolidayListByJogviszonyber(m_session, jb, strDatum1, strDatum2);
            IList<OpusBerHianyzas> hianyzasList = PortalHolidayManager.GetBerHianyzasListByJogviszonyber(m_session, jb, strDatum1, strDatum2);
            IList<OpusFolyJar> folyJarList = PortalHolidayManager.GetFolyJarListByJogviszonyber(m_session, jb, strDatum1, strDatum2);
            IList<VtpUserUserGroup> userGroupList = null;

            // History
            if (isUserGroupHistory)
                userGroupList = PortalHolidayManager.GetVtpUserUserGroupListByUser(this.m_session, usr, strDatum1, strDatum2);

            // A second holiday on the same day makes Dictionary.Add throw ArgumentException.
            foreach (HwHoliday h in holidayList)
            {
                holidayDict.Add(Helper.StringToDate(h.Day), h);
            }
            foreach (HwAttendance att in attList)
            {
                DateTime dtmLookup = Helper.StringToDate(att.Day);
                // Only the first attendance row of a day is kept; later rows for the same day are
                // ignored.
                if (!attDict.ContainsKey(dtmLookup))
                {
                    attDict.Add(dtmLookup, att);
                }
            }

            foreach (HwEntryMovement entry in entryList)
            {
                // Several movement rows on one day are merged into the first. A blank MoveIn or
                // MoveOut is filled from a later row that has one. For example, a first row with
                // MoveIn "0800" and no MoveOut plus a second with MoveOut "1600" becomes one row
                // with both. The first row object itself is changed.
                DateTime day = Helper.StringToDate(entry.Day);
                if (!entryDict.ContainsKey(day))
                {
                    entryDict.Add(day, entry);
                }
                else
                {
                    HwEntryMovement tmpEntry = entryDict[day];
                    if (tmpEntry.MoveIn.Trim() == string.Empty && entry.MoveIn.Trim() != string.Empty)
                    {
                        tmpEntry.MoveIn = entry.MoveIn;
                    }
                    if (tmpEntry.MoveOut.Trim() == string.Empty && entry.MoveOut.Trim() != string.Empty)
                    {
                        tmpEntry.MoveOut = entry.MoveOut;
                    }
                }
            }
            foreach (OpusBerHianyzas h in hianyzasList)
            {
                // Only absences whose Torolt is "0" are expanded.
                if (h.Torolt.Equals("0"))
                {
                    DateTime day = Helper.StringToDate(h.HKezd);
                    // HKezd to HVege is walked inclusively. Days outside dateStart..dateEnd are
                    // skipped, and overlapping absences on the same day throw on Add.
                    while (day.CompareTo(Helper.StringToDate(h.HVege)) <= 0)
                    {
                        if (day.CompareTo(dateStart) >= 0 && day.CompareTo(dateEnd) <= 0)
                        {
                            hianyzasDict.Add(day, h);
                        }
                        day = day.AddDays(1);
                    }
                }
            }

            foreach (OpusFolyJar f in folyJarList)
            {
                if (f.Torolt.Equals("0"))
                {
                    // An OpusFolyJar with a blank end runs until dateEnd. Its days are added one
                    // by one, and overlaps throw on Add.
                    DateTime day = Helper.StringToDate(f.JogcimKezdete);
                    DateTime end = Helper.StringToDate(f.JogcimVege);
                    if (f.JogcimVege == null || f.JogcimVege.Trim() == string.Empty)
                    {
                        end = dateEnd;
                    }
                    while (day.CompareTo(end) <= 0)
                    {
                        if (day.CompareTo(dateStart) >= 0 && day.CompareTo(dateEnd) <= 0)
                        {
                            folyJarDict.Add(day, f);
                        }
                        day = day.AddDays(1);
                    }
                }
            }

            // IDELÉPÉS - JOGVISZONY THROUGH UNIT
            IList<Delegation> delegationList = usrBll.GetDelegationList();
            // Delegations with no ValidTo or an empty ValidToString run until dateEnd. The first
            // delegation covering a day wins, stored as the unit code and unit name joined by "-".
            if (delegationList != null)
            {
                foreach (Delegation d in delegationList)
                {
                    DateTime dFrom = d.ValidFrom;
                    DateTime dTo = d.ValidTo.GetValueOrDefault();
                    if (d.ValidTo == null || d.ValidToString == string.Empty)
                        dTo = dateEnd;

                    while (dFrom.CompareTo(dTo) <= 0)
                    {
                        if (dFrom.CompareTo(dateStart) >= 0 && dFrom.CompareTo(dateEnd) <= 0)
                        {
                            if (!delegationDict.ContainsKey(dFrom))
                                delegationDict.Add(dFrom, d.Egyseg.EgysegKod + "-" + d.Egyseg.Nev);
                        }
                        dFrom = dFrom.AddDays(1);
                    }
                }
            }

            //KÖLTSÉGHELY - JOGVISZONY THROUGH JOGVIOSZONYTÖRTÉNET
            foreach (OpusJogvtort jt in jb.OpusJogvtortList)
            {
                // Only history rows with Torolt "0" are used. A blank Vege runs to dateEnd, and
                // the first row covering a day fills each of the four maps independently.
                if (jt.Torolt.Equals("0"))
                {
                    DateTime day = Helper.StringToDate(jt.Kezd);
                    DateTime end = Helper.StringToDate(jt.Vege);
                    if (jt.Vege == null || jt.Vege.Trim() == string.Empty)
                    {
                        end = dateEnd;
                    }
                    while (day.CompareTo(end) <= 0)
                    {
                        if (day.CompareTo(dateStart) >= 0 && day.CompareTo(dateEnd) <= 0)
                        {
                            // ContainsKey guards keep the earliest listed history row for a day
                            // rather than throwing on overlaps.
                            if (!costCenterDict.ContainsKey(day))
                                costCenterDict.Add(day, jt.Munkaszam);
                            if (!unitDict.ContainsKey(day))
                                unitDict.Add(day, jt.EgysegKod);
                            if (!plantDict.ContainsKey(day))
                                plantDict.Add(day, jt.UzemKod);
                            if (!utkDict.ContainsKey(day))
                                utkDict.Add(day, jt.UtkKod);
                        }
                        day = day.AddDays(1);
                    }
                }
            }

            // USER GROUP - JOGVTORT
            if (isUserGroupHistory)
            {
                // Runs only with user-group history on. A blank ValidTo runs to dateEnd, and
                // overlapping groups on one day throw on Add.
                foreach (VtpUserUserGroup vuug in userGroupList)
                {
                    DateTime dFrom = Helper.StringToDate(vuug.ValidFrom);
                    DateTime dTo = Helper.StringToDate(vuug.ValidTo);
                    if (vuug.ValidTo == null || vuug.ValidTo.Trim() == string.Empty)
                        dTo = dateEnd;

                    while (dFrom.CompareTo(dTo) <= 0)
                    {
                        if (dFrom.CompareTo(dateStart) >= 0 && dFrom.CompareTo(dateEnd) <= 0)
                        {
                            userGroupDict.Add(dFrom, vuug.UserGroup);
                        }
                        dFrom = dFrom.AddDays(1);
                    }
                }
            }

            // MUNKAREND
            foreach (OpusMKapcs mk in jb.OpusMKapcsList)
            {
                // Work-schedule assignments are compared as strings. They qualify when they start
                // on or before strDatum2 and are not deleted. This orders dates correctly only
                // when both sides use the same fixed-width format.
                if (mk.ErvKezd.CompareTo(strDatum2) <= 0 && mk.Torolt.Equals("0"))
                {
                    // An open end, blank or a single space, or an end on or after strDatum1 means
                    // the assignment overlaps the range.
                    if (string.IsNullOrEmpty(mk.ErvVege2) || mk.ErvVege2.Equals(" ") || mk.ErvVege2.CompareTo(strDatum1) >= 0)
                    {
                        // Work-schedule days are queried per qualifying assignment. When
                        // assignments overlap, the first one's day is kept.
                        IList<OpusMunkarend> mkrendList = PortalHolidayManager.GetMunkarendList(this.m_session, strDatum1, strDatum2, mk);
                        foreach (OpusMunkarend m in mkrendList)
                        {
                            DateTime datum = Helper.StringToDate(m.Datum);
                            if (!mkrendDict.ContainsKey(datum))
                            {
                                mkrendDict.Add(datum, m);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extended counterpart of GetAttendanceData. It mostly folds lists the caller already
        /// loaded. Only in monthly mode does it re-query movements, holidays, absences and
        /// OpusFolyJar rows and refresh the attendance entities. Attendance is always re-queried,
        /// from five days before strDatum1 to one day after strDatum2, replacing the caller's list
        /// through ref. Null input lists are skipped. The folding rules match GetAttendanceData.
        /// </summary>
        private void GetAttendanceExtendedData(bool isMonthly, ref IList<HwAttendance> attList, IList<OpusFolyJar> folyJarList
            , IList<HwEntryMovement> entryList, IList<HwHoliday> holidayList, IList<OpusBerHianyzas> hianyzasList
            , OpusJogviszonyber jb, Entities.User usrBll, string strDatum1, string strDatum2, DateTime dateStart, DateTime dateEnd
            , ref IDictionary<DateTime, HwAttendance> attDict 
            , ref IDictionary<DateTime, HwHoliday> holidayDict, ref IDictionary<DateTime, HwEntryMovement> entryDict
            , ref IDictionary<DateTime, OpusBerHianyzas> hianyzasDict, ref IDictionary<DateTime, OpusFolyJar> folyJarDict
            , ref IDictionary<DateTime, OpusMunkarend> mkrendDict, ref IDictionary<DateTime, VtpUserGroup> userGroupDict
            , bool isUserGroupHistory, ref IDictionary<DateTime, string> costCenterDict, ref IDictionary<DateTime, string> unitDict
            , ref IDictionary<DateTime, string> plantDict, ref IDictionary<DateTime, string> utkDict
            , ref IDictionary<DateTime, string> delegationDict
            )
        {
            VtpUser usr = usrBll.GetDalUser();

            // Widening by five days back and one day forward lets the day loop find the next day's
            // attendance row, including the day after the last one.
            string newStrDatum1 = Helper.DateToString(Helper.StringToDate(strDatum1).AddDays(-5));
            // newStrDatum2 is the exclusive end plus one day, so the attendance query reaches one
            // day past the range.
            string newStrDatum2 = Helper.DateToString(Helper.StringToDate(strDatum2).AddDays(1));

            // In monthly mode the session is told by NHibernate CacheMode.Refresh not to read from
            // the second-level cache. The setting stays on m_session after this method returns.
            if (isMonthly)
                m_session.CacheMode = NHibernate.CacheMode.Refresh; //nHibernate miatt kellett

            // Overwrites whatever list the caller passed in attList, in both monthly and
            // non-monthly mode.
            attList = PortalHolidayManager.GetAttendanceListByJogviszonyber(this.m_session, jb, jb.BerAzon, newStrDatum1, newStrDatum2, false);

            if (isMonthly)
            {
                // ISession.Refresh reloads each row's state from the database, so the rows reflect
                // current stored values rather than those already held by the session.
                foreach (HwAttendance a in attList)
                {
                    m_session.Refresh(a);
                }
            }

            if (isMonthly)
            {
                // Monthly mode ignores the passed movement list and queries the record's own
                // movements for the range.
                entryList = PortalHolidayManager.GetEntryMovementListByJogviszonyber(this.m_session, jb.BerAzon, strDatum1, strDatum2);
            }
            if (isMonthly)
            {
                // Holidays are read through a separate new session rather than m_session.
                NHibernate.ISession tmpSession = Configurator.CreateSession();
                holidayList = PortalHolidayManager.GetHolidayListByJogviszonyber(tmpSession, jb, strDatum1, strDatum2);
            }

            if (isMonthly)
            {
                hianyzasList = PortalHolidayManager.GetBerHianyzasListByJogviszonyber(m_session, jb, strDatum1, strDatum2);
            }
            if (isMonthly)
            {
                folyJarList = PortalHolidayManager.GetFolyJarListByJogviszonyber(m_session, jb, strDatum1, strDatum2);
            }

            IList<VtpUserUserGroup> userGroupList = null; // History
            if (isUserGroupHistory)
            {
                userGroupList = PortalHolidayManager.GetVtpUserUserGroupListByUser(this.m_session, usr, strDatum1, strDatum2);
            }

            // Non-monthly callers may pass null lists for users with no data, so each list is
            // checked before folding.
            if (holidayList != null)
            {
                foreach (HwHoliday h in holidayList)
                {
                    holidayDict.Add(Helper.StringToDate(h.Day), h);
                }
            }
            // First attendance row per day wins, as in GetAttendanceData.
            if (attList != null)
            {
                foreach (HwAttendance att in attList)
                {
                    DateTime dtmLookup = Helper.StringToDate(att.Day);
                    if (!attDict.ContainsKey(dtmLookup))
                    {
                        attDict.Add(dtmLookup, att);
                    }
                }
            }

            // Same-day movement rows are merged into the first one by filling blank MoveIn and
            // MoveOut values from later rows.
            if (entryList != null)
            {
                foreach (HwEntryMovement entry in entryList)
                {
                    DateTime day = Helper.StringToDate(entry.Day);
                    if (!entryDict.ContainsKey(day))
                    {
                        entryDict.Add(day, entry);
                    }
                    else
                    {
                        HwEntryMovement tmpEntry = entryDict[day];
                        if (tmpEntry.MoveIn.Trim() == string.Empty && entry.MoveIn.Trim() != string.Empty)
                        {
                            tmpEntry.MoveIn = entry.MoveIn;
                        }
                        if (tmpEntry.MoveOut.Trim() == string.Empty && entry.MoveOut.Trim() != string.Empty)
                        {
                            tmpEntry.MoveOut = entry.MoveOut;
                        }
                    }
                }
            }
            // Absences with Torolt "0" are expanded day by day inside dateStart..dateEnd, and
            // overlapping absences throw on Add.
            if (hianyzasList != null)
            {
                foreach (OpusBerHianyzas h in hianyzasList)
                {
                    if (h.Torolt.Equals("0"))
                    {
                        DateTime day = Helper.StringToDate(h.HKezd);
                        while (day.CompareTo(Helper.StringToDate(h.HVege)) <= 0)
                        {
                            if (day.CompareTo(dateStart) >= 0 && day.CompareTo(dateEnd) <= 0)
                            {
                                hianyzasDict.Add(day, h);
                            }
                            day = day.AddDays(1);
                        }
                    }
                }
            }
            // OpusFolyJar rows with a blank end run to dateEnd, and overlapping rows on one day
            // throw on Add.
            if (folyJarList != null)
            {
                foreach (OpusFolyJar f in folyJarList)
                {
                    if (f.Torolt.Equals("0"))
                    {
                        DateTime day = Helper.StringToDate(f.JogcimKezdete);
                        DateTime end = Helper.StringToDate(f.JogcimVege);
                        if (f.JogcimVege == null || f.JogcimVege.Trim() == string.Empty)
                        {
                            end = dateEnd;
                        }
                        while (day.CompareTo(end) <= 0)
                        {
                            if (day.CompareTo(dateStart) >= 0 && day.CompareTo(dateEnd) <= 0)
                            {
                                folyJarDict.Add(day, f);
                            }
                            day = day.AddDays(1);
                        }
                    }
                }
            }

            // IDELÉPÉS - JOGVISZONY THROUGH UNIT
            IList<Delegation> delegationList = usrBll.GetDelegationList();
            // The first delegation covering a day wins, and open-ended delegations run to dateEnd.
            if (delegationList != null)
            {
                foreach (Delegation d in delegationList)
                {
                    DateTime dFrom = d.ValidFrom;
                    DateTime dTo = d.ValidTo.GetValueOrDefault();
                    if (d.ValidTo == null || d.ValidToString == string.Empty)
                        dTo = dateEnd;

                    while (dFrom.CompareTo(dTo) <= 0)
                    {
                        if (dFrom.CompareTo(dateStart) >= 0 && dFrom.CompareTo(dateEnd) <= 0)
                        {
                            if (!delegationDict.ContainsKey(dFrom))
                                delegationDict.Add(dFrom, d.Egyseg.EgysegKod + "-" + d.Egyseg.Nev);
                        }
                        dFrom = dFrom.AddDays(1);
                    }
                }
            }

            //KÖLTSÉGHELY - JOGVISZONY THROUGH JOGVIOSZONYTÖRTÉNET
            foreach (OpusJogvtort jt in jb.OpusJogvtortList)
            {
                // History rows fill cost center, unit, plant and UTK per day, with the first
                // covering row winning for each map.
                if (jt.Torolt.Equals("0"))
                {
                    DateTime day = Helper.StringToDate(jt.Kezd);
                    DateTime end = Helper.StringToDate(jt.Vege);
                    if (jt.Vege == null || jt.Vege.Trim() == string.Empty)
                    {
                        end = dateEnd;
                    }
                    while (day.CompareTo(end) <= 0)
                    {
                        if (day.CompareTo(dateStart) >= 0 && day.CompareTo(dateEnd) <= 0)
                        {
                            if (!costCenterDict.ContainsKey(day))
                                costCenterDict.Add(day, jt.Munkaszam);
                            if (!unitDict.ContainsKey(day))
                                unitDict.Add(day, jt.EgysegKod);
                            if (!plantDict.ContainsKey(day))
                                plantDict.Add(day, jt.UzemKod);
                            if (!utkDict.ContainsKey(day))
                                utkDict.Add(day, jt.UtkKod);
                        }
                        day = day.AddDays(1);
                    }
                }
            }

            // USER GROUP - JOGVTORT
            if (isUserGroupHistory)
            {
                // Active only with user-group history. Overlapping group memberships on one day
                // throw on Add.
                foreach (VtpUserUserGroup vuug in userGroupList)
                {
                    DateTime dFrom = Helper.StringToDate(vuug.ValidFrom);
                    DateTime dTo = Helper.StringToDate(vuug.ValidTo);
                    if (vuug.ValidTo == null || vuug.ValidTo.Trim() == string.Empty)
                        dTo = dateEnd;

                    while (dFrom.CompareTo(dTo) <= 0)
                    {
                        if (dFrom.CompareTo(dateStart) >= 0 && dFrom.CompareTo(dateEnd) <= 0)
                        {
                            userGroupDict.Add(dFrom, vuug.UserGroup);
                        }
                        dFrom = dFrom.AddDays(1);
                    }
                }
            }

            // MUNKAREND
            foreach (OpusMKapcs mk in jb.OpusMKapcsList)
            {
                // Work-schedule assignments overlapping the range are found by string comparison
                // of the fixed-format dates.
                if (mk.ErvKezd.CompareTo(strDatum2) <= 0 && mk.Torolt.Equals("0"))
                {
                    if (string.IsNullOrEmpty(mk.ErvVege2) || mk.ErvVege2.Equals(" ") || mk.ErvVege2.CompareTo(strDatum1) >= 0)
                    {
                        IList<OpusMunkarend> mkrendList = PortalHolidayManager.GetMunkarendList(this.m_session, strDatum1, strDatum2, mk);
                        foreach (OpusMunkarend m in mkrendList)
                        {
                            DateTime datum = Helper.StringToDate(m.Datum);
                            if (!mkrendDict.ContainsKey(datum))
                            {
                                mkrendDict.Add(datum, m);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reduced fold used by ApproveHwAttendance. It keeps the first attendance row per day from
        /// the given list, expands non-deleted history rows into per-day cost center and plant
        /// maps, and collects work-schedule days. A null attendance list leaves attDict empty.
        /// Nothing here is queried except the work-schedule days.
        /// </summary>
        private void GetAttendanceDataForApprove(IList<HwAttendance> attList, OpusJogviszonyber jb, Entities.User usrBll, string strDatum1, string strDatum2, DateTime dateStart, DateTime dateEnd
            , ref IDictionary<DateTime, OpusMunkarend> mkrendDict, ref IDictionary<DateTime, HwAttendance> attDict
            , ref IDictionary<DateTime, string> costCenterDict, ref IDictionary<DateTime, string> plantDict)
        {
            VtpUser usr = usrBll.GetDalUser();
            string newStrDatum1 = Helper.DateToString(Helper.StringToDate(strDatum1));
            string newStrDatum2 = Helper.DateToString(Helper.StringToDate(strDatum2));

            // The per-BerAzon lookup in ApproveHwAttendance passes null for users without rows.
            if (attList !=null)
            {
                foreach (HwAttendance att in attList)
                {
                    DateTime dtmLookup = Helper.StringToDate(att.Day);
                    if (!attDict.ContainsKey(dtmLookup))
                    {
                        attDict.Add(dtmLookup, att);
                    }
                }
            }

            //KÖLTSÉGHELY - JOGVISZONY THROUGH JOGVIOSZONYTÖRTÉNET
            foreach (OpusJogvtort jt in jb.OpusJogvtortList)
            {
                // Cost center and plant come from the first non-deleted history row covering each
                // day, with open-ended rows running to dateEnd.
                if (jt.Torolt.Equals("0"))
                {
                    DateTime day = Helper.StringToDate(jt.Kezd);
                    DateTime end = Helper.StringToDate(jt.Vege);
                    if (jt.Vege == null || jt.Vege.Trim() == string.Empty)
                    {
                        end = dateEnd;
                    }
                    while (day.CompareTo(end) <= 0)
                    {
                        if (day.CompareTo(dateStart) >= 0 && day.CompareTo(dateEnd) <= 0)
                        {
                            if (!costCenterDict.ContainsKey(day))
                                costCenterDict.Add(day, jt.Munkaszam);
                            if (!plantDict.ContainsKey(day))
                                plantDict.Add(day, jt.UzemKod);
                        }
                        day = day.AddDays(1);
                    }
                }
            }

            // MUNKAREND
            foreach (OpusMKapcs mk in jb.OpusMKapcsList)
            {
                // Only assignments overlapping the range are expanded, and the first assignment's
                // day wins.
                if (mk.ErvKezd.CompareTo(strDatum2) <= 0 && mk.Torolt.Equals("0"))
                {
                    if (string.IsNullOrEmpty(mk.ErvVege2) || mk.ErvVege2.Equals(" ") || mk.ErvVege2.CompareTo(strDatum1) >= 0)
                    {
                        IList<OpusMunkarend> mkrendList = PortalHolidayManager.GetMunkarendList(this.m_session, strDatum1, strDatum2, mk);
                        foreach (OpusMunkarend m in mkrendList)
                        {
                            DateTime datum = Helper.StringToDate(m.Datum);
                            if (!mkrendDict.ContainsKey(datum))
                            {
                                mkrendDict.Add(datum, m);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups every attendance row between strStart and strEnd by the BerAzon of its employment
        /// record, keeping query order within each group. It opens a new session first, which later
        /// calls on this instance also use.
        /// </summary>
        public IDictionary<int, IList<HwAttendance>> GetAttendanceList(string strStart, string strEnd)
        {
            // Replaces m_session for this and all later calls on this instance.
            m_session = Configurator.CreateSession();

            IDictionary<int, IList<HwAttendance>> result = new Dictionary<int, IList<HwAttendance>>();

            //VAN TÖRTÉNET?
            bool isUserGroupHistory = Parameters.IsUserGroupHistory();

            // QUERIES
            IList<HwAttendance> attList = PortalHolidayManager.GetAttendanceList(m_session, strStart, strEnd);
            Int32 iFirstAttVal = 0;

            // Every row must have its OpusJogviszonyber loaded, since its BerAzon is the grouping
            // key.
            foreach (HwAttendance iZval in attList)
            {
                iFirstAttVal = iZval.OpusJogviszonyber.BerAzon;

                // Adds to the existing list for the BerAzon or creates it on first sight.
                if (result.ContainsKey(iFirstAttVal))
                {
                    result[iFirstAttVal].Add(iZval);
                }
                else
                {
                    result.Add(iFirstAttVal, new List<HwAttendance>());
                    result[iFirstAttVal].Add(iZval);
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Egy adott felhasználóhóz tartozó 
        /// mindegyik Jogviszony, Hozzárendelt munkarend,
        /// OpusFolyJar, OpusNaptar entitást
        /// és a hozzájuk tartozó Attendance entitásokat
        /// megkeresi és Attendance listába téve visszaadja.
        /// </summary>
        /// <param name="usr">A felhasználó akire lekérdezés vonatkozik</param>
        /// <param name="dateStart">Kezdő dátum</param>
        /// <param name="dateEnd">Vég dátum</param>
        /// <param name="pageSize">Paging size</param>
        /// <param name="pageNumber">Paging content</param>
        /// <returns></returns>
        public IList<Attendance> GetAttendanceByUser(Entities.User usr, DateTime dateStart, DateTime dateEnd, int pageSize, int pageNumber, bool planGenerated, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, string entCalc, string entApp, string entRefuse, bool isSummaryEnabled)
        {
            // Replaces m_session with a new session, which the queries below and later calls on
            // this instance use.
            m_session = Configurator.CreateSession();
            TimeDisplayEnum timeDisplay = Parameters.GetTimeDisplay();
            StandbyTypeEnum standBy = Parameters.GetStandbyType();
            string strDatum1 = null;
            string strDatum2 = null;
            IList<Attendance> attList = new List<Attendance>();

            // Paging variables
            Int32 in_Counter = 0;
            // Paging works on day positions counted from the clipped start. With pageSize 7 and
            // pageNumber 1, positions 7 to 13 become rows.
            Int32 in_Start_Crit = pageSize * pageNumber;
            Int32 in_End_Crit = 5000000;
            // A pageSize of 0 sets the start position to 0 and the end to 5000000, so the whole
            // range is returned.
            if (pageSize > 0) { in_End_Crit = pageSize * (pageNumber + 1); }

            // The 1st of the month after dateEnd's month, the point to which a generated plan
            // extends the walk.
            DateTime planGenEndtime = new DateTime(dateEnd.Year, dateEnd.Month, 1).AddMonths(1);
            string strPlanGenEndtime = string.Empty;

            // With a generated plan, the original end is kept as text and the walk runs to the
            // month's end. Days from the original end on are marked plan-generated and are not
            // added below.
            if (planGenerated)
            {
                strPlanGenEndtime = Helper.DateToString(dateEnd);
                dateEnd = planGenEndtime;
            }

            // The DAL user supplies the current user group when no history value exists for a day.
            VtpUser usrDal = PortalUserManager.GetUserById(m_session, usr.UserId);
            OpusJogviszonyber usrJb = PortalDataManager.GetOpusJogviszonyberByBerazon(m_session, usr.BerAzon);

            // The bool result is not checked. On a false result both strings become the same value
            // and the day loop runs zero times.
            SetAttendancePeriod(usrJb, dateStart, dateEnd, ref strDatum1, ref strDatum2);

            // Calendar entries for the clipped range drive the day loop, which stops at the first
            // date missing from the calendar.
            IList<OpusNaptar> naptarList = PortalHolidayManager.GetNaptarList(m_session, strDatum1, strDatum2);
            IDictionary<DateTime, OpusNaptar> naptarDict = new Dictionary<DateTime, OpusNaptar>();

            // flagDate is the original end when a plan was generated, so official hours are not
            // summed over the extension.
            DateTime flagDate = dateEnd;
            if (strPlanGenEndtime.Trim() != string.Empty)
            {
                flagDate = Helper.StringToDate(strPlanGenEndtime);
            }

            Double hivatalosMunkaora = 0;
            GetNaptarDict(ref naptarDict, naptarList);

            // Jogviszonyok ciklusa
            if ((usrJb.Belepes.CompareTo(strDatum2) <= 0)
                && (string.IsNullOrEmpty(strDatum2) || strDatum2.CompareTo(strDatum1) >= 0))
            {
                // Inside this block the record started on or before the clipped end and the range
                // is not inverted.
                bool isUserGroupHistory = this.Parameters.IsUserGroupHistory();

                IDictionary<DateTime, HwAttendance> attDict = new Dictionary<DateTime, HwAttendance>();
                IDictionary<DateTime, HwHoliday> holidayDict = new Dictionary<DateTime, HwHoliday>();
                IDictionary<DateTime, HwEntryMovement> entryDict = new Dictionary<DateTime, HwEntryMovement>();
                IDictionary<DateTime, OpusBerHianyzas> hianyzasDict = new Dictionary<DateTime, OpusBerHianyzas>();
                IDictionary<DateTime, OpusMunkarend> mkrendDict = new Dictionary<DateTime, OpusMunkarend>();
                IDictionary<DateTime, OpusFolyJar> folyJarDict = new Dictionary<DateTime, OpusFolyJar>();
                IDictionary<DateTime, VtpUserGroup> userGroupDict = new Dictionary<DateTime, VtpUserGroup>();

                IDictionary<DateTime, string> costCenterDict = new Dictionary<DateTime, string>();
                IDictionary<DateTime, string> delegationDict = new Dictionary<DateTime, string>();
                IDictionary<DateTime, string> unitDict = new Dictionary<DateTime, string>();
                IDictionary<DateTime, string> utkDict = new Dictionary<DateTime, string>();
                IDictionary<DateTime, string> plantDict = new Dictionary<DateTime, string>();
                IList<HwAttendance> hwAttList = new List<HwAttendance>();

                // Fills the per-day dictionaries with user-group history as configured.
                GetAttendanceData(ref hwAttList, usrJb, usr, strDatum1, strDatum2, dateStart, dateEnd, ref attDict, ref holidayDict, ref entryDict, ref hianyzasDict, ref folyJarDict, ref mkrendDict, ref userGroupDict, isUserGroupHistory, ref costCenterDict, ref unitDict, ref plantDict, ref utkDict, ref delegationDict);

                bool overTimeCalculate = Parameters.IsOverTimeCalculate();
                bool zalrefenConnection = Parameters.IsZalreFenConnection();
                bool workTimeVisible = Parameters.IsTervezettVisible();
                bool onlyAdminMakeCorrection = Parameters.IsOnlyAdminMakeCorrection();
                bool dayTypeEditable = Parameters.IsDayTypeEditable();
                bool planEditable = Parameters.IsPlanEditable();
                string holidayEntitlement = Parameters.GetHolidayEntitlement();
                bool absenceOnWeekend = Parameters.IsAbsenceOnWeekend();
                bool ktgHelyEnabled = Parameters.IsKtghelyEnabled();
                bool isPeremidoAutTulora = Parameters.IsPeremidoAutTulora();
                double peremidoAutTuloraLimit = Convert.ToDouble(Parameters.GetPeremidoAutTuloraLimit());

                // Official hours are summed over [dateStart, flagDate) and passed into every
                // Attendance built below.
                hivatalosMunkaora = GetHivatalosMunkaora(dateStart, flagDate, naptarList, folyJarDict);

                // Payroll and break settings are read once and shared by every day of this user.
                DateTime payrollPeriod = Parameters.GetPayrollPeriodLastDayByOpusMonth();
                Int32 baseHour = -1;
                Int32 workTimeBreak = Parameters.DefaultWorkTimeBreak();
                // baseHour stays -1 unless the Zalrefen connection is on, in which case the
                // configured default overtime type is used.
                if (zalrefenConnection) { baseHour = Parameters.DefaultZalrefenOvertimeType(); }

                int copydays = 0;
                // A plan copy day value that cannot be converted leaves copydays at 0, because the
                // exception is swallowed.
                try
                {
                    copydays = Convert.ToInt32(Parameters.GetPlanCopyDay());
                }
                catch { }

                bool beosztasUsing = Parameters.IsBeosztasUsing();

                bool emptyAssignmentByTemplate = Parameters.IsEmptyAssignmentByTemplate();
                List<Entities.User> userList = new List<Entities.User>();
                userList.Add(usr);
                IDictionary<int, IDictionary<DateTime, int>> templatePlanIDPerUser = new Dictionary<int, IDictionary<DateTime, int>>();
                IDictionary<DateTime, IList<PlanValue>> planValueByDate = null;

                // Plan values for this single user. When the user is missing from the result,
                // planValueByDate stays null and every day gets a null plan value.
                IDictionary<Entities.User, IDictionary<DateTime, IList<PlanValue>>> result = WpRuleManager.GetFactPlanValueList(this.m_session, this.m_culture, userList, dateStart, dateEnd, false, ref templatePlanIDPerUser, true, emptyAssignmentByTemplate, true, Parameters.GetHolidayEntitlement());
                if (result.ContainsKey(usr))
                {
                    planValueByDate = result[usr];
                }

                // actDate and strDatum1 advance together, one as DateTime for the loop test and
                // the other as text for the lookups.
                DateTime actDate = Helper.StringToDate(strDatum1);
                DateTime endDate = Helper.StringToDate(strDatum2);

                // Napok ciklusa
                while (actDate < endDate && naptarDict.ContainsKey(actDate))
                {
                    // Days before the page start or at and after the page end are walked but not
                    // built.
                    if (in_Counter >= in_Start_Crit && in_Counter < in_End_Crit)
                    {
                        // The calendar must hold the day, which the loop condition already checked
                        // through actDate.
                        OpusNaptar naptar = naptarDict[Helper.StringToDate(strDatum1)];
                        HwAttendance att = null;
                        attDict.TryGetValue(Helper.StringToDate(strDatum1), out att);
                        HwHoliday holiday = null;
                        holidayDict.TryGetValue(Helper.StringToDate(strDatum1), out holiday);
                        HwEntryMovement entry = null;
                        entryDict.TryGetValue(Helper.StringToDate(strDatum1), out entry);
                        OpusBerHianyzas hianyzas = null;
                        hianyzasDict.TryGetValue(Helper.StringToDate(strDatum1), out hianyzas);
                        OpusMunkarend mkrend = null;
                        mkrendDict.TryGetValue(Helper.StringToDate(strDatum1), out mkrend);
                        OpusFolyJar folyJar = null;
                        folyJarDict.TryGetValue(Helper.StringToDate(strDatum1), out folyJar);
                        string costCenter = null;
                        costCenterDict.TryGetValue(Helper.StringToDate(strDatum1), out costCenter);
                        string delegation = null;
                        delegationDict.TryGetValue(Helper.StringToDate(strDatum1), out delegation);

                        bool isPlanGenerated = false;
                        // A day is plan-generated when planGenerated is set and the day is on or
                        // after the original end.
                        if (planGenerated && strPlanGenEndtime.CompareTo(strDatum1) <= 0)
                        {
                            isPlanGenerated = true;
                        }
                        // The current group is the default. TryGetValue sets the out value to null
                        // on a miss, which the next check restores.
                        VtpUserGroup newUserGroup = usrDal.VtpUserGroup;
                        if (isUserGroupHistory)
                            userGroupDict.TryGetValue(Helper.StringToDate(strDatum1), out newUserGroup);

                        // Days without a history entry fall back to the user's current group.
                        if (newUserGroup == null)
                            newUserGroup = usrDal.VtpUserGroup;

                        // The absence record type comes from the day's OpusBerHianyzas, which may
                        // be null.
                        AttendanceAbsenceRecordTypeEnum absAttTypeEnum = PortalManager.GetAbsenceRecordType(hianyzas);

                        PlanValue planValue = null;
                        // Only the first plan value of a day is passed to Attendance.
                        if (planValueByDate != null && planValueByDate.ContainsKey(Helper.StringToDate(strDatum1)) && planValueByDate[Helper.StringToDate(strDatum1)] != null)
                        {
                            planValue = planValueByDate[Helper.StringToDate(strDatum1)][0];
                        }

                        // The logged-in user id and admin flag come from m_loggedUser, which must
                        // be set on this instance.
                        Attendance attendanceItem = new Attendance(m_loggedUser.UserId.ToString(), (m_loggedUser.IsOverallAdmin == 1), m_session, m_culture, naptar, mkrend, folyJar, att, entry, holiday, usrJb, hianyzas, newUserGroup
                            , overTimeCalculate, zalrefenConnection, workTimeVisible, beosztasUsing, onlyAdminMakeCorrection, isUserGroupHistory, dayTypeEditable, copydays, timeDisplay, standBy
                            , hivatalosMunkaora, baseHour, false, isPlanGenerated, payrollPeriod, workTimeBreak, planEditable, absAttTypeEnum, holidayEntitlement, absenceOnWeekend
                            , constellationConnectionEnabled, absenceParameters, costCenter, ktgHelyEnabled, isPeremidoAutTulora, peremidoAutTuloraLimit, delegation, planValue);

                        // Plan-generated days are never added. Other days pass only if the
                        // correction filter is -1 or matches the row's Korrekcio.
                        if (!isPlanGenerated)
                        {
                            if (isAttendanceCorrection != -1)
                            {
                                if (attendanceItem.Korrekcio == isAttendanceCorrection)
                                {
                                    attList.Add(attendanceItem);
                                }
                            }
                            else
                            {
                                attList.Add(attendanceItem);
                            }
                        }
                    }

                    // Advances both the DateTime and the text date together with the paging
                    // counter.
                    actDate = actDate.AddDays(1);
                    strDatum1 = Helper.DateToString(Helper.StringToDate(strDatum1).AddDays(1));
                    in_Counter++;

                    // At the page end the method returns early only when a summary is wanted;
                    // otherwise the loop keeps walking without adding rows.
                    if (in_Counter == in_End_Crit)
                    {
                        if (isSummaryEnabled)
                        {
                            return GetAttendanceListWithSummaryByAttendanceList(attList);
                        }
                    }
                }
            }
            // The summary row is appended after the last day, or after an empty walk, whenever
            // summary is enabled.
            if (isSummaryEnabled)
            {
                return GetAttendanceListWithSummaryByAttendanceList(attList);
            }
            return attList;
        }

        /// <summary>
        /// Builds the extended rows a plan copy would save for the given users. The window runs
        /// from copyInterval days ago until now, built in non-monthly mode with no Parameter
        /// object, paging off and summary off. The rule tables and entitlement codes are passed
        /// straight through.
        /// </summary>
        private IList<AttendanceExtended> SearchAttendanceBeforePlanCopy(IList<Entities.User> userList, PortalManager pm, int copyInterval
            , IDictionary<string, AbsenceParameters> absenceList, IDictionary<string, AbsenceParameters> overtimeTypeList
            , IDictionary<string, AbsenceParameters> standbyTypeList, IDictionary<string, AbsenceParameters> dutyTypeList
            , IDictionary<string, AbsenceParameters> absenceHourTypeList, IDictionary<string, AbsenceParameters> allowancsTypeList
            , AbsenceParameters ledolgozasParam, KeyValuePair<string, AbsenceParameters> elteresKalkulalt
            , KeyValuePair<string, AbsenceParameters> elteresJovahagyott, KeyValuePair<string, AbsenceParameters> elteresElutasitott
            , string incompleteEntryMovementEntitlemet, IDictionary<int, ShiftDetection> shiftDetectionListByTemplateId, IDictionary<int, AttendanceDetailsTypeEnum> attendanceDetailsTypeByTemplateId
            , IDictionary<int, int> shiftAllowanceTimeLimit, IList<ShiftAllowanceDetection> ShiftAllowanceDetectionList, IList<AbsenceParameters> OvertimeByDayTypeList
            , IList<string> allowanceHetvegiTypeList, IList<string> sundayAllowance24TypeList, IList<string> FIPFSF_168POTLEK24List
            , IList<string> overtimeMegszListNMUafterMU
            , string masterTimeEnt, string baseDiffEnt, LostTime lostTime, double minimumOvertimeHours, bool isMultiLineEnabledByMovement, CPDownTimeParameter downTimeParameter)
        {
            SearchFilterParams filterParams = new SearchFilterParams();
            DateTime now = DateTime.Now;
            // With copyInterval 0 both bounds fall on the same day, and the daily builder then
            // widens the range to that one day.
            filterParams.SelectedDatumtol = Helper.DateToString(DateTime.Now.AddDays(-1 * copyInterval));
            filterParams.SelectedDatumig = Helper.DateNUllToString(now);

            IDictionary<int, IDictionary<DateTime, int>> templatePlanIDPerUser = new Dictionary<int, IDictionary<DateTime, int>>();

            DateTime begin = new DateTime();
            DateTime end = new DateTime();

            SearchFilterParams searchParam = new SearchFilterParams();
            IList<AttendanceExtended> attList;
            
            VTPortal.BLL.Entities.Zalrefen.PlanGeneration.Parameters param = null;

            IDictionary<int, Entities.Zalrefen.TemplateRule> templateRuleByBerazon = new Dictionary<int, Entities.Zalrefen.TemplateRule>();

            // Goes through GetDailyAttendanceExtendedByUserList, which opens a new session on this
            // instance and bulk-loads the data for the users.
            attList = GetDailyAttendanceExtendedByUserList(userList, filterParams, null, 0, 0, false, absenceList, overtimeTypeList, standbyTypeList, dutyTypeList, absenceHourTypeList, allowancsTypeList, ledolgozasParam, ref param,
                                    pm.Parameters.GetBaseHourPartitionEnabled(), pm.Parameters.GetCostCenterPartitionEnabled(), pm.Parameters.GetAttendanceSharedEnabled(), ref templatePlanIDPerUser, ref begin, ref end, elteresKalkulalt.Key, elteresJovahagyott.Key, elteresElutasitott.Key, false, ref templateRuleByBerazon, incompleteEntryMovementEntitlemet, shiftDetectionListByTemplateId, attendanceDetailsTypeByTemplateId, shiftAllowanceTimeLimit, ShiftAllowanceDetectionList, OvertimeByDayTypeList, allowanceHetvegiTypeList, sundayAllowance24TypeList, FIPFSF_168POTLEK24List, overtimeMegszListNMUafterMU, masterTimeEnt, baseDiffEnt, lostTime, minimumOvertimeHours, isMultiLineEnabledByMovement, downTimeParameter);

            return attList;
        }

        /// <summary>
        /// Saves the rows of a plan copy and collects the failures. A row is saved when its
        /// AttendanceDetailsType is Manual, Manual3 or Exact, or when it is an assignment of any
        /// other type, and only if Atadva is 0. Each save recalculates working hours first. A
        /// failing save adds the row's date and name followed by "; " to the result and the loop
        /// goes on. An empty string means every eligible row was saved.
        /// </summary>
        private string SavePlanCopy(PortalManager pm, IList<AttendanceExtended> attendanceExtendedList, AbsenceParameters ledolgozasParam
            , IDictionary<string, AbsenceParameters> standbyTypeList, IDictionary<string, AbsenceParameters> dutyTypeList
            , IDictionary<string, AbsenceParameters> absenceTypeList, IDictionary<string, AbsenceParameters> overtimeTypeList
            , IDictionary<string, AbsenceParameters> allowanceTypeList, IDictionary<string, AbsenceParameters> differenceTypeList
            , string diffCalcEnt, string diffApprovedEnt, string diffRejectedEnt)
        {
            string retVal = "";

            foreach (AttendanceExtended item in attendanceExtendedList)
            {
                IDictionary<string, AbsenceParameters> defaultParameters;

                // The condition reduces to: skip only rows that are not assignments and are not
                // Manual, Manual3 or Exact.
                if (item.IsAssignment && item.AttendanceDetailsType != AttendanceDetailsTypeEnum.Manual && item.AttendanceDetailsType != AttendanceDetailsTypeEnum.Manual3 && item.AttendanceDetailsType != AttendanceDetailsTypeEnum.Exact ||
                   (item.AttendanceDetailsType == AttendanceDetailsTypeEnum.Manual || item.AttendanceDetailsType == AttendanceDetailsTypeEnum.Manual3 || item.AttendanceDetailsType == AttendanceDetailsTypeEnum.Exact))
                {
                    // Rows with a non-zero Atadva are left untouched.
                    if (item.Atadva == 0)
                    {
                        // The default parameters hold just the worked-time entitlement, keyed by
                        // its DayType.
                        defaultParameters = new Dictionary<string, AbsenceParameters>();
                        defaultParameters.Add(ledolgozasParam.DayType, ledolgozasParam);

                        // Hours are recalculated so the save stores values matching the row's
                        // current data.
                        item.CalculateWorkingHours();
                        try
                        {
                            // A Shared value of "1" saves the row as shared, and the save runs on
                            // the PortalManager's session.
                            item.Save((item.Shared == "1"), standbyTypeList, dutyTypeList, absenceTypeList, overtimeTypeList, allowanceTypeList, differenceTypeList, defaultParameters, diffCalcEnt, diffApprovedEnt, diffRejectedEnt, pm.ISession);
                        }
                        catch (Exception)
                        {
                            // The exception is swallowed and only the date and name are recorded,
                            // so one bad row does not stop the others.
                            retVal = retVal + item.DatumDisplay + item.NameDisplay + "; ";
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copies plans into attendance for every user found by a group search with DataSigner
        /// authority. The entitlement and rule tables are read once from the PortalManager. The
        /// logged-in user is set, and each user is processed separately through search and save.
        /// The failure strings of all users are concatenated and returned; any exception thrown is
        /// rethrown.
        /// </summary>
        public string PlanCopy(PortalManager pm, int intervalCopy, Entities.User loggedUsr)
        {
            try
            {
                IDictionary<string, AbsenceParameters> absenceList = pm.GetHianyzasJogcimkodFromKodoloJ();
                IDictionary<string, AbsenceParameters> overtimeTypeList = pm.GetOvertimeJogcimkkodFromKodoloJ();
                IDictionary<string, AbsenceParameters> standbyTypeList = pm.GetKeszenletJogcimkkodFromKodoloJ();
                IDictionary<string, AbsenceParameters> dutyTypeList = pm.GetUgyeletJogcimkkodFromKodoloJ();
                IDictionary<string, AbsenceParameters> absenceHourTypeList = pm.GetHianyzasOraJogcimkodFromKodoloJ();
                IDictionary<string, AbsenceParameters> allowancsTypeList = pm.GetAllowanceJogcimkkodFromKodoloJ();


                // Falls back to an AbsenceParameters built from fixed values when no worked-time
                // entitlement is configured.
                AbsenceParameters ledolgozasParam = pm.GetLedolgozasJogcimkodFromKodoloJ();
                if (ledolgozasParam == null) { ledolgozasParam = new AbsenceParameters("437", "M1", 0); }

                KeyValuePair<string, AbsenceParameters> elteresKalkulalt = pm.GetElteresKalkulaltJogcimFromKodoloJ();
                KeyValuePair<string, AbsenceParameters> elteresJovahagyott = pm.GetElteresJovahagyottJogcimFromKodoloJ();
                KeyValuePair<string, AbsenceParameters> elteresElutasitott = pm.GetElteresElutasitottJogcimFromKodoloJ();
                string incompleteEntryMovementEntitlemet = "";
                // The last absence entitlement whose DayType is "FELDOLGOZATLAN" is used; without
                // one the code stays empty.
                foreach (KeyValuePair<string, AbsenceParameters> item in absenceList)
                {
                    if (item.Value != null && item.Value.EntitlementType != null && item.Value.DayType == "FELDOLGOZATLAN")
                    {
                        incompleteEntryMovementEntitlemet = item.Key;
                    }
                }

                IDictionary<int, ShiftDetection> shiftDetectionList = pm.GetShiftDetectionJogcimkodFromKodoloJ();
                IDictionary<int, AttendanceDetailsTypeEnum> attendanceDetailsTypeList = pm.GetAttendanceDetailsTypeListJogcimkodFromKodoloJ();

                IDictionary<int, int> shiftAllowanceLimit = pm.GetShiftAllowanceTimeLimitListJogcimkodFromKodoloJ();
                IList<ShiftAllowanceDetection> shiftAllowanceDetection = pm.GetShiftAllowanceDetectionFromKodoloJ();

                IList<AbsenceParameters> overtimeByDayTypeList = pm.GetOvertimeByDayTypeJogcimkodFromKodoloJ();
                IList<string> allowanceHetvegiTypeList = pm.GetPotlekJogcimkkodHetvegiFromKodoloJ();
                IList<string> sundayAllowance24TypeList = pm.GetSundayAllowance24JogcimkodFromKodoloJ();
                IList<string> FIPFSF_168POTLEK24List = pm.GetSFPFFIOvertime24JogcimkkodFromKodoloJ();
                IList<string> overtimeMegszListNMUafterMU = pm.GetOvertimeMegszListNMUafterMU();
                string masterTimeEnt = pm.GetMasterTimeEntFromKodoloJ();
                string baseDiffEnt = pm.GetBaseDiffEntFromKodoloJ();
                double minimumOvertimeHours = pm.GetMinimumOvertimeHours();
                bool isMultiLineEnabledByMovement = pm.GetIsMultiLineEnabledByMovement();

                // The builders read m_loggedUser when constructing rows, so it must be set before
                // any search.
                this.m_loggedUser = loggedUsr;

                // osszes munkavállaló lekérdezése
                SearchFilterParams filter = new SearchFilterParams();
                // Group search restricted to the employment state chosen below.
                filter.SearchMode = SearchModeEnum.SearchGroup;
                filter.SelectedMunkaviszonyAllapot = MunkaviszonyAllapotEnum.Üzleti_viszonyban_lévő;
                List<string> actualTargyhonapList = new List<string>();
                List<int> actualHozzarendelesList = new List<int>();
                // The two trailing ref lists are filled by SearchUser and not used further here.
                IList<Entities.User> userList = pm.SearchUser(loggedUsr, filter, AuthorityTypeEnum.DataSigner, true, true, null, null, ref actualTargyhonapList, ref actualHozzarendelesList);

                LostTime lostTime = pm.GetLostTimeJogcimkodFromKodoloJ();
                CPDownTimeParameter downTimeParameter = pm.GetDownTimeParameter();

                IList<AttendanceExtended> attList;

                string retVal = "";
                foreach (Entities.User item in userList)
                {
                    // Users are processed one at a time, so each search and save covers a single
                    // person.
                    List<Entities.User> userSingleList = new List<Entities.User>();
                    userSingleList.Add(item);
                    attList = SearchAttendanceBeforePlanCopy(userSingleList, pm, intervalCopy, absenceList, overtimeTypeList, standbyTypeList, dutyTypeList
                            , absenceHourTypeList, allowancsTypeList, ledolgozasParam, elteresKalkulalt, elteresJovahagyott, elteresElutasitott, incompleteEntryMovementEntitlemet, shiftDetectionList, attendanceDetailsTypeList
                            , shiftAllowanceLimit, shiftAllowanceDetection, overtimeByDayTypeList, allowanceHetvegiTypeList, sundayAllowance24TypeList, FIPFSF_168POTLEK24List
                            , overtimeMegszListNMUafterMU, masterTimeEnt, baseDiffEnt, lostTime, minimumOvertimeHours, isMultiLineEnabledByMovement, downTimeParameter);

                    // Dictionary.Add on KeyValuePair throws if two of the three difference
                    // entitlements share a key. The dictionary is rebuilt for every user.
                    IDictionary<string, AbsenceParameters> differenceTypeList = new Dictionary<string, AbsenceParameters>();
                    differenceTypeList.Add(elteresKalkulalt);
                    differenceTypeList.Add(elteresJovahagyott);
                    differenceTypeList.Add(elteresElutasitott);
                    // Failure strings of all users are concatenated in processing order.
                    retVal += SavePlanCopy(pm, attList, ledolgozasParam, standbyTypeList, dutyTypeList, absenceHourTypeList, overtimeTypeList, allowancsTypeList, differenceTypeList, elteresKalkulalt.Key, elteresJovahagyott.Key, elteresElutasitott.Key);
                }

                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region new version AttedanceExtended

        /// <summary>
        /// Builds one AttendanceExtended per calendar day of the clipped range for a single
        /// employment record. It uses prefetched data when given and loads what is missing. It then
        /// folds everything into per-day maps and resolves the template plan, rule groups, shift
        /// detection, allowance limit and details type for each day. It returns null when the
        /// record, plan values, template plan ids or generation rule groups are missing. Otherwise
        /// it returns the rows with an optional summary row.
        /// </summary>
        private IList<AttendanceExtended> GetAttendanceExtendedByUser(bool isMonthly, OpusJogviszonyber jb, IDictionary<int, IList<OpusElofeldExt>> elofeldExtList, IDictionary<DateTime, IList<PlanValue>> planValueByDate, IDictionary<DateTime, OpusNaptar> naptarDict, IList<OpusFolyJar> folyJarList, IList<HwAttendance> attList, IList<HwEntryMovement> entryList, IList<HwHoliday> holidayList, IList<OpusBerHianyzas> hianyzasList, Entities.User usr, DateTime dateStart, DateTime dateEnd, int pageSize, int pageNumber, bool planGenerated, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, IDictionary<string, AbsenceParameters> overtimeParameters
            , IDictionary<string, AbsenceParameters> standbyTypeList, IDictionary<string, AbsenceParameters> dutyTypeList, IDictionary<string, AbsenceParameters> absenceTypeList, IDictionary<string, AbsenceParameters> allowanceTypeList, AbsenceParameters compensateParameters, ref VTPortal.BLL.Entities.Zalrefen.PlanGeneration.Parameters param, bool baseHourPartitionEnabled, bool costCenterPartiotionEnabled, bool sharedEnabled
            , ref IDictionary<int, IDictionary<DateTime, int>> templatePlanIDList, string diffCalcEnt, string diffApprovedEnt, string diffRejectedEnt, bool isSummaryEnabled, ref IDictionary<int, Entities.Zalrefen.TemplateRule> templateRuleList, string incompleteEntryMovementEntitlement, IDictionary<int, ShiftDetection> shiftDetectionLis, IDictionary<int, AttendanceDetailsTypeEnum> attendanceTypeEnumList, IDictionary<int, int> shiftAllowanceLimit, IList<ShiftAllowanceDetection> shiftAllowanceDetection, IList<AbsenceParameters> overtimeByDayTypeList
            , IList<string> allowanceHetvegiTypeList, IList<string> sundayAllowance24TypeList, IList<string> FIPFSF_168POTLEK24List
            , IList<string> overtimeMegszListNMUafterMU, string masterTimeEnt, string baseDiffEnt, LostTime lostTime
            , double minimumOvertimeHours, bool isMultiLineEnabledByMovement, CPDownTimeParameter downTimeParameter)
        {
            //Parameterek
            TimeDisplayEnum timeDisplay = Parameters.GetTimeDisplay();
            // Time display and standby settings are read once and passed to every row.
            StandbyTypeEnum standBy = Parameters.GetStandbyType();

            IList<AttendanceExtended> attList2 = new List<AttendanceExtended>();

            // Paging variables
            Int32 in_Counter = 0;
            // Paging counts days from the clipped start, and a pageSize of 0 returns every day.
            Int32 in_Start_Crit = pageSize * pageNumber;
            Int32 in_End_Crit = 5000000;
            if (pageSize > 0) { in_End_Crit = pageSize * (pageNumber + 1); }

            // The 1st of the month after dateEnd, the walk's end when a plan was generated.
            DateTime planGenEndtime = new DateTime(dateEnd.Year, dateEnd.Month, 1).AddMonths(1);
            string strPlanGenEndtime = string.Empty;

            // With a generated plan, days on or after the original end get isPlanGenerated true
            // but are still added here, unlike the Attendance builder.
            if (planGenerated)
            {
                strPlanGenEndtime = Helper.DateToString(dateEnd);
                dateEnd = planGenEndtime;
            }

            // The DAL user provides the fallback user group for each day.
            VtpUser usrDal = PortalUserManager.GetUserById(m_session, usr.UserId);
            // Callers that pass no employment record get it looked up by BerAzon.
            if (jb == null)
            {
                jb = PortalDataManager.GetOpusJogviszonyberByBerazon(m_session, usr.BerAzon);
            }
            // Without an employment record no rows can be built.
            if (jb == null) { return null; }
            string strDatum1 = string.Empty; string strDatum2 = string.Empty;

            // Clips the range to the employment dates. A false result leaves equal bounds and the
            // day loop does nothing.
            SetAttendancePeriod(jb, dateStart, dateEnd, ref strDatum1, ref strDatum2);

            // When no calendar map is supplied, one is built for the clipped range; duplicate
            // calendar dates throw on Add.
            if (naptarDict == null)
            {
                IList<OpusNaptar> naptarList = PortalHolidayManager.GetNaptarList(m_session, strDatum1, strDatum2);

                naptarDict = new Dictionary<DateTime, OpusNaptar>();

                DateTime flagDate = dateEnd;
                if (strPlanGenEndtime.Trim() != string.Empty)
                {
                    flagDate = Helper.StringToDate(strPlanGenEndtime);
                }

                GetNaptarDict(ref naptarDict, naptarList);
            }

            IDictionary<DateTime, HwAttendance> attDict;
            IDictionary<DateTime, HwHoliday> holidayDict;
            IDictionary<DateTime, HwEntryMovement> entryDict;
            IDictionary<DateTime, OpusBerHianyzas> hianyzasDict;
            IDictionary<DateTime, OpusMunkarend> mkrendDict;
            IDictionary<DateTime, OpusFolyJar> folyJarDict;
            IDictionary<DateTime, VtpUserGroup> userGroupDict;
            // Jogviszonyok ciklusa
            if ((jb.Belepes.CompareTo(strDatum2) <= 0)
                && (string.IsNullOrEmpty(strDatum2) || strDatum2.CompareTo(strDatum1) >= 0))
            {
                // User-group history decides whether per-day group memberships are expanded and
                // used.
                bool isUserGroupHistory = this.Parameters.IsUserGroupHistory();

                attDict = new Dictionary<DateTime, HwAttendance>();
                holidayDict = new Dictionary<DateTime, HwHoliday>();
                entryDict = new Dictionary<DateTime, HwEntryMovement>();
                hianyzasDict = new Dictionary<DateTime, OpusBerHianyzas>();
                mkrendDict = new Dictionary<DateTime, OpusMunkarend>();
                folyJarDict = new Dictionary<DateTime, OpusFolyJar>();
                userGroupDict = new Dictionary<DateTime, VtpUserGroup>();
                IDictionary<DateTime, string> costCenterDict = new Dictionary<DateTime, string>();

                IDictionary<DateTime, string> unitDict = new Dictionary<DateTime, string>();
                IDictionary<DateTime, string> plantDict = new Dictionary<DateTime, string>();
                IDictionary<DateTime, string> utkDict = new Dictionary<DateTime, string>();
                IDictionary<DateTime, string> delegationDict = new Dictionary<DateTime, string>();

                // Fills the per-day maps. In non-monthly mode the passed lists are used as they
                // are, and attList is replaced by a fresh, wider attendance query.
                GetAttendanceExtendedData(isMonthly, ref attList, folyJarList, entryList, holidayList, hianyzasList, jb, usr,
                                    strDatum1, strDatum2, dateStart, dateEnd, ref attDict, ref holidayDict,
                                    ref entryDict, ref hianyzasDict, ref folyJarDict, ref mkrendDict, ref userGroupDict,
                                    isUserGroupHistory, ref costCenterDict, ref unitDict, ref plantDict, ref utkDict, ref delegationDict);

                bool overTimeCalculate = Parameters.IsOverTimeCalculate();
                bool workTimeVisible = Parameters.IsTervezettVisible();
                bool onlyAdminMakeCorrection = Parameters.IsOnlyAdminMakeCorrection();
                bool dayTypeEditable = Parameters.IsDayTypeEditable();
                bool planEditable = Parameters.IsPlanEditable();
                string holidayEntitlement = Parameters.GetHolidayEntitlement();

                bool absenceOnWeekend = Parameters.IsAbsenceOnWeekend();
                bool ktgHelyEnabled = Parameters.IsKtghelyEnabled();

                DateTime payrollPeriod = Parameters.GetPayrollPeriodLastDayByOpusMonth();
                Int32 workTimeBreak = Parameters.DefaultWorkTimeBreak();

                int copydays = 0;
                try
                {
                    copydays = Convert.ToInt32(Parameters.GetPlanCopyDay());
                }
                catch { }

                bool beosztasUsing = Parameters.IsBeosztasUsing();

                bool emptyAssignmentByTemplate = Parameters.IsEmptyAssignmentByTemplate();
                List<Entities.User> userList = new List<Entities.User>();
                userList.Add(usr);

                // Plan values are queried for this user alone when none were supplied. A user
                // missing from the result ends the build with null.
                if (planValueByDate == null)
                {
                    IDictionary<VTPortal.BLL.Entities.User, IDictionary<DateTime, IList<VTPortal.BLL.Entities.Zalrefen.PlanValue>>> result = WpRuleManager.GetFactPlanValueList(this.m_session, this.m_culture, userList, dateStart, dateEnd, false, ref templatePlanIDList, true, emptyAssignmentByTemplate, true, Parameters.GetHolidayEntitlement());
                    // No plan values for the user means there is nothing to build.
                    if (!result.ContainsKey(usr))
                        return null;
                    planValueByDate = result[usr];
                }

                IDictionary<int, IList<RuleGroup>> ruleGroupsByPlanId = new Dictionary<int, IList<RuleGroup>>();
                IList<RuleGroup> TemplateruleGroupByTemplate = new List<RuleGroup>();

                // Template plan ids are keyed by BerAzon and then by date; a missing BerAzon ends
                // the build with null.
                if (templatePlanIDList == null || !templatePlanIDList.ContainsKey(usr.BerAzon))
                    return null;
                // The clipped start day must have a template plan id, otherwise the indexer throws
                // KeyNotFoundException.
                int templatePlanId = templatePlanIDList[usr.BerAzon][Helper.StringToDate(strDatum1)];
                TemplateruleGroupByTemplate = WpRuleManager.GetRuleGroupListByTypeAndPlanId(this.m_session, this.m_culture, RuleGroupTypeEnum.Template, templatePlanId);

                // The template rule of a BerAzon is computed once and cached in the shared
                // templateRuleList for later users and calls.
                if (templateRuleList != null && !templateRuleList.ContainsKey(usr.BerAzon))
                {
                    // The template must have at least one rule group, since the first one's
                    // settings are read.
                    templateRuleList.Add(usr.BerAzon, WpPlanGenerationManager.GetSharedEnabled(TemplateruleGroupByTemplate[0].RuleSettingsList, templatePlanId));
                }

                bool isFlexible = false;

                // templateRuleList must not be null, because it is read here and again when each
                // row is constructed.
                if (templateRuleList.ContainsKey(usr.BerAzon))
                {
                    isFlexible = templateRuleList[usr.BerAzon].IsFlexible;
                }
                if (isFlexible)
                {
                    this.Parameters.IsEntryMovementSystem();
                }


                if (planValueByDate == null) { return null; }

                // Absences derived from movements over the range, shared by all rows of this user.
                IDictionary<string, string> fromAbsence = PortalJobManager.GetAbsenceListByMovementByInterval(this.m_session, usr.BerAzon, strDatum1, strDatum2);

                // When no ElofeldExt data was passed, it is loaded for the ids in the freshly
                // queried attendance list.
                if (elofeldExtList == null)
                {
                    elofeldExtList = GetElofeldExtByAttendanceIdList(m_session, ExportManager.GetAttendanceIdList(attList, new List<string>(), false));
                }

                // Napok ciklusa
                while (strDatum1.CompareTo(strDatum2) < 0 && naptarDict.ContainsKey(Helper.StringToDate(strDatum1)))
                {
                    // Sorok a megjelenítéshez
                    if (in_Counter >= in_Start_Crit && in_Counter < in_End_Crit)
                    {
                        // The loop condition guarantees the calendar holds this day.
                        OpusNaptar naptar = naptarDict[Helper.StringToDate(strDatum1)];
                        HwAttendance att = null;
                        attDict.TryGetValue(Helper.StringToDate(strDatum1), out att);
                        // The next day is used to find the following day's type for the row.
                        DateTime nextDate = Helper.StringToDate(strDatum1).AddDays(1);

                        // A következő nap típusa
                        HwAttendance attNext = null;
                        attDict.TryGetValue(Helper.StringToDate(Helper.DateToString(nextDate)), out attNext);
                        // The next day's type defaults to "PI". It is replaced by the next day's
                        // attendance DayType, otherwise by the first plan value's DayType,
                        // otherwise by the calendar Jelleg. A next day with a plan value of type
                        // MU and no attendance row gives "MU".
                        string nextNapJellege = "PI";

                        // The attendance map includes the day after the range because
                        // GetAttendanceExtendedData queried one extra day.
                        if (attNext != null)
                        {
                            nextNapJellege = attNext.DayType;
                        }
                        else if (planValueByDate.ContainsKey(nextDate) && planValueByDate[nextDate] != null && planValueByDate[nextDate].Count > 0)
                        {
                            nextNapJellege = planValueByDate[nextDate][0].DayType;
                        }
                        else if (naptarDict.ContainsKey(nextDate))
                        {
                            nextNapJellege = naptarDict[nextDate].Jelleg;
                        }

                        HwHoliday holiday = null;
                        holidayDict.TryGetValue(Helper.StringToDate(strDatum1), out holiday);
                        HwEntryMovement entry = null;
                        entryDict.TryGetValue(Helper.StringToDate(strDatum1), out entry);
                        OpusBerHianyzas hianyzas = null;
                        hianyzasDict.TryGetValue(Helper.StringToDate(strDatum1), out hianyzas);
                        OpusMunkarend mkrend = null;
                        mkrendDict.TryGetValue(Helper.StringToDate(strDatum1), out mkrend);
                        OpusFolyJar folyJar = null;
                        folyJarDict.TryGetValue(Helper.StringToDate(strDatum1), out folyJar);
                        string costCenter = null;
                        costCenterDict.TryGetValue(Helper.StringToDate(strDatum1), out costCenter);
                        string unit = null;
                        unitDict.TryGetValue(Helper.StringToDate(strDatum1), out unit);
                        string utk = null;
                        utkDict.TryGetValue(Helper.StringToDate(strDatum1), out utk);
                        string plant = null;
                        plantDict.TryGetValue(Helper.StringToDate(strDatum1), out plant);
                        string delegation = null;
                        delegationDict.TryGetValue(Helper.StringToDate(strDatum1), out delegation);

                        // A day is plan-generated when the plan was generated and the day is on or
                        // after the original end.
                        bool isPlanGenerated = false;
                        if (planGenerated && strPlanGenEndtime.CompareTo(strDatum1) <= 0)
                        {
                            isPlanGenerated = true;
                        }
                        // The current group applies unless a history entry exists for the day; a
                        // missed TryGetValue yields null and is restored below.
                        VtpUserGroup newUserGroup = usrDal.VtpUserGroup;
                        if (isUserGroupHistory)
                            userGroupDict.TryGetValue(Helper.StringToDate(strDatum1), out newUserGroup);

                        if (newUserGroup == null)
                            newUserGroup = usrDal.VtpUserGroup;

                        AttendanceAbsenceRecordTypeEnum absAttTypeEnum = PortalManager.GetAbsenceRecordType(hianyzas);

                        // Days without plan values get an empty list rather than null.
                        IList<PlanValue> planValues = new List<PlanValue>();
                        if (planValueByDate != null && planValueByDate.ContainsKey(Helper.StringToDate(strDatum1)))
                        {
                            planValues = planValueByDate[Helper.StringToDate(strDatum1)];
                        }

                        ShiftDetection shiftDetection = null;
                        // Every walked day needs its own template plan id, otherwise the indexer
                        // throws KeyNotFoundException.
                        int templateId = templatePlanIDList[usr.BerAzon][Helper.StringToDate(strDatum1)];
                        // Generation rule groups are cached per template id for the rest of this
                        // call, so each template is queried once.
                        if (!ruleGroupsByPlanId.ContainsKey(templateId))
                        {
                            ruleGroupsByPlanId.Add(templateId, WpRuleManager.GetRuleGroupListByTypeAndPlanId(this.m_session, this.m_culture, RuleGroupTypeEnum.Generation, templateId));
                        }
                        // A template without generation rule groups aborts the whole build with
                        // null, dropping rows already built.
                        if (!ruleGroupsByPlanId.ContainsKey(templateId) || ruleGroupsByPlanId[templateId] == null || ruleGroupsByPlanId[templateId].Count == 0)
                            return null;
                        if (ruleGroupsByPlanId.ContainsKey(templateId))
                        {
	                        // The plan-generation parameters are rebuilt for each day from the
	                        // template's first rule group and written to the ref param. The caller
	                        // therefore holds the value from the last day built.
	                        param = WpPlanGenerationManager.GeneratePlanParameters(ruleGroupsByPlanId[templateId][0].RuleSettingsList, dateStart, dateEnd, dateStart, dateEnd);
                        }

                        // Shift detection, allowance limit and details type are looked up per
                        // template id. shiftDetectionLis, shiftAllowanceLimit and
                        // attendanceTypeEnumList must not be null.
                        if (shiftDetectionLis.ContainsKey(templateId))
                        {
                            shiftDetection = shiftDetectionLis[templateId];
                        }

                        int limit = 0;
                        if (shiftAllowanceLimit.ContainsKey(templateId))
                        {
                            limit = shiftAllowanceLimit[templateId];
                        }

                        // Templates without a configured details type use ValueNone.
                        AttendanceDetailsTypeEnum attendanceDetailsType = AttendanceDetailsTypeEnum.ValueNone;
                        if (attendanceTypeEnumList.ContainsKey(templateId))
                        {
                            attendanceDetailsType = attendanceTypeEnumList[templateId];
                        }

                        // Only shift-allowance detections of this day's template are passed to the
                        // row.
                        IList<ShiftAllowanceDetection> shiftAllowanceDetectionByTemplateId = new List<ShiftAllowanceDetection>();
                        foreach (ShiftAllowanceDetection shiftAllowanceDetectionItem in shiftAllowanceDetection)
                        {
                            if (shiftAllowanceDetectionItem.TemplateId == templateId)
                            {
                                shiftAllowanceDetectionByTemplateId.Add(shiftAllowanceDetectionItem);
                            }
                        }

                        // Each row receives the whole attendance map and the movement-derived
                        // absences, along with the day's own records and the cached template rule
                        // for the BerAzon.
                        AttendanceExtended attendanceItem = new AttendanceExtended(usr, m_loggedUser.UserId.ToString(), (m_loggedUser.IsOverallAdmin == 1), m_session, m_culture, naptar, mkrend, folyJar, att, entry, holiday, jb, hianyzas, newUserGroup, overTimeCalculate, workTimeVisible
                                        , beosztasUsing, onlyAdminMakeCorrection, isUserGroupHistory, dayTypeEditable, copydays, timeDisplay, standBy, false, isPlanGenerated, payrollPeriod, workTimeBreak, planEditable, absAttTypeEnum, holidayEntitlement, incompleteEntryMovementEntitlement, absenceOnWeekend
                                        , constellationConnectionEnabled, absenceParameters, costCenter, unit, utk, plant, ktgHelyEnabled
                                        , planValues, overtimeParameters, standbyTypeList, dutyTypeList, absenceTypeList, allowanceTypeList, compensateParameters, baseHourPartitionEnabled
                                        , costCenterPartiotionEnabled, sharedEnabled, diffCalcEnt, diffApprovedEnt, diffRejectedEnt, delegation, attendanceDetailsType, param
                                        , shiftDetection, attDict, fromAbsence, elofeldExtList, templateRuleList[usr.BerAzon], limit, shiftAllowanceDetectionByTemplateId
                                        , overtimeByDayTypeList, allowanceHetvegiTypeList, sundayAllowance24TypeList, FIPFSF_168POTLEK24List, overtimeMegszListNMUafterMU, masterTimeEnt, baseDiffEnt, nextNapJellege, lostTime
                                        , minimumOvertimeHours, isMultiLineEnabledByMovement, downTimeParameter);

                        // Rows are added in date order, one per day inside the page.
                        attList2.Add(attendanceItem);
                    }

                    // Advances the day as text, and the loop compares these strings directly
                    // against strDatum2.
                    strDatum1 = Helper.DateToString(Helper.StringToDate(strDatum1).AddDays(1));
                    in_Counter++;

                    // At the page end a summary is returned immediately; without a summary the
                    // loop keeps walking and adds nothing more.
                    if (in_Counter == in_End_Crit)
                    {
                        if (isSummaryEnabled)
                        {
                            return GetAttendanceExtendedListWithSummaryByAttendanceExtendedList(attList2);
                        }
                    }
                }
            }
            // A summary row is added only when at least one row exists, so an empty walk returns
            // an empty list.
            if (isSummaryEnabled && attList2.Count > 0)
            {
                return GetAttendanceExtendedListWithSummaryByAttendanceExtendedList(attList2);
            }
            return attList2;
        }

        /// <summary>
        /// Approves attendance for several users over a range and returns an HTML table of counts
        /// per user. Days without a stored row are created as approved when their derived day type
        /// is not MU, and counted as not approved when it is. Unapproved rows that pass
        /// Attendance.IsApprovablePar get Status "1" and are saved together in one transaction at
        /// the end. A failure in that transaction returns the error message and the item being
        /// saved instead of the table.
        /// </summary>
        public string ApproveHwAttendance(List<Entities.User> usrList, DateTime dateStart, DateTime dateEnd)
        {
            IDictionary<DateTime, IList<PlanValue>> planValueByDate = new Dictionary<DateTime, IList<PlanValue>>();
            IDictionary<DateTime, OpusNaptar> naptarDict = new Dictionary<DateTime, OpusNaptar>();
            IList<HwAttendance> approvedAttList = new List<HwAttendance>();
            string strDatum1 = null;
            string strDatum2 = null;
            IDictionary<int, IDictionary<DateTime, int>> templatePlanIDPerUser = new Dictionary<int, IDictionary<DateTime, int>>();
            // Plan values for all users at once, keyed by user object.
            IDictionary<Entities.User, IDictionary<DateTime, IList<PlanValue>>> planValueList = WpRuleManager.GetFactPlanValueList(m_session, m_culture, usrList, dateStart, dateEnd, false, ref templatePlanIDPerUser, true, false, true, Parameters.GetHolidayEntitlement());

            // m_culture must be convertible to System.Globalization.CultureInfo for the resource
            // lookups, otherwise the cast throws.
            System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)m_culture;
            // The table header uses localized name, total, approved and not-approved labels.
            string retVal = "<table width='500px'>";
            retVal = retVal + "<tr><td>" + Resources.VTPortal.ResourceManager.GetString("TORZSADATOK_LBL_NEV", culture)
                + "</td><td>" + Resources.VTPortal.ResourceManager.GetString("SUMMARY", culture)
                + "</td><td>" + Resources.VTPortal.ResourceManager.GetString("APPROVED", culture)
                + "</td><td>" + Resources.VTPortal.ResourceManager.GetString("NOT_APPROVED", culture) + "</td></tr>";

            // Distinct BerAzon values for the single bulk attendance query.
            List<int> berAzonList = new List<int>();
            foreach (Entities.User usr in usrList)
            {
                if (!berAzonList.Contains(usr.BerAzon))
                {
                    berAzonList.Add(usr.BerAzon);
                }
            }

            // Attendance rows for the whole range, grouped by BerAzon.
            IDictionary<int, IList<HwAttendance>> attListByBerAzon = PortalHolidayManager.GetAttendanceListByJogviszonyberList(m_session, berAzonList, Helper.DateToString(dateStart), Helper.DateToString(dateEnd));
            foreach (Entities.User usr in usrList)
            {
                try
                {
                    // A user missing from the plan values throws KeyNotFoundException, which the
                    // catch below turns into an error row.
                    planValueByDate = planValueList[usr];
                    VtpUser usrDal = PortalUserManager.GetUserById(m_session, usr.UserId);
                    // Uses the record attached to the user object and does not look it up again.
                    SetAttendancePeriod(usr.OpusJogviszonyber, dateStart, dateEnd, ref strDatum1, ref strDatum2);
                    IList<OpusNaptar> naptarList = PortalHolidayManager.GetNaptarList(m_session, strDatum1, strDatum2);
                    naptarDict = new Dictionary<DateTime, OpusNaptar>();
                    GetNaptarDict(ref naptarDict, naptarList);

                    // Users whose record starts after the clipped end, or whose range is inverted,
                    // produce no table row.
                    if ((usr.OpusJogviszonyber.Belepes.CompareTo(strDatum2) <= 0)
                        && (string.IsNullOrEmpty(strDatum2) || strDatum2.CompareTo(strDatum1) >= 0))
                    {
                        IDictionary<DateTime, HwAttendance> attDict = new Dictionary<DateTime, HwAttendance>();
                        IDictionary<DateTime, OpusMunkarend> mkrendDict = new Dictionary<DateTime, OpusMunkarend>();
                        IDictionary<DateTime, string> costCenterDict = new Dictionary<DateTime, string>();
                        IDictionary<DateTime, string> plantDict = new Dictionary<DateTime, string>();

                        // Only attendance, work schedule, cost center and plant are folded for
                        // approval.
                        GetAttendanceDataForApprove(attListByBerAzon.ContainsKey(usr.BerAzon) ? attListByBerAzon[usr.BerAzon] : null, usr.OpusJogviszonyber, usr, strDatum1, strDatum2, dateStart, dateEnd, ref mkrendDict, ref attDict, ref costCenterDict, ref plantDict);

                        int approvedCount = 0;
                        int notApprovedCount = 0;
                        // Walks the clipped days as text until the end or the first day missing
                        // from the calendar.
                        while (strDatum1.CompareTo(strDatum2) < 0 && naptarDict.ContainsKey(Helper.StringToDate(strDatum1)))
                        {
                            OpusNaptar naptar = naptarDict[Helper.StringToDate(strDatum1)];
                            HwAttendance att = null;
                            attDict.TryGetValue(Helper.StringToDate(strDatum1), out att);
                            OpusMunkarend mkrend = null;
                            mkrendDict.TryGetValue(Helper.StringToDate(strDatum1), out mkrend);
                            string costCenter = null;
                            costCenterDict.TryGetValue(Helper.StringToDate(strDatum1), out costCenter);
                            string plant = null;
                            plantDict.TryGetValue(Helper.StringToDate(strDatum1), out plant);

                            VtpUserGroup userGroup = usrDal.VtpUserGroup;

                            IList<PlanValue> planValues = new List<PlanValue>();
                            if (planValueByDate != null && planValueByDate.ContainsKey(Helper.StringToDate(strDatum1)))
                            {
                                planValues = planValueByDate[Helper.StringToDate(strDatum1)];
                            }

                            // A day without an attendance row is handled by day type rather than
                            // by stored data.
                            if (att == null)
                            {
                                // The day type is taken from the plan value, then the work
                                // schedule, then the calendar, and defaults to MU.
                                NapJellege dayType = GetDayType(planValues, mkrend, naptar);
                                if (dayType != NapJellege.MU)
                                {
                                    // The new approved row and its ElofeldExt are saved
                                    // immediately and are not part of the final transaction.
                                    CreateApprovedAttendanceWithElofeldExt(naptar, dayType, usr, costCenter, plant);
                                    approvedCount++;
                                }
                                else
                                {
                                    // A work day with no stored row cannot be approved and is
                                    // counted as not approved.
                                    notApprovedCount++;
                                }
                            }
                            else if (att.Status != "1" && Attendance.IsApprovablePar(att.Transmitted, Helper.StringToNapJellege(att.DayType), (AttendanceTypeFlag)att.AbsenceTypeFlag, Helper.StringToTimeNull(att.ArrivingTime), Helper.StringToTimeNull(att.LeavingTime), default(AttendanceAbsenceRecordTypeEnum), false))
                            {
                                // The row is approved in memory and queued; it is saved only in
                                // the final transaction.
                                approvedCount++;
                                att.Status = "1";
                                approvedAttList.Add(att);
                            }
                            else
                            {
                                // Rows already at Status "1", and rows that fail the approvability
                                // check, are both counted as approved.
                                approvedCount++;
                            }

                            strDatum1 = Helper.DateToString(Helper.StringToDate(strDatum1).AddDays(1));
                        }

                        // Total is the sum of the approved and not-approved counts for the user.
                        string row = "<tr><td>" + usr.DisplayNev + "(" + usr.DisplayTorzssz + ")</td><td>" + (approvedCount + notApprovedCount).ToString() + "</td><td>" + approvedCount.ToString() + "</td><td>" + notApprovedCount.ToString() + "</td></tr>";
                        // A row with any unapproved day is wrapped in bold markup.
                        if (notApprovedCount > 0)
                        {
                            retVal = retVal + "<b>" + row + "</b>";
                        }
                        else
                        {
                            retVal += row;
                        }
                    }
                }
                catch
                {
                    // Any exception while processing the user yields a fixed text row with zero
                    // counts and the loop moves on to the next user.
                    string errorRow = "<tr><td>" + usr.DisplayNev + "(" + usr.DisplayTorzssz + ")</td><td> NINCS ADAT! </td><td>  0  </td><td> 0 </td></tr>";
                    retVal = retVal + "<b>" + errorRow + "</b>";
                }
            }
            // The table is closed before saving, so the summary exists even though the save can
            // still fail.
            retVal += "</table>";

            // One transaction covers every queued row; a failure rolls back all of them.
            NHibernate.ITransaction transaction = m_session.BeginTransaction();
            string actualItem = "";
            try
            {
                foreach (HwAttendance att in approvedAttList)
                {
                    // Remembers the day and person being saved, so the error message names the
                    // failing item.
                    actualItem = att.Day + "/" + att.OpusJogviszonyber.OpusTorzs.Nev;
                    m_session.SaveOrUpdate(att);
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rows created earlier for days without attendance were committed by
                // CreateApprovedAttendanceWithElofeldExt and are not undone by this rollback.
                transaction.Rollback();
                return ex.Message + " - " + actualItem;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the day type by priority: the first plan value's DayType, then the work-schedule
        /// Jelleg, then the calendar Jelleg, and MU when none is available.
        /// </summary>
        private NapJellege GetDayType(IList<PlanValue> planValueList, OpusMunkarend opusMunkarend, OpusNaptar opusNaptar)
        {
            NapJellege retVal = NapJellege.MU;
            if (planValueList != null && planValueList.Count > 0)
            {
                // Enum.Parse throws ArgumentException when the plan's DayType text is not a
                // NapJellege name.
                retVal = (NapJellege)Enum.Parse(typeof(NapJellege), planValueList[0].DayType);
            }
            else if (opusMunkarend != null)
            {
                retVal = Helper.StringToNapJellege(opusMunkarend.Jelleg);
            }
            else if (opusNaptar != null)
            {
                retVal = Helper.StringToNapJellege(opusNaptar.Jelleg);
            }
            return retVal;
        }

        /// <summary>
        /// Creates and stores an approved attendance row for a day that had none. Text fields are
        /// set to a single space, numeric fields to 0 and Status to "1". A matching ElofeldExt is
        /// then saved in its own transaction. If that save fails, the transaction is rolled back
        /// and the exception rethrown, while the attendance row stays saved.
        /// </summary>
        public HwAttendance CreateApprovedAttendanceWithElofeldExt(OpusNaptar opusNaptar, NapJellege dayType, Entities.User usr, string costCenter, string plant)
        {
            HwAttendance att = new HwAttendance();
            att.Day = opusNaptar.Datum;
            att.DayType = dayType.ToString();
            att.OpusJogviszonyber = usr.OpusJogviszonyber;
            // Single spaces are stored in the unused text fields rather than empty strings.
            att.AbsenceType = " ";
            att.AbsenceTypeFlag = 0;
            // A null cost center or plant is stored as a single space.
            att.CostCentre = costCenter != null ? costCenter : " ";
            att.Plant = plant != null ? plant : " ";
            att.ArrivingTime = " ";
            att.LeavingTime = " ";
            att.ArrivePlanned = " ";
            att.LeavePlanned = " ";
            att.WorktimeBreak = 0;
            // Status "1" is the same value the approval loop writes to existing rows.
            att.Status = "1";
            // The attendance row is saved before the ElofeldExt is built, because
            // CreateElofeldExtNotMU copies its AttendanceId.
            PortalHolidayManager.SaveAttendance("1", m_session, att, false);
            OpusElofeldExt elofeldExt = CreateElofeldExtNotMU(Helper.StringToDate(opusNaptar.Datum), att);
            // Only the ElofeldExt save is inside this transaction.
            NHibernate.ITransaction transaction = m_session.BeginTransaction();
            try
            {
                m_session.Save(elofeldExt);
                transaction.Commit();
            }
            catch
            {
                // The rollback covers the ElofeldExt save, and the exception reaches
                // ApproveHwAttendance's per-user catch.
                transaction.Rollback();
                throw;
            }
            return att;
        }

        /// <summary>
        /// Decides whether a day can be approved. A non-MU day is approvable. An MU day with no
        /// absence flag needs both arrival and leaving times. An MU day with an absence flag is
        /// approvable unless isApprovedHoliday is set. Opus absence record types make any day
        /// unapprovable. For example, an MU day with an arrival but no leaving time returns false.
        /// atadva is not read.
        /// </summary>
        public static bool IsApprovablePar(int atadva, NapJellege napjellege, AttendanceTypeFlag absenceTypeFlag, DateTime? erkezes, DateTime? tavozas, AttendanceAbsenceRecordTypeEnum absenceRecordtype, bool isApprovedHoliday)
        {
            bool retVal = false;
            // Work days need proof of work or an absence; every other day type is approvable by
            // default.
            if (napjellege == NapJellege.MU)
            {
                // No absence flag means the day must show both an arrival and a leaving time.
                if (absenceTypeFlag == default(AttendanceTypeFlag))
                {
                    // A missing time on either side leaves the result false.
                    if (erkezes.HasValue && tavozas.HasValue)
                    {
                        retVal = true;
                    }
                }
                else if (!isApprovedHoliday)
                {
                    retVal = true;
                }
            }
            else
            {
                retVal = true;
            }
            // The Opus absence check runs last and overrides every earlier outcome.
            if (absenceRecordtype == AttendanceAbsenceRecordTypeEnum.OpusAbsence || absenceRecordtype == AttendanceAbsenceRecordTypeEnum.OpusAbsenceHour)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Builds the ElofeldExt for a day created as approved without attendance. Day type and
        /// original day type come from the attendance row, with zero counters and hours and
        /// single-space shift and absence text. Targyho and TargyhoAtad both hold year and
        /// two-digit month. Organisation codes are copied from the employment record when its
        /// OpusTorzs is present.
        /// </summary>
        private OpusElofeldExt CreateElofeldExtNotMU(DateTime dt, HwAttendance att)
        {
            OpusElofeldExt elofeldExt = new OpusElofeldExt();
            elofeldExt.A1 = 0;
            elofeldExt.A2 = 0;
            elofeldExt.A3 = 0;
            elofeldExt.Nap = Helper.DateToString(dt);
            elofeldExt.Jelleg = att.DayType;
            elofeldExt.JellegOrig = att.DayType;
            elofeldExt.MuszakKezd = " ";
            elofeldExt.MuszakVege = " ";
            // The month is zero-padded, so month 3 of year Y gives Y followed by "03".
            string targyho = dt.Year.ToString() + dt.Month.ToString().PadLeft(2, '0');
            elofeldExt.HiOka = " ";
            elofeldExt.HiOra = 0;
            elofeldExt.Targyho = targyho;
            elofeldExt.TargyhoAtad = targyho;
            // att and its OpusJogviszonyber must not be null here, since BerAzon is read before
            // the null checks below.
            elofeldExt.BerAzon = att.OpusJogviszonyber.BerAzon;
            // Atveve and Korrekcio start as "N", Torolt as "0" and Sorszam as 1.
            elofeldExt.Atveve = "N";
            elofeldExt.Korrekcio = "N";
            elofeldExt.TkodSorszam = 0;
            elofeldExt.Torolt = "0";
            elofeldExt.Sorszam = 1;
            elofeldExt.Mg = "9999";
            elofeldExt.MgDat = Helper.DateToString(DateTime.Now);
            // Unit, UTK, plant, work number and AzonK are copied only when the record's OpusTorzs
            // is loaded.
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
                // Links the ElofeldExt to the attendance row saved just before.
                elofeldExt.AttendanceId = att.AttendanceId;
            }
            return elofeldExt;
        }

        /// <summary>
        /// Counts stored attendance rows of the user's BerAzon for the single month named by year
        /// and month-from. Month-to is not used. A blank or non-numeric year or month makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        public int GetAttendanceByUserCount(Entities.User usr, SearchFilterParams parameters)
        {
            int retVal = 0;
            // The count covers one month, from the 1st of the month to the 1st of the next.
            DateTime timeStampBegin = new DateTime(Convert.ToInt32(parameters.SelectedEv), Convert.ToInt32(parameters.SelectedTargyhonaptol), 1);
            DateTime timeStampEnd = timeStampBegin.AddMonths(1);
            string strDatum1 = Helper.DateToString(timeStampBegin);
            string strDatum2 = Helper.DateToString(timeStampEnd);
            // The count is taken directly from storage, so days without rows are not counted.
            retVal += PortalHolidayManager.GetAttendanceListByJogviszonyberCount(m_session, usr.BerAzon, strDatum1, strDatum2);
            return retVal;
        }

        /// <summary>
        /// Returns the holiday count recorded in attendance for the whole year, read from the first
        /// active employment record whose BerAzon matches the user's, or 0 when none does.
        /// </summary>
        public int GetHolidayCountFromAttendance(NHibernate.ISession session, Entities.User usr, int year)
        {
            string dateFrom = year.ToString() + "0101";
            string dateTo = year.ToString() + "1231";
            // Year bounds are built as text, the year followed by "0101" and "1231".
            foreach (OpusJogviszonyber jb in usr.GetActiveOpusJogviszonyberList(dateFrom, dateTo))
            {
                if (jb.BerAzon == usr.BerAzon)
                {
                    // Only the first matching record is counted, so counts of other records with
                    // the same BerAzon are not added.
                    return PortalHolidayManager.GetHolidayCountFromAttendance(session, jb, this.Parameters.GetHolidayEntitlement(), dateFrom, dateTo);
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds the general-leaving report. Each user gets an identity row, a header row, then
        /// one group of blocks per absence code other than "-1", followed by that code's subtotal
        /// row and the user's total row. The first block of a group is labelled with the code and
        /// marked AbsenceType. Column5 day counts are summed, so blocks of 3 and 2 days give a
        /// subtotal of 5.
        /// </summary>
        public IList<Entities.AttendanceGeneralLeavingData> GetAttendanceGeneralLeavibgListByUserList(IList<Entities.User> userList, SearchFilterParams param, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, string entCalc, string entApp, string entRefuse)
        {
            IList<Entities.AttendanceGeneralLeavingData> retList = new List<Entities.AttendanceGeneralLeavingData>();
            foreach (Entities.User usr in userList)
            {
                // Identity and header rows come first even for users with no absence blocks.
                retList.Add(GetAttendanceLeavingUserRow(usr, usr.BerAzon));
                retList.Add(GetAttendanceLeavingHeaderRow());
                int totalSummary = 0;
                // Blocks are built from the user's Attendance rows with summary off.
                IDictionary<string, IList<Entities.AttendanceGeneralLeavingData>> blockList = GetAttendanceLeavingBlockList(usr, param, constellationConnectionEnabled, absenceParameters, entCalc, entApp, entRefuse, false);
                foreach (string absence in blockList.Keys)
                {
                    int absenceSummary = 0;
                    bool isFirst = true;
                    // Key "-1" groups days without an absence and is not reported.
                    if (absence != "-1")
                    {
                        string description = absence.ToString();
                        foreach (Entities.AttendanceGeneralLeavingData row in blockList[absence])
                        {
                            // Only the first block of a group carries the absence code in Column2
                            // and the AbsenceType status.
                            if (isFirst)
                            {
                                isFirst = false;
                                row.Column2 = description;
                                row.GeneralLeaveRowStatus = GeneralLeaveRowStatus.AbsenceType;
                            }
                            // Blank Column5 values add nothing; numeric ones are summed as days.
                            if (row.Column5.Trim() != string.Empty)
                            {
                                int days = Convert.ToInt32(row.Column5.Trim());
                                absenceSummary += days;
                            }
                            retList.Add(row);
                        }
                        // The subtotal row repeats the absence code as its description.
                        retList.Add(GetAttendanceLeavingSummaryRow(description, absenceSummary, GeneralLeaveRowStatus.Summary));
                        totalSummary += absenceSummary;
                    }
                }
                // Total over all reported absence codes of the user, with Normal row status.
                retList.Add(GetAttendanceLeavingSummaryRow("ATTENDANCE_LEAVING_LIST_TOTAL_SUMMARY", totalSummary, GeneralLeaveRowStatus.Normal));
            }
            return retList;
        }

        /// <summary>
        /// Groups the user's consecutive attendance days into absence blocks keyed by absence code.
        /// Column3 holds a block's start date, Column4 its end and Column5 the count of MU days.
        /// actualAbsence "0" means no block has started. StartBlock opens blocks, UpdateBlock
        /// extends them and CloseBlock ends them, and the last row closes whatever is still open.
        /// </summary>
        private IDictionary<string, IList<Entities.AttendanceGeneralLeavingData>> GetAttendanceLeavingBlockList(Entities.User usr, SearchFilterParams param, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, string entCalc, string entApp, string entRefuse, bool isSummaryEnabled)
        {
            // Rows come from the filter overload with no Parameter object and paging off, so the
            // correction filter in the search parameters applies too.
            IList<Attendance> attList = GetAttendanceByUser(usr, param, null, 0, 0, constellationConnectionEnabled, absenceParameters, entCalc, entApp, entRefuse, isSummaryEnabled);
            IDictionary<string, IList<Entities.AttendanceGeneralLeavingData>> retList = new Dictionary<string, IList<Entities.AttendanceGeneralLeavingData>>();
            string actualAbsence = "0";
            string endDate = "";
            Entities.AttendanceGeneralLeavingData block = new Entities.AttendanceGeneralLeavingData();
            int counter = 0;
            // An empty list, or a single row whose BerAzon is -1, gives an empty result.
            if (attList == null || attList.Count == 0 || (attList.Count == 1 && attList[0].BerAzon == -1))
            {
                return retList;
            }
            foreach (Attendance attendance in attList)
            {
                counter++;
                // The first row starts the first block with its own absence code.
                if (actualAbsence == "0")
                {
                    StartBlock(param, ref actualAbsence, block, attendance, ref endDate, retList);
                }
                else if (actualAbsence == attendance.Hianyzas && (param.SelectedAbsence == "-1" || param.SelectedAbsence == attendance.Hianyzas))
                {
                    // Same absence on the next day, within the filter, extends the current block.
                    UpdateBlock(actualAbsence, block, attendance, ref endDate);
                }
                else
                {
                    // A change of absence closes the current block, but only on a work day or a
                    // day with code "-1"; otherwise the end date is just remembered. A new block
                    // is then started for the day's code.
                    CloseBlock(ref actualAbsence, ref block, attendance, ref endDate, retList);
                    actualAbsence = attendance.Hianyzas;
                    StartBlock(param, ref actualAbsence, block, attendance, ref endDate, retList);
                }

                // On the last row an open block ends at this row's date. For a real code it is
                // appended only when its list already holds at least one block.
                if (block.Column3 != string.Empty && attList.Count == counter && actualAbsence != "0")
                {
                    block.Column4 = attendance.DatumDisplay;
                    if (actualAbsence != "-1")
                    {
                        if (retList.ContainsKey(actualAbsence) && retList[actualAbsence].Count > 0)
                        {
                            retList[actualAbsence].Add(block);
                        }
                    }
                    else if (attendance.DatumDisplay.Trim() == string.Empty)
                    {
                        // When the last row has no date, the previous row's date becomes the end
                        // of the last block of the previous row's absence code.
                        string prevAbsence = attList[attList.Count - 2].Hianyzas;
                        if (retList.ContainsKey(prevAbsence) && retList[prevAbsence].Count > 0)
                        {
                            retList[prevAbsence][retList[prevAbsence].Count - 1].Column4 = attList[attList.Count - 2].DatumDisplay;
                        }
                    }
                    else if (retList.ContainsKey(attendance.Hianyzas) && retList[attendance.Hianyzas].Count > 0)
                    {
                        retList[attendance.Hianyzas][retList[attendance.Hianyzas].Count - 1].Column4 = attendance.DatumDisplay;
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Creates an AttendanceHour for an attendance row. Its DAL record is linked to the row's
        /// DAL attendance and stamped with the given hours, type, comment, modifying user, the
        /// current date and time, and the flag stored as an integer.
        /// </summary>
        public virtual AttendanceHour CreateAttendanceHour(Attendance attendance, double hours, string comment, string attendanceHoursType, int modUserId, AttendanceHourTypeFlag attendanceHourTypeFlag)
        {
            // The DAL record comes from PortalHolidayManager and is filled here before wrapping.
            HwAttendanceHour hwAttendanceHour = PortalHolidayManager.CreateHwAttendanceHour();
            hwAttendanceHour.HwAttendance = attendance.GetDalAttendance();
            hwAttendanceHour.AttendanceHours = hours;
            hwAttendanceHour.AttendanceHoursType = attendanceHoursType;
            hwAttendanceHour.Comment = comment;
            hwAttendanceHour.ModUserId = modUserId;
            hwAttendanceHour.ModDate = Helper.DateToString(DateTime.Now);
            hwAttendanceHour.ModTime = Helper.TimeToString4(DateTime.Now);
            // The enum flag is stored as its integer value.
            hwAttendanceHour.AttendanceHourTypeFlag = Convert.ToInt32(attendanceHourTypeFlag);
            AttendanceHour retVal = new AttendanceHour(m_session, attendance, hwAttendanceHour, m_culture);
            return retVal;
        }

        /// <summary>
        /// Ends the current leave block if it has started. On a work day, or a day with code "-1",
        /// the end becomes the remembered endDate or the day before this one. The block is stored
        /// under its code unless the code is "-1", and a fresh block and state take over. On any
        /// other day only the day before is remembered as endDate, and the block stays open.
        /// </summary>
        private static void CloseBlock(ref string actualAbsence, ref Entities.AttendanceGeneralLeavingData block, Attendance attendance, ref string endDate, IDictionary<string, IList<Entities.AttendanceGeneralLeavingData>> retList)
        {
            // A block without a start date has nothing to close.
            if (block.Column3 != string.Empty)
            {
                // Only a work day or a day with no absence really ends a block; other day types
                // just mark where it may end.
                if (attendance.NapJellege == NapJellege.MU || attendance.Hianyzas == "-1")
                {
                    if (endDate == string.Empty)
                    {
                        if (attendance.DatumDisplay.Trim() != string.Empty)
                        {
                            block.Column4 = Helper.DateToStringDisplayWithoutYear(attendance.Datum.AddDays(-1));
                        }
                    }
                    else
                    {
                        block.Column4 = endDate;
                    }
                    // Blocks are stored only for real absence codes whose list was created by
                    // StartBlock.
                    if (actualAbsence != "-1" && retList.ContainsKey(actualAbsence))
                    {
                        retList[actualAbsence].Add(block);
                    }
                    // A new block object replaces the closed one through ref, so the caller
                    // continues with a fresh block.
                    block = new Entities.AttendanceGeneralLeavingData();
                    actualAbsence = attendance.Hianyzas;
                    endDate = string.Empty;
                    return;
                }
                // The first non-work day after the block remembers the day before it as the
                // candidate end.
                if (endDate == string.Empty)
                {
                    endDate = Helper.DateToStringDisplayWithoutYear(attendance.Datum.AddDays(-1));
                }
            }
        }

        /// <summary>
        /// Starts or continues a leave block. On the first call it takes the day's absence code as
        /// the current one. It creates the list for that code when the code passes the absence
        /// filter. If the block has no start yet, this day's date becomes the start, with a day
        /// count of "1" when the day is MU.
        /// </summary>
        private static void StartBlock(SearchFilterParams param, ref string actualAbsence, Entities.AttendanceGeneralLeavingData block, Attendance attendance, ref string endDate, IDictionary<string, IList<Entities.AttendanceGeneralLeavingData>> retList)
        {
            // "0" marks that no block has started, so the day's code becomes the current one.
            if (actualAbsence == "0")
            {
                actualAbsence = attendance.Hianyzas;
            }
            // Lists exist only for codes passing the filter; a SelectedAbsence of "-1" accepts any
            // code.
            if (param.SelectedAbsence == "-1" || param.SelectedAbsence == attendance.Hianyzas)
            {
                if (!retList.ContainsKey(actualAbsence))
                {
                    retList.Add(actualAbsence, new List<Entities.AttendanceGeneralLeavingData>());
                }
            }
            // A block that already has a start keeps it, which happens when CloseBlock left the
            // block open.
            if (block.Column3 == string.Empty)
            {
                block.Column3 = attendance.DatumDisplay;
                if (attendance.NapJellege == NapJellege.MU)
                {
                    block.Column5 = "1";
                }
            }
        }

        /// <summary>
        /// Extends the current block by one day. A work day raises the day count, starting at "1"
        /// when blank, and clears any remembered end, because the absence goes on after non-work
        /// days. A non-work day only remembers the day before it as the candidate end.
        /// </summary>
        private static void UpdateBlock(string actualAbsence, Entities.AttendanceGeneralLeavingData block, Attendance attendance, ref string endDate)
        {
            // Only work days are counted, so weekends inside an absence do not add days.
            if (attendance.NapJellege == NapJellege.MU)
            {
                if (block.Column5 == string.Empty)
                {
                    block.Column5 = "1";
                    return;
                }
                // Column5 holds digits written by this class, so Convert.ToInt32 parses it.
                int days = Convert.ToInt32(block.Column5);
                block.Column5 = (days + 1).ToString();
                endDate = string.Empty;
                return;
            }
            // The candidate end is set once and kept until a later work day clears it.
            if (endDate == string.Empty)
            {
                endDate = Helper.DateToStringDisplayWithoutYear(attendance.Datum.AddDays(-1));
            }
        }

        /// <summary>
        /// Fetches ElofeldExt rows grouped by an integer key for a list of attendance ids. Up to
        /// 1000 ids go in one query. Larger lists are split into chunks of 800 and the per-chunk
        /// results are merged into one dictionary. For example, 1700 ids give chunks of 800, 800
        /// and 100. If two chunks return the same key, ToDictionary throws ArgumentException.
        /// </summary>
        public static IDictionary<int, IList<OpusElofeldExt>> GetElofeldExtByAttendanceIdList(NHibernate.ISession session, IList attendanceIdList)
        {
            IDictionary<int, IList<OpusElofeldExt>> result;
            // At 1000 ids or fewer a single query is used.
            if (attendanceIdList.Count > 1000)
            {
                // több SQL lekérdezés multicriteria nélkül
                List<int> checkedIdList = new List<int>();
                List<List<int>> checkedIdListList = new List<List<int>>();
                Int32 dmRun = 0;
                Int32 countBigIds = attendanceIdList.Count;
                Int32 smallSlotStepping = 1;

                foreach (int attId in attendanceIdList) {
                    checkedIdList.Add(attId);
                    dmRun++;

                    // A chunk closes at every multiple of 800 and at the last id, so the final
                    // chunk may be shorter.
                    if (dmRun == (smallSlotStepping * 800)
                        || dmRun == countBigIds)
                    {
                        checkedIdListList.Add(checkedIdList);
                        checkedIdList = new List<int>();
                        smallSlotStepping++;
                    }
                }

                List<IDictionary<int, IList<OpusElofeldExt>>> dictList = new List<IDictionary<int, IList<OpusElofeldExt>>>();
                foreach (var idList in checkedIdListList)
                {
                    IDictionary<int, IList<OpusElofeldExt>> retVal = PortalHolidayManager.GetElofeldExtByAttendanceIdListCrit(session, idList);
                    dictList.Add(retVal);
                }
                // Flattens the per-chunk dictionaries into one dictionary.
                result = dictList
                        .SelectMany(dict => dict)
                        .ToDictionary(pair => pair.Key, pair => pair.Value);
            }
            else
            {
                // attendanceIdList must not be null, since its Count is read first.
                result = PortalHolidayManager.GetElofeldExtByAttendanceIdListCrit(session, attendanceIdList);
            }
            return result;
        }

        /// <summary>
        /// Adds extra allowance detail rows for configured time windows. For each window with valid
        /// HH:mm bounds and each main row with parsable start and finish times, it computes the
        /// overlap in hours. A non-zero overlap adds a new detail row with the window's entitlement
        /// code and the given organisation codes. The detail list is created if null and handed
        /// back through ref.
        /// </summary>
        public static void HandleExtraAllowance(ref IList<AttendanceExtendedMainRow> attendanceExtendedMainRowList, ref IList<AttendanceExtendedDetailsRow> attendanceExtendedDetailsRowList, NHibernate.ISession session, VTPCultureInfo culture, int planId, string CostCenter, string EgysegKod, string UtkKod, string UzemKod)
        {
            // Without a session no windows can be read, so both lists are left unchanged.
            if (session == null) {return;}
            // Berben esetleg tárolt Potlékidő - Tartam listájának lekérdezése entitásokba
            List<BerPotlekIdoTartamDto> berPotlekIdoTartamList = ParameterManager.GetBerPotlekIdoTartamList(session, culture, planId);
            
            // No configured windows means nothing to add.
            if (!berPotlekIdoTartamList.Any())
            {
                return;
            }

            foreach (BerPotlekIdoTartamDto berPotlekIdoTartam in berPotlekIdoTartamList)
            {
                // Windows whose bounds are not valid HH:mm text are skipped.
                if (Helper.IsStringCouldBeHHmmDateTime(berPotlekIdoTartam.HHmmfrom)
                    && Helper.IsStringCouldBeHHmmDateTime(berPotlekIdoTartam.HHmmto))
                {
                    foreach (AttendanceExtendedMainRow attendanceExtendedMainRow in attendanceExtendedMainRowList)
                    {
                        // Munka kezdés, befejezés beolvasása
                        string startWork = attendanceExtendedMainRow.StartWork;
                        string finishWork = attendanceExtendedMainRow.FinishWork;

                        // Rows whose start or finish cannot be parsed are skipped.
                        DateTime? startWorkDateTime = Helper.HHmmStringToDateTime(startWork);
                        DateTime? finishWorkDateTime = Helper.HHmmStringToDateTime(finishWork);

                        if (startWorkDateTime.HasValue
                            && finishWorkDateTime.HasValue)
                        {
                            // Overlap of the working period with the window, where overnight
                            // periods are moved to the next day.
                            double value1 = GetExtraAllowanceHourByPeriod(startWorkDateTime.Value, finishWorkDateTime.Value, berPotlekIdoTartam);

                            if (value1 != 0)
                            {
                                AttendanceExtendedDetailsRow attendanceExtendedDetailsRow = new AttendanceExtendedDetailsRow()
                                {
                                    IsNew = true,
                                    Type = 6,
                                    AbsenceType = berPotlekIdoTartam.JogcimKod,
                                    CostCenter = CostCenter,
                                    Unit = EgysegKod,
                                    Utk = UtkKod,
                                    Plant = UzemKod,
                                    Value1 = value1,
                                };

                                // The list may arrive null and is created here, and the caller
                                // receives it through ref.
                                if (attendanceExtendedDetailsRowList == null) { attendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>(); }

                                // The new Id is the last row's Id plus one, or 1 for an empty
                                // list.
                                if (attendanceExtendedDetailsRowList.Count > 0)
                                {
                                    int last = attendanceExtendedDetailsRowList.Count - 1;
                                    attendanceExtendedDetailsRow.Id = attendanceExtendedDetailsRowList[last].Id + 1;
                                }
                                else
                                {
                                    attendanceExtendedDetailsRow.Id = 1;
                                }

                                // Adat hozzáadása listához
                                attendanceExtendedDetailsRowList.Add(attendanceExtendedDetailsRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hours of a working period that fall inside an allowance window. A finish earlier than
        /// the start is moved to the next day, and so is a window end earlier than its start. The
        /// overlap runs from the later start to the earlier end, and a negative overlap gives 0.
        /// For example, work from 20:00 to 04:00 with a window from 22:00 to 06:00 gives 22:00 to
        /// 04:00 next day, which is 6 hours.
        /// </summary>
        public static double GetExtraAllowanceHourByPeriod(DateTime startWorkDateTime, DateTime finishWorkDateTime, BerPotlekIdoTartamDto berPotlekIdoTartamDto)
        {
            // ha a kezdés későbbi mint a vége, akkor a vége a következő napra esik
            DateTime checkedStartWorkTime = startWorkDateTime;
            DateTime checkedFinishWorkTime = finishWorkDateTime;
            // An overnight shift such as 20:00 to 04:00 ends on the following day.
            if (checkedStartWorkTime > checkedFinishWorkTime)
            {
              checkedFinishWorkTime = checkedFinishWorkTime.AddDays(1);          
            }
            // DateTime.Parse of a time-only string gives that time on the current date.
            DateTime allowanceStart = DateTime.Parse(berPotlekIdoTartamDto.HHmmfrom);
            DateTime allowanceFinish = DateTime.Parse(berPotlekIdoTartamDto.HHmmto);
            // An overnight window such as 22:00 to 06:00 also ends on the following day.
            if (allowanceStart > allowanceFinish)
            {
                allowanceFinish = allowanceFinish.AddDays(1);
            }
            // The later of the two starts and the earlier of the two ends bound the overlap.
            DateTime potlekKezdet = checkedStartWorkTime > allowanceStart ? checkedStartWorkTime : allowanceStart;
            DateTime potlekVeg = checkedFinishWorkTime < allowanceFinish ? checkedFinishWorkTime : allowanceFinish;
            // Work from 06:00 to 14:00 against a 22:00 to 06:00 window gives a negative span and
            // returns 0.
            TimeSpan time = potlekVeg - potlekKezdet;
            if (time.CompareTo(TimeSpan.Zero) < 0)
            {
                return 0;
            }
            return time.TotalHours;
            
        }

        /// <summary>
        /// Parses both working times with DateTime.Parse onto the current date and delegates to the
        /// DateTime overload; invalid text throws FormatException.
        /// </summary>
        public static double GetExtraAllowanceHourByPeriod(string startWork, string finishWork, BerPotlekIdoTartamDto berPotlekIdoTartamDto)
        {
            DateTime checkedStartWorkTime = DateTime.Parse(startWork);

            DateTime checkedFinishWorkTime = DateTime.Parse(finishWork);
            return GetExtraAllowanceHourByPeriod(checkedStartWorkTime, checkedFinishWorkTime, berPotlekIdoTartamDto);
        }

        /// <summary>
        /// Loads attendance for a list of employment ids grouped by an integer key, with the same
        /// chunking as GetElofeldExtByAttendanceIdList. Up to 1000 ids go in one query, larger
        /// lists go in chunks of 800, and the results are merged.
        /// </summary>
        public static IDictionary<int, IList<HwAttendance>> GetApprovedAttendanceList(NHibernate.ISession session, List<int> opusJogviszonyber, string date1, string date2, bool getOnlyApproved, bool isTest)
        {
            IDictionary<int, IList<HwAttendance>> result;
            // Beyond 1000 ids the list is cut at every multiple of 800 and at the last id.
            if (opusJogviszonyber.Count > 1000)
            {
                // több SQL lekérdezés multicriteria nélkül
                List<int> checkedIdList = new List<int>();
                List<List<int>> checkedIdListList = new List<List<int>>();
                Int32 dmRun = 0;
                Int32 countBigIds = opusJogviszonyber.Count;
                Int32 smallSlotStepping = 1;

                foreach (int attId in opusJogviszonyber)
                {
                    checkedIdList.Add(attId);
                    dmRun++;

                    if (dmRun == (smallSlotStepping * 800)
                        || dmRun == countBigIds)
                    {
                        checkedIdListList.Add(checkedIdList);
                        checkedIdList = new List<int>();
                        smallSlotStepping++;
                    }
                }

                List<IDictionary<int, IList<HwAttendance>>> dictList = new List<IDictionary<int, IList<HwAttendance>>>();
                foreach (var idList in checkedIdListList)
                {
                    IDictionary<int, IList<HwAttendance>> retVal = PortalHolidayManager.GetApprovedAttendanceList(session, idList, date1, date2, true, isTest);
                    dictList.Add(retVal);
                }
                result = dictList
                        .SelectMany(dict => dict)
                        .ToDictionary(pair => pair.Key, pair => pair.Value);
            }
            else
            {
                // A single query for 1000 ids or fewer.
                result = PortalHolidayManager.GetApprovedAttendanceList(session, opusJogviszonyber, date1, date2, true, isTest);
            }
            return result;
        }

        #endregion
    }
}
