/*
 * Builds payroll export data from attendance records and either writes it to text files in an
 * export folder or, in the AbacusAlter variant, stores it as AbWebivImport and
 * AbWebivImportWSchedule rows through the NHibernate session. Export picks one of three pipelines
 * by ExportTypeEnum. ExportShop and ExportStock walk employees in batches of 1000 and gather
 * per-employee items into keyed dictionaries, while ExportAbacus loads all attendances in one
 * query. Each pipeline turns an attendance's OpusElofeldExt rows into ExportItem or
 * ExportItemAbacus values, summing hours under string keys, and writes each non-empty collection
 * once at the end. Handled attendances get Transmitted set to 2 in their own transactions, and
 * exceptions come back as a localized failure text instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.BLL.Entities.Export;
using System.Data;
using System.IO;
using System.Data.OleDb;
using VTPortal.BLL.Entities;
using System.Collections;
using VTPortal.BLL.Entities.Zalrefen.Rounding;
using VTPortal.BLL.Entities.Parameters;
using VTPortal.Enums;
using VTPortal.Common;
using System.DirectoryServices;
using NHibernate;
using VTPortal.Common.Extensions;
using VTPortal.BLL.Exceptions;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Derives from ManagerBase for m_session and Parameters, which GetFolyjarDictByBerazon,
    /// ExportAbacus and HandleHolidayStates read; most other queries go through the ISession of the
    /// PortalManager passed into each export.
    /// </summary>
    public class ExportManager : ManagerBase
    {
        /// <summary>
        /// Dispatches to one pipeline by type and returns its message; a type not listed falls to
        /// default and yields an empty string. Abacus and AbacusAlter share ExportAbacus and differ
        /// only in dbSave: Abacus writes files, AbacusAlter writes database rows. ExportShop is the
        /// only pipeline that takes userId as text, and it parses it back with int.Parse when
        /// updating holidays.
        /// </summary>
        public string Export(IList<User> usrList, PortalManager pm, string date1, string date2, string exportFolder, IDictionary<string, AbsenceParameters> allowancsTypeList, int userId, KeyValuePair<string, AbsenceParameters> approvedDifference, IDictionary<string, AbsenceParameters> overtimeTypeList, bool isTest, ExportTypeEnum type, EntitlementHourRounding rounding, IDictionary<string, AbsenceParameters> absenceHourEntList)
        {
            StringBuilder sb = new StringBuilder();
           
            IList<User> list = usrList;
            String res = string.Empty;
            switch (type)
            {
                case ExportTypeEnum.Tarsadalombiztositas:
                    res = ExportShop(list, pm, date1, date2, exportFolder, allowancsTypeList, userId.ToString(), approvedDifference, overtimeTypeList, isTest, rounding);
                    break;
                case ExportTypeEnum.Szamfejtes:
                    res = ExportStock(list, pm, date1, date2, exportFolder, allowancsTypeList, userId, approvedDifference, overtimeTypeList, isTest, rounding);
                    break;
                case ExportTypeEnum.Abacus:
                    res = ExportAbacus(list, pm, date1, date2, exportFolder, allowancsTypeList, userId, approvedDifference, overtimeTypeList, isTest, rounding, false, absenceHourEntList);
                    break;
                case ExportTypeEnum.AbacusAlter:
                    res = ExportAbacus(list, pm, date1, date2, exportFolder, allowancsTypeList, userId, approvedDifference, overtimeTypeList, isTest, rounding, true, absenceHourEntList);
                    break;
                default:
                    break;
            }
            sb.Append(res);
            return sb.ToString();
        }
   
        /// <summary>
        /// Collects absence, allowance, overtime, deviation, shift and Sunday items per employee
        /// over the period that SetAttendancePeriod derives from date1 and date2, updates holiday
        /// states, and adds frame totals when a work-time frame ends inside the export period.
        /// Returns a success text naming the absence file and the first allowance file with counts,
        /// a no-data text when both counts are zero, or the failure text followed by the
        /// exception's message, inner exception and stack trace.
        /// </summary>
        public string ExportShop(IList<User> usrList, PortalManager pm, string date1, string date2, string exportFolder, IDictionary<string, AbsenceParameters> allowancsTypeList, string userId, KeyValuePair<string, AbsenceParameters> approvedDifference, IDictionary<string, AbsenceParameters> overtimeTypeList, bool isTest, EntitlementHourRounding rounding)
        {
            // Fetched before the try so that both the early file-exists return and the catch block
            // can prefix it.
            String errorMsg = Resources.VTPortal.ResourceManager.GetString("EXPORT_FAILED", pm.Culture);
            try
            {
                // BerAzon values are de-duplicated, so an employee listed under several users is
                // processed once.
                List<int> userIdList = usrList.Select(u => u.BerAzon).Distinct().ToList();
                //Elszámolható távollétek
                IList<ExportItem> absenceExportItemList = new List<ExportItem>();
                // These dictionaries sum hours under string keys built from the employee's Taj
                // and, depending on the handler, the entitlement code and a date, so repeated
                // attendances of one employee collapse into a single ExportItem instead of
                // separate rows.
                IDictionary<string, ExportItem> allowancList1 = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> allowancList2 = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> frameOverHours = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> overtimeList = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> shiftWorkList = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> sundayWorkList = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> frameLossHoursByPI = new Dictionary<string, ExportItem>();
                // Loaded once for the whole export and handed to IsNotPennyLeader on every
                // attendance rather than being read again per day.
                IList<CPAllowanceDeniedJobCodes> deniedCodes = pm.GetAllowanceDeniedJobCodes();
                CPJobCodeField jobcodeField = pm.GetJobCodeField();

                // Each ExportParameter carries a target FileName inside exportFolder and an
                // EntitlementList naming the codes that belong in that file; the handlers below do
                // nothing for a parameter whose EntitlementList is null.
                ExportParameter fileAbsence = pm.GetExportHianyzasFromKodoloJ(exportFolder);
                ExportParameter fileAllowance1 = pm.GetExportPotlekFromKodoloJ(exportFolder);
                ExportParameter fileOvertime = pm.GetExportTuloraFromKodoloJ(exportFolder);
                ExportParameter fileAllowance2 = pm.GetExportElteresFromKodoloJ(exportFolder);
                ExportParameter fileShiftWork = pm.GetExportMuszakPotlekFromKodoloJ(exportFolder);
                ExportParameter fileSundayWork = pm.GetExportVasarnapiPotlekFromKodoloJ(exportFolder);

              
                //Ha az állomány létezik nem exportálunk
                if (File.Exists(fileAbsence.FileName))
                {
                    // Only the absence file is checked; an existing one ends the export before any
                    // attendance is read or flagged. Every writer opens its file in append mode,
                    // so running again into the same folder would otherwise add a second copy of
                    // the rows.
                    return errorMsg + "  " + string.Format(Resources.VTPortal.ResourceManager.GetString("EXPORT_FILE_EXIS", pm.Culture), fileAbsence.FileName);
                }

                // Wraps the single approvedDifference pair in a dictionary so HandleAllowance can
                // build the deviation file with only that one code recognized.
                IDictionary<string, AbsenceParameters> allowanceOvertimeTypeList = new Dictionary<string, AbsenceParameters>();
                allowanceOvertimeTypeList.Add(approvedDifference);

                // Shared by the whole export: once IsNotPennyLeader records a BerAzon here, that
                // employee gets no shift or Sunday items on any later day and is skipped in the
                // frame-closing totals too.
                IList<int> listLeaders = new List<int>();
                AttendanceManager am = new AttendanceManager(pm);
                HolidayManager hm = new HolidayManager(pm);

                // Handles at most 1000 BerAzon values per pass; each pass loads its employees,
                // processes them, commits the Transmitted flags and forces a garbage collection.
                // Example: 2500 ids run as passes of 1000, 1000 and 500.
                for (int i = 0; i < userIdList.Count; i += 1000)
                {
                    List<int> jogviszonyberAzonList = userIdList.Skip(i).AsEnumerable().Take(1000).ToList();

                    // A BerAzon for which the query returns no OpusJogviszonyber is not in this
                    // dictionary, so the loop below never visits that employee.
                    IDictionary<int, OpusJogviszonyber> jogviszonyDictByBerAzon = PortalDataManager.GetOpusJogviszonyberByBerazonList(pm.ISession, jogviszonyberAzonList);
                    // Receives every attendance visited in this pass, whatever its status; the
                    // commit loop below flags only the qualifying ones.
                    List<HwAttendance> attToSave = new List<HwAttendance>();
                    //worktime frame
                    foreach (KeyValuePair<int, OpusJogviszonyber> jogviszonyDictVal in jogviszonyDictByBerAzon)
                    {
                        // Set only when GetWorktimeFrameClosedByJogviszony finds a frame; the
                        // casts to DateTime further down rely on isFrameClosed being true, as
                        // casting a null Nullable<DateTime> throws InvalidOperationException.
                        Nullable<DateTime> frameBegin = null;
                        Nullable<DateTime> frameEnd = null;
                        bool isFrameClosed = false;
                        DateTime frameDateTimeBegin = Helper.StringToDate(date1);
                        DateTime frameDateTimeEnd = Helper.StringToDate(date2);
                        // Start as the requested bounds and are passed by ref, so
                        // SetAttendancePeriod can narrow them to this employee; all later reads of
                        // attendances and holidays use the adjusted strings.
                        String frameDateBegin = date1;
                        String frameDateEnd = date2;

                        // When SetAttendancePeriod returns false the employee contributes nothing:
                        // no attendances, holidays or frame totals are handled and none of their
                        // attendances are flagged.
                        if (am.SetAttendancePeriod(jogviszonyDictVal.Value, frameDateTimeBegin, frameDateTimeEnd, ref frameDateBegin, ref frameDateEnd))
                        {
                            // The closed-frame test uses the original date1..date2 bounds in
                            // frameDateTimeBegin and frameDateTimeEnd, not the adjusted strings.
                            isFrameClosed = GetWorktimeFrameClosedByJogviszony(pm.ISession, jogviszonyDictVal.Value.BerAzon, frameDateTimeBegin, frameDateTimeEnd, ref frameBegin, ref frameEnd);

                            IDictionary<int, IDictionary<string, OpusFolyJar>> folyjarDictByBerAzon = GetFolyjarDictByBerazon(jogviszonyberAzonList, frameDateBegin, frameDateEnd);
                            // Attendances for the adjusted period; isTest is passed straight
                            // through to the query.
                            IList<HwAttendance> attList = PortalHolidayManager.GetAttendanceListByJogviszonyberExport(pm.ISession, jogviszonyDictVal.Value, frameDateBegin, frameDateEnd, isTest);

                            // az összes AttendanceId
                            System.Collections.IList allAttendanceIdList = GetAttendanceIdList(attList, new List<string>(), false);
                            //         elofeld id,ki tulajd
                            IDictionary<int, IList<OpusElofeldExt>> elofeldExtListByAttendanceId = AttendanceManager.GetElofeldExtByAttendanceIdList(pm.ISession, allAttendanceIdList);

                            // HandleAbsence runs for every attendance on its own, independent of
                            // OpusElofeldExt rows; the allowance, overtime, deviation, shift and
                            // Sunday handlers run only when the attendance has rows in
                            // elofeldExtListByAttendanceId.
                            foreach (HwAttendance att in attList)
                            {
                                DateTime attDate = Helper.StringToDate(att.Day);
                                //elszamoltathato tavollet
                                HandleAbsence(pm, fileAbsence, ref absenceExportItemList, att);
                                {
                                    // An attendance without rows in the map still reaches
                                    // attToSave and so can still be flagged as transmitted.
                                    if (elofeldExtListByAttendanceId.ContainsKey(att.AttendanceId))
                                    {
                                        //potlekok
                                        HandleAllowance(fileAllowance1, ref allowancList1, att, allowancsTypeList, frameDateBegin, frameDateEnd, userId, elofeldExtListByAttendanceId[att.AttendanceId], pm.ISession, null);
                                        //túlóra
                                        HandleOvertime(fileOvertime, ref overtimeList, att, overtimeTypeList, frameDateBegin, frameDateEnd, userId, elofeldExtListByAttendanceId[att.AttendanceId], pm.ISession, null);
                                        //elteres
                                        HandleAllowance(fileAllowance2, ref allowancList2, att, allowanceOvertimeTypeList, frameDateBegin, frameDateEnd, userId, elofeldExtListByAttendanceId[att.AttendanceId], pm.ISession, null);
                                        // IsNotPennyLeader may add this BerAzon to listLeaders as
                                        // a side effect, so the first day on which the job-code
                                        // test matches decides for every later day of this export.
                                        if (IsNotPennyLeader(pm, att.OpusJogviszonyber.BerAzon, att.Day, jobcodeField, deniedCodes, ref listLeaders) && elofeldExtListByAttendanceId.ContainsKey(att.AttendanceId))
                                        {
                                            //mûszakpótlék
                                            HandleShiftWork(fileShiftWork, ref shiftWorkList, elofeldExtListByAttendanceId[att.AttendanceId], att, frameDateBegin, frameDateEnd, null);
                                            //vasárnap munka
                                            HandleSundayWork(fileSundayWork, ref sundayWorkList, elofeldExtListByAttendanceId[att.AttendanceId], att, frameDateBegin, frameDateEnd);
                                        }
                                    }
                                }
                                attToSave.Add(att);
                            }

                            // Holidays are read by the dictionary key for the adjusted period;
                            // HandleHolidayStates changes and saves only those in one of four
                            // states and returns at once for the rest.
                            IList<HwHoliday> holidays = hm.GetHolidays(pm.ISession, jogviszonyDictVal.Key, frameDateBegin, frameDateEnd);

                            if (!holidays._IsNullOrEmpty())
                            {
                                foreach (HwHoliday holidayItem in holidays)
                                {
                                    // int.Parse throws FormatException for a non-numeric userId;
                                    // the outer catch then turns it into the failure text.
                                    HandleHolidayStates(pm.ISession, holidayItem, int.Parse(userId));
                                }
                            }

                            // Frame totals are added only when a frame ends inside the export
                            // period; the frame's own begin and end, not the export bounds, decide
                            // which days are counted.
                            if (isFrameClosed)
                            {
                                HandleExportOnFramePeriodClosing(pm, am, jogviszonyDictVal.Value, (DateTime)frameBegin, (DateTime)frameEnd,
                                    ref frameLossHoursByPI, ref frameOverHours, ref listLeaders, isTest);
                            }
                        }
                    }
                    // One transaction per pass: a failed SaveOrUpdate rolls back this pass's flags
                    // and rethrows to the outer catch, so later passes do not run and no export
                    // file is written, while earlier passes' flags stay committed.
                    ITransaction tr = pm.ISession.BeginTransaction();
                    foreach (HwAttendance attItem in attToSave)
                    {
                        try
                        {
                            // Only attendances with Status "1" whose Transmitted is not yet 2 are
                            // changed, so a rerun over the same period does not save records
                            // already flagged.
                            if (attItem.Transmitted != 2 && attItem.Status == "1")
                            {
                                attItem.Transmitted = 2;
                                pm.ISession.SaveOrUpdate(attItem);
                            }
                        }
                        catch (Exception ex)
                        {
                            tr.Rollback();
                            errorMsg += ex.Message;
                            throw;
                        }
                    }
                    tr.Commit();
                    // Memória felszabadítás
                    GC.Collect();
                }
                // Files are written only after all passes finish, so a failure during collection
                // leaves no partial file behind.
                if (absenceExportItemList.Count > 0)
                {
                    CreateAbsenceExportFile(fileAbsence.FileName, absenceExportItemList);
                }
                if (allowancList1.Count > 0)
                {
                    CreateAllowanceExportFile(fileAllowance1.FileName, allowancList1);
                }

                if (allowancList2.Count > 0)
                {
                    CreateAllowanceExportFile(fileAllowance2.FileName, allowancList2);
                }
                // Shift items use CreateShiftWorkExportFile with its own row format, while
                // overtime below reuses the allowance writer and row format.
                if (shiftWorkList.Count > 0)
                {
                    CreateShiftWorkExportFile(fileShiftWork.FileName, shiftWorkList);
                }

                if (overtimeList.Count > 0)
                {
                    CreateAllowanceExportFile(fileOvertime.FileName, overtimeList);
                }
                if (sundayWorkList.Count > 0)
                {
                    CreateSundayWorkExportFile(fileSundayWork.FileName, sundayWorkList);
                }

                //meghoszabitott kötelezõ pihenõ óra exportálás
                if (frameLossHoursByPI.Count > 0)
                {
                    // frameLossHoursByPI and frameOverHours land in the same file as
                    // allowancList1, after its rows, because CreateAllowanceExportFile opens that
                    // file in append mode.
                    CreateAllowanceExportFile(fileAllowance1.FileName, frameLossHoursByPI);
                }

                if (frameOverHours.Count > 0)
                {
                    CreateAllowanceExportFile(fileAllowance1.FileName, frameOverHours);
                }

                // absenceCount counts single-day items, while allowanceCount adds the number of
                // aggregated entries in the first and second allowance, shift and Sunday
                // dictionaries, so five days summed under one key count once.
                int absenceCount = absenceExportItemList.Count;
                int allowanceCount = allowancList1.Count + allowancList2.Count + shiftWorkList.Count + sundayWorkList.Count;

               
                String exportMsg = "";
                // The choice between the success and no-data texts rests only on these two counts;
                // overtime and frame entries are not included in them.
                if (allowanceCount + absenceCount > 0)
                {
                    exportMsg = Resources.VTPortal.ResourceManager.GetString("EXPORT_SUCCESFULL", pm.Culture);
                    exportMsg += "\r\n" + fileAbsence.FileName + " (" + absenceCount.ToString() + ") ";
                    exportMsg += "\r\n" + fileAllowance1.FileName + " (" + allowanceCount.ToString() + ") ";
                }
                else
                {
                    exportMsg = Resources.VTPortal.ResourceManager.GetString("EXPORT_NO_PROCESSED_DATA", pm.Culture);
                }

                return exportMsg;
            }
            catch (Exception ex)
            {
                // Each part is followed by Environment.NewLine; a null InnerException concatenates
                // as an empty string.
                errorMsg += ex.Message + Environment.NewLine;
                errorMsg += ex.InnerException + Environment.NewLine;
                errorMsg += ex.StackTrace + Environment.NewLine;
                return errorMsg;
            }
        }
        //Export csak frame closednál vagy veglegesítés tiltásnál
        private void HandleExportOnFramePeriodClosing(PortalManager pm, AttendanceManager am, OpusJogviszonyber jb, DateTime frameBegin, DateTime frameEnd, ref IDictionary<string, ExportItem> frameLossHoursByPI,
            ref IDictionary<string, ExportItem> frameOverHours, ref IList<int> listLeaders, bool isTest)
        {
            // Recounts a closed frame for one employee: fbDay and feDay start empty and are filled
            // by SetAttendancePeriod from the frame bounds, and if it returns false nothing is
            // added. Otherwise each frame attendance of an employee passing IsNotPennyLeader feeds
            // four totals, whose differences decide the frame over-hours and PI loss-hours
            // entries.
            string fbDay = string.Empty;
            string feDay = string.Empty;
            // These settings supply the two entitlement codes of each frame entry; they are read
            // from pm again on every call.
            CPExportFramePIHours cpExportFramePIHours = pm.GetExportFramePIHours();
            CPExportFrameOverOvertimeHours cpExportFrameOverOvertimeHours = pm.GetExportFrameOverOvertimeHours();
            IList<CPAllowanceDeniedJobCodes> deniedCodes = pm.GetAllowanceDeniedJobCodes();
            CPJobCodeField jobcodeField = pm.GetJobCodeField();

            if (am.SetAttendancePeriod(jb, frameBegin, frameEnd, ref fbDay, ref feDay))
            {
                DateTime fromDate = Helper.StringToDate(fbDay);
                DateTime toDate = Helper.StringToDate(feDay);
                // Calendar rows give each day's DayType; every attendance day in the frame needs
                // one, otherwise nap is null and nap.DayType throws NullReferenceException.
                IList<OpusNaptar> naptarList = PortalHolidayManager.GetNaptarList(pm.ISession, fbDay, feDay);
                IDictionary<int, IDictionary<string, OpusFolyJar>> folyjarDictByBerAzon = GetFolyjarDictByBerazon(jb.BerAzon, fbDay, feDay);
                IList<HwAttendance> attList = PortalHolidayManager.GetAttendanceListByJogviszonyberExport(pm.ISession, jb, fbDay, feDay, isTest);

                System.Collections.IList frameAttendanceIds = GetAttendanceIdList(attList, new List<string>(), false);
                IDictionary<int, IList<OpusElofeldExt>> elofeldExtListByAttendanceId = AttendanceManager.GetElofeldExtByAttendanceIdList(pm.ISession, frameAttendanceIds);
                // normWorkHours sums OpusFolyJar Ertek on MU calendar days, normalWorkHours on PI
                // and FI calendar days, jogviszonyHours on attendances whose own DayType is FI or
                // PI, and pihenoHours the A1+A2+A3 of OpusElofeldExt rows plus AbsenceHours on the
                // other attendances that have rows.
                double normalWorkHours = 0;
                double pihenoHours = 0;
                double normWorkHours = 0;
                double jogviszonyHours = 0;

                // The Where keeps attendances whose id is in frameAttendanceIds; with no excluded
                // keys that is every attendance that has an OpusJogviszonyber.
                foreach (HwAttendance att in attList.Where(w => frameAttendanceIds.Contains(w.AttendanceId)))
                {
                    // IsDateBetweenDates checks the day against the frame bounds returned by
                    // SetAttendancePeriod.
                    if (Helper.IsDateBetweenDates(att.Day, fbDay, feDay) &&
                        IsNotPennyLeader(pm, jb.BerAzon, att.Day, jobcodeField, deniedCodes, ref listLeaders))
                    {
                        OpusNaptar nap = naptarList.FirstOrDefault(w => w.Datum == att.Day);

                        // Missing daily hours are treated as an error: an employee with no
                        // OpusFolyJar entries, or none covering this day, stops the whole export
                        // through the caller's catch with a message naming Nev and Torzssz.
                        if (!folyjarDictByBerAzon.ContainsKey(jb.BerAzon))
                        {
                            throw new Exception(string.Format(@"Nem található napi munkaidő (FOLY_JAR [401]) a {0}[{1}] nevű munkavállalóhoz", jb.Nev, jb.Torzssz));
                        }
                        else
                        {
                            if (!folyjarDictByBerAzon[jb.BerAzon].ContainsKey(att.Day))
                            {
                                throw new Exception(string.Format(@"Nem található napi munkaidő (FOLY_JAR [401]) a {0}[{1}] nevű munkavállalóhoz {2}", jb.Nev, jb.Torzssz, att.Day));
                            }
                        }

                        double currHours = folyjarDictByBerAzon[jb.BerAzon][att.Day].Ertek;

                        switch (nap.DayType)
                        {
                            case DayTypeEnum.MU:
                                normWorkHours += currHours;
                                break;
                            case DayTypeEnum.PI:
                            case DayTypeEnum.FI:
                                normalWorkHours += currHours;
                                break;
                            default:
                                break;
                        }

                        if (att.DayType == DayTypeEnum.FI.ToString() || att.DayType == DayTypeEnum.PI.ToString())
                        {
                            jogviszonyHours += currHours;
                        }
                        else
                            if (elofeldExtListByAttendanceId.ContainsKey(att.AttendanceId))
                            {
                                foreach (OpusElofeldExt item in elofeldExtListByAttendanceId[att.AttendanceId])
                                {
                                    pihenoHours += item.A1 + item.A2 + item.A3;
                                }
                                pihenoHours += att.AbsenceHours;
                            }
                    }
                }
                // Worked example: 20 MU days with Ertek 8 give normWorkHours 160; if the other
                // attendances add 166 hours, 6 go to HandleFrameOverHours. Two PI calendar days of
                // 8 hours give normalWorkHours 16; if only one attendance has DayType PI or FI,
                // jogviszonyHours is 8 and the other 8 go to HandleFrameLossHoursByPI.
                if (pihenoHours - normWorkHours > 0)
                {
                    HandleFrameOverHours(cpExportFrameOverOvertimeHours, ref frameOverHours, jb, pihenoHours - normWorkHours, fbDay, feDay, null);
                }
                if (normalWorkHours - jogviszonyHours > 0)
                {
                    HandleFrameLossHoursByPI(cpExportFramePIHours, ref frameLossHoursByPI, jb, normalWorkHours - jogviszonyHours, fbDay, feDay, null);
                }
            }
        }
        
        /// <summary>
        /// Adds the same value under two keys, Taj_AllowanceEntitlement and
        /// Taj_OvertimeEntitlement, so each frame surplus yields one allowance line and one
        /// overtime line. A later frame for the same Taj adds to the existing items, whose begin
        /// and end stay those of the first one. If the two codes are equal the keys coincide and
        /// the single item receives the value twice.
        /// </summary>
        private void HandleFrameOverHours(CPExportFrameOverOvertimeHours param, ref IDictionary<string, ExportItem> bag, OpusJogviszonyber jb, double value, String sBegin, string sEnd, EntitlementHourRounding rounding)
        {
            string keyString1 = jb.OpusTorzs.Taj + "_" + param.AllowanceEntitlement;
            string keyString2 = jb.OpusTorzs.Taj + "_" + param.OvertimeEntitlement;
            if (bag.ContainsKey(keyString1))
            {
                bag[keyString1].Value += value;
            }
            else
            {
                bag.Add(keyString1, new ExportItem(jb.OpusTorzs.Taj, "1", param.AllowanceEntitlement, sBegin, sEnd, value));
            }

            if (bag.ContainsKey(keyString2))
            {
                bag[keyString2].Value += value;
            }
            else
            {
                bag.Add(keyString2, new ExportItem(jb.OpusTorzs.Taj, "1", param.OvertimeEntitlement, sBegin, sEnd, value));
            }
        }
        /// <summary>
        /// Same two-key accumulation as HandleFrameOverHours, with the codes taken from
        /// CPExportFramePIHours; the callers pass frameLossHoursByPI, which ends up in the first
        /// allowance file.
        /// </summary>
        private void HandleFrameLossHoursByPI(CPExportFramePIHours param, ref IDictionary<string, ExportItem> bag, OpusJogviszonyber jb, double value, String sBegin, string sEnd, EntitlementHourRounding rounding)
        {
            string keyString1 = jb.OpusTorzs.Taj + "_" + param.AllowanceEntitlement;
            string keyString2 = jb.OpusTorzs.Taj + "_" + param.OvertimeEntitlement;
            if (bag.ContainsKey(keyString1))
            {
                bag[keyString1].Value += value;
            }
            else
            {
                bag.Add(keyString1, new ExportItem(jb.OpusTorzs.Taj, "1", param.AllowanceEntitlement, sBegin, sEnd, value));
            }

            if (bag.ContainsKey(keyString2))
            {
                bag[keyString2].Value += value;
            }
            else
            {
                bag.Add(keyString2, new ExportItem(jb.OpusTorzs.Taj, "1", param.OvertimeEntitlement, sBegin, sEnd, value));
            }
        }
        /// <summary>
        /// Returns false for a BerAzon already in listLeaders without any lookup; otherwise asks
        /// IsSundayAndShiftAllowanceEnabled for this day and, on true, records the BerAzon and
        /// returns false. The cache ignores the day, so once recorded the employee is excluded for
        /// every later day passed with the same list.
        /// </summary>
        private bool IsNotPennyLeader(PortalManager pm, int berAzon, string day, CPJobCodeField jobCodeField, IList<CPAllowanceDeniedJobCodes> allowanceDeniedJobCodes, ref IList<int> listLeaders)
        {
            bool result = true;

            if (listLeaders.Contains(berAzon))
            {
                result = false;
            }
            else if (IsSundayAndShiftAllowanceEnabled(pm, berAzon, day, jobCodeField, allowanceDeniedJobCodes))
            {
                listLeaders.Add(berAzon);
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Returns false when no job-code field is configured or the denied list is empty, true
        /// when pm has no Jogvtort for the employee and day, and otherwise whether the Jogvtort's
        /// MunkakorId appears among the denied JobCode values. A true result is what makes
        /// IsNotPennyLeader exclude the employee; example: denied codes "12" and "40" with
        /// MunkakorId 40 give true.
        /// </summary>
        private bool IsSundayAndShiftAllowanceEnabled(PortalManager pm, int ber_azon, string day, CPJobCodeField field, IList<CPAllowanceDeniedJobCodes> deniedCodes)
        {
            if (field == null || string.IsNullOrWhiteSpace(field.Field))
            {
                return false;
            }

            if (deniedCodes == null || deniedCodes.Count == 0)
            {
                return false;
            }

            Jogvtort jogvTort = pm.GetJogvTort(ber_azon, day);
            if (jogvTort == null)
            {
                return true;
            }

            // The test is exact string equality on MunkakorId.ToString(), so a code stored with
            // leading zeros or spaces does not match.
            return deniedCodes.Select(s => s.JobCode).Contains(jogvTort.MunkakorId.ToString());
        }
        /// <summary>
        /// Scans the employee's frame periods in list order and takes the first whose ValidTo is
        /// after begin and on or before end, returning its ValidFrom and ValidTo through the refs.
        /// A frame ending exactly on begin does not count, one ending exactly on end does. With no
        /// periods, or no match, it returns false and leaves both refs unchanged.
        /// </summary>
        private bool GetWorktimeFrameClosedByJogviszony(ISession session, int berAzon, DateTime begin, DateTime end, ref Nullable<DateTime> frameBegin, ref Nullable<DateTime> frameEnd)
        {
            bool result = false;
            IList<WpFramePeriod> framePeriodLastItems = PortalWpRuleManager.GetWorkframePeriodListByBerazon(session, berAzon);

            if (!(framePeriodLastItems == null || framePeriodLastItems.Count == 0))
            {
                foreach (var item in framePeriodLastItems)
                {
                    if (Helper.StringToDate(item.ValidTo) > begin && Helper.StringToDate(item.ValidTo) <= end)
                    {
                        result = true;
                        frameBegin = Helper.StringToDate(item.ValidFrom);
                        frameEnd = Helper.StringToDate(item.ValidTo);
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Single-employee overload; the result is keyed by that one BerAzon when the query returns
        /// records for it.
        /// </summary>
        private IDictionary<int, IDictionary<string, OpusFolyJar>> GetFolyjarDictByBerazon(int berAzon, String date1, String date2)
        {
            return GetFolyjarDictByBerazon(new List<int> { berAzon }, date1, date2);
        }

        /// <summary>
        /// Turns each employee's OpusFolyJar records into a per-day lookup: for every record with
        /// Torolt "0", each day from JogcimKezdete to JogcimVege that lies inside date1..date2
        /// maps, as a Helper.DateToString key, to that record. A blank JogcimVege runs to date2.
        /// Employees the query does not return get no entry, which HandleExportOnFramePeriodClosing
        /// treats as an error.
        /// </summary>
        private IDictionary<int, IDictionary<string, OpusFolyJar>> GetFolyjarDictByBerazon(List<int> jogviszonyberAzonList, String date1, String date2)
        {
            IDictionary<int, IDictionary<string, OpusFolyJar>> dictResult = new Dictionary<int, IDictionary<string, OpusFolyJar>>();
            // Reads through the base-class m_session rather than the PortalManager ISession used
            // by most other queries in this class.
            IDictionary<int, IList<OpusFolyJar>> folyjarListDict = PortalHolidayManager.GetFolyJarListByUserList(m_session, jogviszonyberAzonList, date1, date2);
             

            foreach (KeyValuePair<int, IList<OpusFolyJar>> folyjarListItem in folyjarListDict)
            {
                IList<OpusFolyJar> folyjarList = null;

                if (folyjarListDict != null && folyjarListDict.ContainsKey(folyjarListItem.Key))
                {
                    folyjarList = folyjarListDict[folyjarListItem.Key];
                }
                
                IDictionary<string, OpusFolyJar> folyjarDict = new Dictionary<string, OpusFolyJar>();

                if (folyjarList != null)
                {
                    foreach (OpusFolyJar folyjarItem in folyjarListItem.Value)
                    {
                        // Records whose Torolt is anything other than "0" contribute no days.
                        if (folyjarItem.Torolt.Equals("0"))
                        {
                            DateTime currJcKezd = Helper.StringToDate(folyjarItem.JogcimKezdete);
                            DateTime currJcVeg = Helper.StringToDate(folyjarItem.JogcimVege);

                            DateTime date1d = Helper.StringToDate(date1);
                            DateTime date2d = Helper.StringToDate(date2);
                            if (folyjarItem.JogcimVege == null || folyjarItem.JogcimVege.Trim() == "")
                            {
                                currJcVeg = date2d;
                            }

                            // Steps one day at a time from the record's start and keeps only days
                            // inside the range; a record starting two days before date1 and ending
                            // three days after it yields keys for date1 and the three following
                            // days. If two kept records cover the same day, Dictionary.Add throws
                            // ArgumentException.
                            while (currJcKezd.CompareTo(currJcVeg) <= 0)
                            {
                                if (currJcKezd.CompareTo(date1d) >= 0 && currJcKezd.CompareTo(date2d) <= 0)
                                {
                                    folyjarDict.Add(Helper.DateToString(currJcKezd), folyjarItem);
                                }
                                currJcKezd = currJcKezd.AddDays(1);
                            }
                        }
                    }
                }
                

                dictResult.Add(folyjarListItem.Key, folyjarDict);
            }
            return dictResult;
        }
        
        /// <summary>
        /// Export ABACUS-ba
        /// </summary>
        public string ExportAbacus(IList<User> usrList, PortalManager pm, string date1, string date2, string exportFolder, IDictionary<string, AbsenceParameters> allowancsTypeList, int userId, KeyValuePair<string, AbsenceParameters> approvedDifference, IDictionary<string, AbsenceParameters> overtimeTypeList, bool isTest, EntitlementHourRounding rounding, bool dbSave, IDictionary<string, AbsenceParameters> absenceHourEntList)
        {
            // Builds the Abacus export for all employees at once: attendances are loaded in one
            // query, checked for unapproved ones, turned into absence, column-based and Sunday
            // items, then written to files or, with dbSave, to AbWebivImport and
            // AbWebivImportWSchedule rows. Unlike the other pipelines, any exception returns only
            // this generic text without exception details.
            String errorMsg = Resources.VTPortal.ResourceManager.GetString("EXPORT_FAILED", pm.Culture);
            try
            {
                //naptar
                List<OpusNaptar> naptarList = PortalHolidayManager.GetNaptarList(m_session, date1, date2) as List<OpusNaptar>;


                // BerAzon comes from each user's OpusJogviszonyber here, not from User.BerAzon as
                // in the other pipelines; a user without one throws inside the try and yields the
                // failure text.
                List<int> userIdList = usrList.Select(s => s.OpusJogviszonyber.BerAzon).Distinct().ToList();

                //folyjar lista
                IDictionary<int, IDictionary<string, OpusFolyJar>> folyjarDictByBerAzon = GetFolyjarDictByBerazon(userIdList, date1, date2);

                // The list is later cast with as to List<HwAttendance>; if the query returned
                // another IList type the cast gives null and FindAll throws, ending in the failure
                // text.
                IList<HwAttendance> attList = PortalHolidayManager.GetApprovedAttendanceListByJogviszonyberList(pm.ISession, userIdList, date1, date2, false, isTest);

                //Elszámolható távollétek
                IDictionary<string, IList<ExportItemAbacus>> absenceExportItemList = new Dictionary<string, IList<ExportItemAbacus>>();
                // Keyed first by target file name, then by the aggregation key from
                // HandleAbacusExport, so each file collects one summed item per entitlement,
                // employee and cost-field combination.
                IDictionary<string, IDictionary<string, ExportItemAbacus>> abacusExportItemList = new Dictionary<string, IDictionary<string, ExportItemAbacus>>();

                // Several absence files, each with its own FileName and EntitlementList; fileList
                // groups the column-based parameters in two levels, both walked in full by
                // HandleAbacusExport.
                IDictionary<string, ExportParameterAbacus> fileAbsence = pm.GetExportAbacusHianyzasFromKodoloJ(exportFolder);

                IDictionary<string, IDictionary<string, ExportParameterAbacus>> fileList = pm.GetExportABFromKodoloJ(exportFolder);

                ExportParameterAbacus fileSundayWork = pm.GetExportVasarnapiPotlekFromKodoloJAbacus(exportFolder);


                IDictionary<string, ExportItemAbacus> sundayWorkListAbacus = new Dictionary<string, ExportItemAbacus>();
                //unexported attendances
                var unexportedAtts = attList as List<HwAttendance>;

                // An attendance whose Status is not "1" blocks the export when its employee's
                // Kilepes is blank or not earlier than the day and the user's group Role is not 1;
                // the returned text lists each such name with its displayed day, separated by <br
                // /> tags, and nothing is written or flagged.
                var unapprovedAtts = unexportedAtts.FindAll(node => node.Status != "1");
                if (unapprovedAtts != null && unapprovedAtts.Count > 0)
                {
                    string unappAttStr = "";
                    List<User> _userList = usrList as List<User>;
                    foreach (HwAttendance att in unapprovedAtts)
                    {

                        if (att.OpusJogviszonyber != null && att.OpusJogviszonyber.OpusTorzs != null)
                        {
                            if (att.OpusJogviszonyber.Kilepes.Trim() == "" || att.OpusJogviszonyber.Kilepes.CompareTo(att.Day) >= 0)
                            {
                                // FindLast takes the last user with this BerAzon, so when an
                                // employee appears under several users that entry's group decides.
                                User us = _userList.FindLast(node => node.BerAzon == att.OpusJogviszonyber.BerAzon);
                                UserGroup ug = us.GetUsergroup(pm.Parameters.IsUserGroupHistory());
                                if (ug.Role != 1)
                                {
                                    unappAttStr += "<br />" + att.OpusJogviszonyber.OpusTorzs.Nev + " (" + Helper.StrinDateToStringDateDisplay(att.Day) + ")";
                                }
                            }
                        }
                    }
                    if (unappAttStr != "")
                    {
                        unappAttStr = Resources.VTPortal.ResourceManager.GetString("EXPORT_FAILED_NOT_APPROVED", pm.Culture) + unappAttStr;
                        return unappAttStr;
                    }
                }
               
                var workdayBegin = Helper.StringToDate(date1);
                var workdayEnd = Helper.StringToDate(date2);

                // Stays empty in file mode; with dbSave it receives the keys from
                // UpdAbWebivImportWSchedule, and GetAttendanceIdList drops matching attendances so
                // their OpusElofeldExt rows are neither exported nor scheduled again.
                IList<string> abWebivImportWScheduleDateList = new List<string>();
                //update AbWebiv import book,Work schedule
                if (dbSave)
                {
                    List<int> jogivszonyberAzonList = userIdList;
                    // Order matters: the schedule update must run before GetAttendanceIdList,
                    // which consumes the keys it returns.
                    PortalDataManager.UpdAbWebivImport(pm.ISession, workdayBegin, workdayEnd, jogivszonyberAzonList);
                    abWebivImportWScheduleDateList = PortalDataManager.UpdAbWebivImportWSchedule(pm.ISession, workdayBegin, workdayEnd, jogivszonyberAzonList);
                }
                

                //az összes AttendanceId
                System.Collections.IList allAttendanceIdList = GetAttendanceIdList(attList, abWebivImportWScheduleDateList, true);
                //         elofeld id,ki tulajd
                IDictionary<int, IList<OpusElofeldExt>> elofeldExtListByAttendanceId = AttendanceManager.GetElofeldExtByAttendanceIdList(pm.ISession, allAttendanceIdList);

                //Ha az állomány létezik nem exportálunk
                foreach (ExportParameterAbacus param in fileAbsence.Values)
                {
                    // Every configured absence file is checked; the first existing one stops the
                    // export with its name in the message.
                    if (File.Exists(param.FileName))
                    {
                        return errorMsg + "  " + string.Format(Resources.VTPortal.ResourceManager.GetString("EXPORT_FILE_EXIS", pm.Culture), param.FileName);
                    }
                }
                //Hianyzasok export
                foreach (HwAttendance att in attList)
                {
                    //only possible users
                    if (att.OpusJogviszonyber.Kilepes.Trim() == "" || att.OpusJogviszonyber.Kilepes.CompareTo(att.Day) >= 0)
                    {

                        DateTime attDate = Helper.StringToDate(att.Day);

                        // The map already lacks employees past Kilepes and days in the exclusion
                        // list, so this check skips those attendances as well.
                        if (elofeldExtListByAttendanceId.ContainsKey(att.AttendanceId))
                        {
                            //absence export
                            string torzsszam = "";
                            if (att.OpusJogviszonyber != null && att.OpusJogviszonyber.OpusTorzs != null)
                            {
                                torzsszam = att.OpusJogviszonyber.OpusTorzs.Torzssz;
                                // ModDate and ModTime are concatenated without a separator and
                                // passed to every item built for this attendance.
                                string modDateTime = att.ModDate + att.ModTime;
                                // The as casts require the map's lists to be List<OpusElofeldExt>
                                // instances; any other IList type would arrive as null.
                                HandleAbacusAbsence(fileAbsence, ref absenceExportItemList, elofeldExtListByAttendanceId[att.AttendanceId] as List<OpusElofeldExt>, torzsszam, userId, modDateTime);
                                HandleAbacusExport(fileList, ref abacusExportItemList, elofeldExtListByAttendanceId[att.AttendanceId] as List<OpusElofeldExt>, date1, date2, torzsszam, modDateTime, userId);
                                HandleSundayWorkAbacus(fileSundayWork, ref sundayWorkListAbacus, elofeldExtListByAttendanceId[att.AttendanceId], att, date1, date2, modDateTime, userId);
                            }
                        }
                    }
                }

                //munkaidő beosztás mentése
                if (dbSave)
                {
                    // Schedules are saved before the export items, in their own transaction, from
                    // the same filtered map, so left employees and already-scheduled days get no
                    // schedule row.
                    SaveAbacusWorktimeScheduleToDb(pm.ISession, attList, elofeldExtListByAttendanceId, userId, abWebivImportWScheduleDateList, naptarList, folyjarDictByBerAzon, absenceHourEntList);
                }
                // In database mode absence items become AbWebivImport rows with Amount1 0; in file
                // mode each absence file receives its items in a single appended write.
                if (absenceExportItemList.Count > 0)
                {
                    if (dbSave)
                    {
                        SaveAbsenceAbacusExportToDb(pm.ISession, absenceExportItemList);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, IList<ExportItemAbacus>> item in absenceExportItemList)
                        {
                            CreateAbsenceAbacusExportFile(item.Key, item.Value);
                        }
                    }
                }
                //AB barcode lekrdezés
                if (abacusExportItemList != null && abacusExportItemList.Count > 0)
                {
                    //dbMentés
                    if (dbSave)
                    {
                        // Stores each summed column item as an AbWebivImport row whose Amount1 is
                        // the item's value.
                        SaveAbacusExportToDb(pm.ISession, abacusExportItemList);
                    }
                    else
                    //fileba
                    {
                        foreach (KeyValuePair<string, IDictionary<string, ExportItemAbacus>> item in abacusExportItemList)
                        {
                            CreateAbacusExportFile(item.Key, item.Value);
                        }
                    }
                }
                //nap3
                if (sundayWorkListAbacus.Count > 0)
                {
                    // Sunday items go to the single fileSundayWork file, or to AbWebivImport rows
                    // carrying their summed value.
                    if (dbSave)
                    {
                        SaveSundayAbacusExportToDb(pm.ISession, sundayWorkListAbacus);
                    }
                    else
                    {
                        CreateSundayWorkExportFileAbacus(fileSundayWork.FileName, sundayWorkListAbacus);
                    }
                }

                // Every loaded attendance, including those of left employees, excluded schedule
                // days and role 1 users, is set to Transmitted 2 in one transaction after writing;
                // a failure rolls back these flags but not files or rows already written.
                ITransaction tr = pm.ISession.BeginTransaction();
                //attendance save
                foreach (HwAttendance attItem in attList)
                {
                    try
                    {
                        if (attItem.Transmitted != 2)
                        {
                            attItem.Transmitted = 2;
                            pm.ISession.SaveOrUpdate(attItem);
                        }
                    }
                    catch (Exception)
                    {
                        tr.Rollback();
                        throw;
                    }
                }
                tr.Commit();

                String exportMsg = "";

                exportMsg = Resources.VTPortal.ResourceManager.GetString("EXPORT_SUCCESFULL", pm.Culture);

                return exportMsg;
            }
            catch
            {
                return errorMsg;
            }
        }

        /// <summary>
        /// Variant of ExportShop used for ExportTypeEnum.Szamfejtes: it handles only attendances
        /// with Status "1" dated from date1 to date2, passes the EntitlementHourRounding to the
        /// allowance and shift handlers, merges consecutive absence days into ranges with
        /// HandleAbsenceConcat, and collects without calling SetAttendancePeriod. Frame totals and
        /// holiday state changes follow ExportShop, and the returned message has the same shape.
        /// </summary>
        public string ExportStock(IList<User> usrList, PortalManager pm, string date1, string date2, string exportFolder, IDictionary<string, AbsenceParameters> allowancsTypeList, int userId, KeyValuePair<string, AbsenceParameters> approvedDifference, IDictionary<string, AbsenceParameters> overtimeTypeList, bool isTest, EntitlementHourRounding rounding)
        {
            String errorMsg = Resources.VTPortal.ResourceManager.GetString("EXPORT_FAILED", pm.Culture);
            try
            {
                // Manual de-duplication keeps BerAzon values in first-seen order, matching
                // Distinct in ExportShop.
                List<int> userIdList = new List<int>();
                foreach (User item in usrList)
                {
                    if (!userIdList.Contains(item.BerAzon))
                    {
                        userIdList.Add(item.BerAzon);
                    }
                }
                //Elszámolható távollétek
                IList<ExportItem> absenceExportItemList = new List<ExportItem>();
                IDictionary<string, ExportItem> allowancList1 = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> allowancList2 = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> frameOverHours = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> overtimeList = new Dictionary<string, ExportItem>();

                IDictionary<string, ExportItem> shiftWorkList = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> sundayWorkList = new Dictionary<string, ExportItem>();
                IDictionary<string, ExportItem> frameLossHoursByPI = new Dictionary<string, ExportItem>();
                IList<CPAllowanceDeniedJobCodes> deniedCodes = pm.GetAllowanceDeniedJobCodes();
                CPJobCodeField jobcodeField = pm.GetJobCodeField();
                CPExportFramePIHours exportFramePIHourFields = pm.GetExportFramePIHours();
                CPExportFrameOverOvertimeHours exportFrameOverHourFields = pm.GetExportFrameOverOvertimeHours();

                ExportParameter fileAbsence = pm.GetExportHianyzasFromKodoloJ(exportFolder);
                ExportParameter fileAllowance1 = pm.GetExportPotlekFromKodoloJ(exportFolder);
                ExportParameter fileOvertime = pm.GetExportTuloraFromKodoloJ(exportFolder);
                ExportParameter fileAllowance2 = pm.GetExportElteresFromKodoloJ(exportFolder);

                ExportParameter fileShiftWork = pm.GetExportMuszakPotlekFromKodoloJ(exportFolder);
                ExportParameter fileSundayWork = pm.GetExportVasarnapiPotlekFromKodoloJ(exportFolder);

                // Holds each employee's attendance list across all passes, keyed by BerAzon, and
                // is never cleared, so each pass's flagging loop also revisits earlier passes'
                // attendances, which the Transmitted check then leaves alone.
                IDictionary<int, IList<HwAttendance>> attListDict = new Dictionary<int, IList<HwAttendance>>();

                IDictionary<string, AbsenceParameters> allowanceOvertimeTypeList = new Dictionary<string, AbsenceParameters>();
                allowanceOvertimeTypeList.Add(approvedDifference);

                AttendanceManager am = new AttendanceManager(pm);
                HolidayManager hm = new HolidayManager(pm);

                // Batches of at most 1000 ids, as in ExportShop.
                for (int i = 0; i < userIdList.Count; i += 1000)
                {
                    List<int> jogviszonyberAzonList = userIdList.Skip(i).AsEnumerable().Take(1000).ToList();

                    IDictionary<int, OpusJogviszonyber> jogviszonyDictByBerAzon = PortalDataManager.GetOpusJogviszonyberByBerazonList(pm.ISession, jogviszonyberAzonList);

                    // Spans the whole pass and is committed once every employee in it is handled;
                    // the Atveve updates that HandleAllowance saves are part of it.
                    ITransaction tr = pm.ISession.BeginTransaction();
                    //worktime frame
                    foreach (KeyValuePair<int, OpusJogviszonyber> jogviszonyDictVal in jogviszonyDictByBerAzon)
                    {
                        Nullable<DateTime> frameBegin = null;
                        Nullable<DateTime> frameEnd = null;
                        DateTime frameDateTimeBegin = DateTime.Now;
                        DateTime frameDateTimeEnd = DateTime.Now;
                        frameDateTimeBegin = Helper.StringToDate(date1);
                        frameDateTimeEnd = Helper.StringToDate(date2);
                        // Unlike ExportShop, the closed-frame check runs for every employee,
                        // always with the raw date1..date2 bounds.
                        bool isFrameClosed = GetWorktimeFrameClosedByJogviszony(pm.ISession, jogviszonyDictVal.Value.BerAzon, frameDateTimeBegin, frameDateTimeEnd, ref frameBegin, ref frameEnd);

                        IDictionary<int, IDictionary<string, OpusFolyJar>> folyjarDictByBerAzon = GetFolyjarDictByBerazon(jogviszonyberAzonList, Helper.DateToString(frameDateTimeBegin), date2);
                        // Attendances are read from date1, after a round trip through StringToDate
                        // and DateToString, to date2, for this employee only.
                        IList<HwAttendance> attList = PortalHolidayManager.GetAttendanceListByJogviszonyberExport(pm.ISession, jogviszonyDictVal.Value, Helper.DateToString(frameDateTimeBegin), date2, isTest);
                        // Keeps the list for the flagging step after the pass; a BerAzon already
                        // stored is not replaced.
                        if (!attListDict.ContainsKey(jogviszonyDictVal.Value.BerAzon))
                        {
                            attListDict.Add(jogviszonyDictVal.Value.BerAzon, attList);
                        }
                        System.Collections.IList allAttendanceIdList = GetAttendanceIdList(attList, new List<string>(), false);
                        //         elofeld id,ki tulajd
                        IDictionary<int, IList<OpusElofeldExt>> elofeldExtListByAttendanceId = AttendanceManager.GetElofeldExtByAttendanceIdList(pm.ISession, allAttendanceIdList);


                        //Ha az állomány létezik nem exportálunk
                        if (File.Exists(fileAbsence.FileName))
                        {
                            // An existing absence file stops the export here, before this
                            // employee's attendances are processed.
                            return errorMsg + "  " + string.Format(Resources.VTPortal.ResourceManager.GetString("EXPORT_FILE_EXIS", pm.Culture), fileAbsence.FileName);
                        }

                        // Unlike ExportShop, the exclusion list is new for each employee, so
                        // IsNotPennyLeader's cache spans only this employee's days and frame
                        // totals.
                        IList<int> listLeaders = new List<int>();
                        double pihenoHours = 0;
                        foreach (HwAttendance att in attList)
                        {
                            // Only Status "1" attendances produce allowance, deviation, shift and
                            // Sunday items; the absence ranges further down use the whole list.
                            if (att.Status == "1")
                            {
                                DateTime attDate = Helper.StringToDate(att.Day);

                                {
                                    // Items need OpusElofeldExt rows and a day from date1 to
                                    // date2; because date1 is also the key suffix, an employee's
                                    // days for one code sum into one line, T1 codes excepted.
                                    if (elofeldExtListByAttendanceId.ContainsKey(att.AttendanceId) && attDate >= Helper.StringToDate(date1) && attDate <= frameDateTimeEnd)
                                    {
                                        //potlekok
                                        HandleAllowance(fileAllowance1, ref allowancList1, att, allowancsTypeList, date1, date2, userId.ToString(), elofeldExtListByAttendanceId[att.AttendanceId], pm.ISession, rounding);
                                        //elteres
                                        HandleAllowance(fileAllowance2, ref allowancList2, att, allowanceOvertimeTypeList, date1, date2, userId.ToString(), elofeldExtListByAttendanceId[att.AttendanceId], pm.ISession, rounding);
                                        if (IsNotPennyLeader(pm, att.OpusJogviszonyber.BerAzon, att.Day, jobcodeField, deniedCodes, ref listLeaders))
                                        {
                                            //mûszakpótlék
                                            HandleShiftWork(fileShiftWork, ref shiftWorkList, elofeldExtListByAttendanceId[att.AttendanceId], att, date1, date2, rounding);
                                            //vasárnap munka
                                            HandleSundayWork(fileSundayWork, ref sundayWorkList, elofeldExtListByAttendanceId[att.AttendanceId], att, date1, date2);
                                        }
                                    }
                                }
                            }
                        }

                        string kod = jogviszonyDictVal.Value.OpusTorzs.Taj != null ? jogviszonyDictVal.Value.OpusTorzs.Taj : "";

                        if (pihenoHours != 0)
                        {
                            foreach (string key in overtimeList.Keys)
                            {
                                if (key.Contains("T3") && key.Contains(kod))
                                {
                                    if (overtimeList[key].Value >= pihenoHours)
                                    {
                                        overtimeList[key].Value -= pihenoHours;
                                    }
                                    else
                                    {
                                        overtimeList[key].Value = 0;
                                    }
                                }
                            }
                        }
                        // Same frame handling as ExportShop, using the frame bounds found above
                        // and this employee's fresh exclusion list.
                        if (isFrameClosed)
                        {
                            HandleExportOnFramePeriodClosing(pm, am, jogviszonyDictVal.Value, (DateTime)frameBegin, (DateTime)frameEnd,
                                   ref frameLossHoursByPI, ref frameOverHours, ref listLeaders, isTest);

                        }

                        // Absence ranges are built from this employee's full attendance list
                        // clipped to date1..date2; calling it per employee keeps a range from
                        // spanning two people.
                        HandleAbsenceConcat(fileAbsence, ref absenceExportItemList, attList, Helper.StringToDate(date1), Helper.StringToDate(date2));

                        // Holidays use the raw date1..date2 here, since no adjusted period exists
                        // in this pipeline.
                        IList<HwHoliday> holidays = hm.GetHolidays(pm.ISession, jogviszonyDictVal.Key, date1, date2);

                        if (!holidays._IsNullOrEmpty())
                        {
                            foreach (HwHoliday holidayItem in holidays)
                            {
                                HandleHolidayStates(pm.ISession, holidayItem, userId);
                            }
                        }

                    }

                    tr.Commit();


                    // A second transaction flags the Status "1" attendances of this and earlier
                    // passes with Transmitted 2; a failure rolls it back and rethrows to the outer
                    // catch after the pass's collection transaction has already committed.
                    tr = pm.ISession.BeginTransaction();
                    foreach (IList<HwAttendance> _attListSub in attListDict.Values)
                    {
                        foreach (HwAttendance attItem in _attListSub)
                        {
                            try
                            {
                                if (attItem.Transmitted != 2 && attItem.Status == "1")
                                {
                                    attItem.Transmitted = 2;
                                    pm.ISession.SaveOrUpdate(attItem);
                                }
                            }
                            catch (Exception)
                            {
                                tr.Rollback();
                                throw;
                            }
                        }
                    }
                    tr.Commit();

                    // Memória felszabadítás
                    GC.Collect();
                }
                // As in ExportShop, nothing is written until every pass has finished; shift items
                // here go through CreateAllowanceExportFile and the allowance row format rather
                // than CreateShiftWorkExportFile.
                if (absenceExportItemList.Count > 0)
                {
                    CreateAbsenceExportFile(fileAbsence.FileName, absenceExportItemList);
                }

                if (allowancList1.Count > 0)
                {
                    CreateAllowanceExportFile(fileAllowance1.FileName, allowancList1);
                }
                if (allowancList2.Count > 0)
                {
                    CreateAllowanceExportFile(fileAllowance2.FileName, allowancList2);
                }
                if (overtimeList.Count > 0)
                {
                    CreateAllowanceExportFile(fileOvertime.FileName, overtimeList);
                }
                if (shiftWorkList.Count > 0)
                {
                    CreateAllowanceExportFile(fileShiftWork.FileName, shiftWorkList);
                }
                if (sundayWorkList.Count > 0)
                {
                    CreateSundayWorkExportFile(fileSundayWork.FileName, sundayWorkList);
                }

                // Frame totals are appended to the first allowance file after its regular rows.
                if (frameLossHoursByPI.Count > 0)
                {
                    CreateAllowanceExportFile(fileAllowance1.FileName, frameLossHoursByPI);
                }

                if (frameOverHours.Count > 0)
                {
                    CreateAllowanceExportFile(fileAllowance1.FileName, frameOverHours);
                }
                // Both counts count aggregated entries, not hours.
                int absenceCount = absenceExportItemList.Count;
                int allowanceCount = allowancList1.Count + allowancList2.Count + overtimeList.Count + shiftWorkList.Count + sundayWorkList.Count;

                String exportMsg = "";
                if (allowanceCount + absenceCount > 0)
                {
                    exportMsg = Resources.VTPortal.ResourceManager.GetString("EXPORT_SUCCESFULL", pm.Culture);
                    exportMsg += "\r\n" + fileAbsence.FileName + " (" + absenceCount.ToString() + ") ";
                    exportMsg += "\r\n" + fileAllowance1.FileName + " (" + allowanceCount.ToString() + ") ";
                }
                else
                {
                    exportMsg = Resources.VTPortal.ResourceManager.GetString("EXPORT_NO_PROCESSED_DATA", pm.Culture);

                }

                return exportMsg;
            }
            catch (Exception ex)
            {
                errorMsg += ex.Message + Environment.NewLine;
                errorMsg += ex.InnerException + Environment.NewLine;
                errorMsg += ex.StackTrace + Environment.NewLine;
                return errorMsg;
            }
        }

        /// <summary>
        /// Collects AttendanceId values for the OpusElofeldExt lookup, skipping attendances without
        /// an OpusJogviszonyber and those whose Day_BerAzon key is in
        /// abWebivImportWScheduleDateList. With withoutLeftWorker set it also skips an attendance
        /// whose Kilepes is non-blank and sorts before Day; with it clear Kilepes is not read. A
        /// null or empty attList yields an empty list.
        /// </summary>
        public static System.Collections.IList GetAttendanceIdList(IList<HwAttendance> attList, IList<string> abWebivImportWScheduleDateList, bool withoutLeftWorker)
        {
            // Returned as a non-generic IList whose backing List<int> accepts only int values.
            System.Collections.IList result = new List<int>();
            if (attList != null && attList.Count > 0)
            {
                foreach (HwAttendance item in attList)
                {
                    if (!withoutLeftWorker ||
                            !(item.OpusJogviszonyber.Kilepes.Trim() != "" && item.OpusJogviszonyber.Kilepes.CompareTo(item.Day) < 0))//ha nem kilépõ
                    {
                        if (item.OpusJogviszonyber != null)
                        {

                            // The key is Day, an underscore and BerAzon; entries in the exclusion
                            // list must use exactly this form to match.
                            string key = item.Day + "_" + item.OpusJogviszonyber.BerAzon;
                            //ne importáljuk mégegyszer ugyanolyan naphoz ne importáljuk!
                            if (!abWebivImportWScheduleDateList.Contains(key))
                            {
                                result.Add(item.AttendanceId);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Flattens all lists in the dictionary into distinct AttendanceId values in first-seen
        /// order, skipping null or empty lists; Contains scans the list each time, so the cost
        /// grows with the square of the id count.
        /// </summary>
        public static System.Collections.IList GetAttendanceIdDict(IDictionary<int, IList<HwAttendance>> attListDict)
        {
            System.Collections.IList result = new List<int>();
            foreach (KeyValuePair<int, IList<HwAttendance>> attDict in attListDict)
            {
                if (attDict.Value != null && attDict.Value.Count > 0)
                {
                    foreach (HwAttendance item in attDict.Value)
                    {
                        if (!result.Contains(item.AttendanceId))
                        {
                            result.Add(item.AttendanceId);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds one single-day item per attendance whose AbsenceTypeFlag is 1 and whose AbsenceType
        /// is in the file's EntitlementList, keyed by Taj. There is no merging: three absent days
        /// give three items, each with the same day as start and end.
        /// </summary>
        private void HandleAbsence(PortalManager pm, ExportParameter absenceParam, ref IList<ExportItem> absenceExportItemList, HwAttendance att)
        {
            String keyString = att.OpusJogviszonyber.OpusTorzs.Taj.ToString();

            if (absenceParam.EntitlementList != null && (att.AbsenceTypeFlag == 1) && absenceParam.EntitlementList.Contains(att.AbsenceType))
            {
                absenceExportItemList.Add(new ExportItem(keyString, "1", att.AbsenceType, att.Day, att.Day));
            }
        }
        /// <summary>
        /// Kikezeli elszámolhatóság szerint kiadott távollétek státuszait:
        ///Status.FFTSZF = 1    Fennáló fizetés nélküli távollét szabadság
        ///Status.JFRSZF = 0		 Jóváhagyásra várakozó fizetés nélküli távollét szabadság
        ///Status.TFTSZF = 7		Tervezett fizetés nélküli távollét szabadság
        ///Status.UFRSZF = 6
        ///fennálló és tervezett állapotnál 9999-es hiányzást is rögzít
        /// </summary>
        private void HandleHolidayStates(ISession session, HwHoliday holiday, int userId)
        {
            // Moves a holiday from one of four states to its paired state (FFTSZF to FVPSZF,
            // TFTSZF to TVPSZF, JFRSZF to JVPSZF, UFRSZF to UVPSZF) and returns without saving for
            // any other state or a null holiday. The history row is filled from the holiday before
            // the change; then ActStatus, ModUserId and Remark "EXPORT" are set on it.
            if (holiday != null)
            {
                HwHolidayHistory holidayHistory = new HwHolidayHistory();
                Holiday.HolidayToHistory(holiday, holidayHistory);

                bool needCommand = false;
                // HolidayStatus must be numeric text; int.Parse throws FormatException otherwise,
                // and the exception reaches the export's catch.
                SzabadsagAllapotokEnum newStatus = (SzabadsagAllapotokEnum)int.Parse(holiday.HolidayStatus);
                switch ((SzabadsagAllapotokEnum)int.Parse(holiday.HolidayStatus))
                {
                    case SzabadsagAllapotokEnum.FFTSZF:
                        newStatus = SzabadsagAllapotokEnum.FVPSZF;
                        needCommand = true;
                        break;
                    case SzabadsagAllapotokEnum.TFTSZF:
                        newStatus = SzabadsagAllapotokEnum.TVPSZF;
                        needCommand = true;
                        break;
                    case SzabadsagAllapotokEnum.JFRSZF:
                        newStatus = SzabadsagAllapotokEnum.JVPSZF;
                        needCommand = true;
                        break;
                    case SzabadsagAllapotokEnum.UFRSZF:
                        newStatus = SzabadsagAllapotokEnum.UVPSZF;
                        needCommand = true;
                        break;
                }

                if (!needCommand)
                {
                    return;
                }

                // The chained assignment writes the same new status text to both the holiday and
                // its history row.
                holidayHistory.ActStatus = holiday.HolidayStatus = ((int)newStatus).ToString();
                holidayHistory.ModUserId = userId;
                holidayHistory.Remark = "EXPORT";

                // The OpusBerHianyzas is built for every state change but saved only for the
                // FVPSZF and TVPSZF outcomes. Its period text is the Targyev value followed by
                // Targyho padded to two digits, so a Targyho of 3 gives the suffix 03.
                OpusBerHianyzas hianyzas = new OpusBerHianyzas(0, holiday.OpusJogviszonyber.BerAzon, holiday.OpusJogviszonyber.OpusTorzs.AzonK, this.Parameters.GetHolidayEntitlement(), holiday.Day, holiday.Day,
                    string.Format("{0}{1}", Parameters.GetTargyev(), Parameters.GetTargyho().ToString().PadLeft(2, '0')), "0", " ", "9999", Helper.DateToString(DateTime.Now), " ", " ", 0);

                // Holiday, history and absence are saved in a transaction of their own; a failure
                // rolls all three back and rethrows.
                using (ITransaction tr = session.BeginTransaction())
                {
                    try
                    {
                        session.SaveOrUpdate(holiday);

                        session.SaveOrUpdate(holidayHistory);

                        switch (newStatus)
                        {
                            case SzabadsagAllapotokEnum.JVPSZF:
                                break;
                            case SzabadsagAllapotokEnum.UVPSZF:
                                break;
                            default:
                                session.SaveOrUpdate(hianyzas);
                                break;
                        }

                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }

                }
            }
        }
        /// <summary>
        /// Nem attendancet exportál, hanem a hiányzást!
        /// </summary>
        private void HandleAbsenceConcat(ExportParameter absenceParam, ref IList<ExportItem> absenceExportItemList, IList<HwAttendance> attList, DateTime begin, DateTime end)
        {
            // Builds absence ranges instead of single days: attendances inside begin..end are
            // sorted by BerAzon and Day, and consecutive qualifying days with the same AbsenceType
            // extend one range from its first to its last day. A range closes only when an MU day
            // brings a different trimmed AbsenceType, or at the end of the list; non-MU days never
            // close it.
            String keyString = "";
            String start = "";
            String end2 = "";
            String abcenceType = "";
            DateTime attDate = DateTime.Now;

            List<HwAttendance> attToExport = new List<HwAttendance>();
            foreach (HwAttendance item in attList)
            {
                attDate = Helper.StringToDate(item.Day);
                if (attDate >= begin && attDate <= end)
                {
                    attToExport.Add(item);
                }
            }

            // Day is compared as a string, so the order follows the text format of Day.
            attToExport.Sort(
                delegate(HwAttendance n1, HwAttendance n2)
                {
                    int res = n1.OpusJogviszonyber.BerAzon.CompareTo(n2.OpusJogviszonyber.BerAzon);
                    if (res == 0)
                    {
                        return n1.Day.CompareTo(n2.Day);
                    }
                    return res;
                }
            );

            // Worked example: MU days Monday to Friday of type X, a weekend with other day types
            // and a blank type, and the next Monday again X give one item from the first Monday to
            // the second, since the weekend neither closes nor extends the run. An MU Wednesday
            // without absence would close a Monday–Tuesday item, and Thursday would open a new
            // one.
            foreach (HwAttendance att in attToExport)
            {
                if (att.DayType == "MU" && att.AbsenceType.Trim() != abcenceType)
                {
                    if (abcenceType != "")
                    {
                        absenceExportItemList.Add(new ExportItem(keyString, "1", abcenceType, start, end2));
                    }
                    start = "";
                    end2 = "";
                    abcenceType = "";
                }

                if (absenceParam.EntitlementList != null && (att.AbsenceTypeFlag == 1) && absenceParam.EntitlementList.Contains(att.AbsenceType))
                {
                    // The key follows the Taj of the latest qualifying attendance.
                    if (keyString == "" || keyString != att.OpusJogviszonyber.OpusTorzs.Taj.ToString())
                    {
                        keyString = att.OpusJogviszonyber.OpusTorzs.Taj.ToString();
                    }
                    abcenceType = att.AbsenceType;
                    if (start == "")
                    {
                        start = att.Day;
                    }
                    end2 = att.Day;
                }
            }

            // Flushes the last open range after the loop.
            if (abcenceType != "")
            {
                absenceExportItemList.Add(new ExportItem(keyString, "1", abcenceType, start, end2));
            }
        }

        /// <summary>
        /// Uses only the last OpusElofeldExt with a non-blank HiOka, so one attendance yields at
        /// most one absence reason; that reason is added, with value 0 and the row's day as start
        /// and end, to every absence file whose EntitlementList contains it, grouped by file name.
        /// </summary>
        private void HandleAbacusAbsence(IDictionary<string, ExportParameterAbacus> absenceAbacusParam, ref IDictionary<string, IList<ExportItemAbacus>> absenceExportItemList, List<OpusElofeldExt> opusElofeldExtList, string torzsszam, int userID, string modDateTime)
        {
            OpusElofeldExt elofeld = opusElofeldExtList.FindLast(node => node.HiOka.Trim() != "");

            if (absenceAbacusParam != null && absenceAbacusParam.Count > 0 && elofeld != null)
            {
                foreach (KeyValuePair<string, ExportParameterAbacus> item in absenceAbacusParam)
                {
                    if (item.Value.EntitlementList != null && item.Value.EntitlementList.Contains(elofeld.HiOka))
                    {
                        ExportItemAbacus exptItem = new ExportItemAbacus(torzsszam, elofeld.HiOka.Trim(), 0, elofeld.Nap, elofeld.Nap, elofeld.Munkaszam, elofeld.EgysegKod, elofeld.UtkKod, elofeld.UzemKod, modDateTime, userID, elofeld.BerAzon, elofeld.AzonK);

                        if (absenceExportItemList.ContainsKey(item.Value.FileName))
                        {
                            absenceExportItemList[item.Value.FileName].Add(exptItem);
                        }
                        else
                        {
                            IList<ExportItemAbacus> abacLst = new List<ExportItemAbacus>();
                            abacLst.Add(exptItem);
                            absenceExportItemList.Add(item.Value.FileName, abacLst);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each column of each parameter, selects OpusElofeldExt rows by reading the property
        /// named by the upper-cased column through reflection, and sums their values into one item
        /// per file and key. Columns starting with A or TM are absence columns where any positive
        /// value counts; TM loses every M, so TM1 reads T1. Other columns need a positive value and
        /// a &lt;COLUMN&gt;_JC property whose text is in EntitlementList.
        /// </summary>
        private void HandleAbacusExport(IDictionary<string, IDictionary<string, ExportParameterAbacus>> exportAbacusParam, ref IDictionary<string, IDictionary<string, ExportItemAbacus>> absenceExportItemList, List<OpusElofeldExt> opusElofeldExtList, string begin, string end, string torzsszam, string modDateTime, int userId)
        {
            if (exportAbacusParam != null && exportAbacusParam.Count > 0)
            {
                foreach (KeyValuePair<string, IDictionary<string, ExportParameterAbacus>> item in exportAbacusParam)
                {
                    foreach (KeyValuePair<string, ExportParameterAbacus> param in item.Value)
                    {
                        foreach (string colLstItem in param.Value.ColumnList)
                        {
                            string column = colLstItem;
                            List<OpusElofeldExt> lst = null;
                            bool isAbsence = false;
                            //A a hianyzasok exportja(Abacushoz)
                            if (colLstItem.StartsWith("A") || colLstItem.StartsWith("TM"))
                            {
                                if (colLstItem.StartsWith("TM"))
                                {
                                    column = colLstItem.Replace("M", "");
                                }
                                isAbsence = true;
                                // A column with no matching public property makes GetProperty
                                // return null and the call throw, so ColumnList entries must name
                                // OpusElofeldExt properties.
                                lst = opusElofeldExtList.FindAll(node => Convert.ToDouble(node.GetType().GetProperty(column.ToUpper()).GetValue(node, null)) > 0);
                            }
                            else
                            {
                                lst = opusElofeldExtList.FindAll(node =>
                                {
                                    if ((Convert.ToDouble(node.GetType().GetProperty(column.ToUpper()).GetValue(node, null))) > 0)
                                    {
                                        return param.Value.EntitlementList.Contains(node.GetType().GetProperty(column.ToUpper() + "_JC").GetValue(node, null).ToString());
                                    }
                                    return false;
                                });
                            }



                            if (lst != null)
                            {
                                foreach (OpusElofeldExt elofeld in lst)
                                {
                                    // Key: first entitlement code, BerAzon, Munkaszam, EgysegKod,
                                    // UtkKod and UzemKod joined by |, so rows differing only in
                                    // day share a key; two rows with 2 and 1.5 hours for the same
                                    // employee and fields give one item of 3.5.
                                    string key = param.Value.EntitlementList[0] + "|" + elofeld.BerAzon + "|" + elofeld.Munkaszam + "|" +
                                        elofeld.EgysegKod + "|" + elofeld.UtkKod + "|" + elofeld.UzemKod;
                                    string entitlement = param.Value.EntitlementList[0];
                                    // For non-absence columns the row's own _JC code becomes the
                                    // entitlement and must equal the first EntitlementList entry;
                                    // a row whose code matched a later entry passes the filter
                                    // above but is dropped here.
                                    if (!isAbsence)
                                    {
                                        entitlement = elofeld.GetType().GetProperty(column.ToUpper() + "_JC").GetValue(elofeld, null).ToString();
                                    }
                                    if (entitlement == param.Value.EntitlementList[0])
                                    {
                                        double value = Convert.ToDouble(elofeld.GetType().GetProperty(column.ToUpper()).GetValue(elofeld, null));
                                        ExportItemAbacus exptItem = new ExportItemAbacus(torzsszam, entitlement, value, begin, end, elofeld.Munkaszam, elofeld.EgysegKod, elofeld.UtkKod, elofeld.UzemKod, modDateTime, userId, elofeld.BerAzon, elofeld.AzonK);

                                        if (absenceExportItemList.ContainsKey(param.Value.FileName))
                                        {
                                            if (absenceExportItemList[param.Value.FileName].ContainsKey(key))
                                            {
                                                // An existing key only gains the value; its other
                                                // fields, such as torzsszam and modDateTime, stay
                                                // those of the first row.
                                                absenceExportItemList[param.Value.FileName][key].Value += value;
                                            }
                                            else
                                            {
                                                absenceExportItemList[param.Value.FileName].Add(key, exptItem);
                                            }
                                        }
                                        else
                                        {
                                            IDictionary<string, ExportItemAbacus> dict = new Dictionary<string, ExportItemAbacus>();
                                            dict.Add(key, exptItem);
                                            absenceExportItemList.Add(param.Value.FileName, dict);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each code in the file's EntitlementList that allowancsTypeList knows, takes its
        /// EntitlementType as a column name, and for every OpusElofeldExt whose &lt;TYPE&gt;_JC
        /// equals the code adds the &lt;TYPE&gt; hours, rounded when a rounding is given, to an
        /// item keyed Taj_code_date1. Codes missing from allowancsTypeList are skipped.
        /// </summary>
        private void HandleAllowance(ExportParameter allowanceParam, ref IDictionary<string, ExportItem> allowanceList, HwAttendance att, IDictionary<string, AbsenceParameters> allowancsTypeList, string date1, string date2, string userId, IList<OpusElofeldExt> opusElofeldExtList, ISession session, EntitlementHourRounding rounding)
        {
            string keyString = att.OpusJogviszonyber.OpusTorzs.Taj.ToString();
            if (allowanceParam.EntitlementList != null && opusElofeldExtList != null)
            {
                foreach (string param in allowanceParam.EntitlementList)
                {
                    string keyString2 = keyString + "_" + param + "_" + date1;
                    if (allowancsTypeList.ContainsKey(param))
                    {
                        String type = allowancsTypeList[param].EntitlementType;
                        foreach (OpusElofeldExt elofeld in opusElofeldExtList)
                        {
                            // Reflection requires <TYPE>_JC to exist with a non-null value and
                            // <TYPE> to hold a double, since the value is unboxed with a direct
                            // cast.
                            String paramTypeCode = elofeld.GetType().GetProperty(type.ToUpper() + "_JC").GetValue(elofeld, null).ToString();
                            if (paramTypeCode == param)
                            {
                                double value = (double)elofeld.GetType().GetProperty(type.ToUpper()).GetValue(elofeld, null);

                                double valueR = value;
                                if (rounding != null)
                                {
                                    // Rounding applies to each row's hours before they are added,
                                    // not to the summed total.
                                    valueR = rounding.GetHoursByTemplateAndEntitlement(param, value);
                                }
                                //ha éjszakai az elszámolás, akkor az elsõ napra ír
                                string itemDate1 = date1;
                                string itemDate2 = date2;
                                // T1 codes are dated by the row's own day instead of the export
                                // bounds, and a Saturday T1 row is moved to the following day in
                                // key and dates; T1 hours on a Saturday and on the next Sunday
                                // therefore share one Taj_T1_<Sunday> item.
                                if (paramTypeCode == "T1")
                                {
                                    itemDate1 = elofeld.Nap;
                                    itemDate2 = elofeld.Nap;
                                    keyString2 = keyString + "_" + param + "_" + itemDate1;
                                    //amikor szombati T1 elszámolás van akkor a vasárnapi pótlékként írjuk ki
                                    DateTime elofNap = Helper.StringToDate(elofeld.Nap);
                                    if (elofNap.DayOfWeek == DayOfWeek.Saturday)
                                    {
                                        String newDay = Helper.DateToString(elofNap.AddDays(1));
                                        keyString2 = keyString + "_" + param + "_" + newDay;
                                        itemDate1 = newDay;
                                        itemDate2 = newDay;
                                    }
                                }

                                if (allowanceList.ContainsKey(keyString2))
                                {
                                    allowanceList[keyString2].Value += valueR;
                                }
                                else
                                {
                                    allowanceList.Add(keyString2, new ExportItem(keyString, "1", param, itemDate1, itemDate2, valueR));
                                }
                            }


                            // Every row of the attendance with Atveve "N" is set to "I" and saved
                            // through the passed session, matched or not, as soon as one known
                            // code is processed.
                            if (elofeld.Atveve == "N")
                            {
                                elofeld.Atveve = "I";
                                session.SaveOrUpdate(elofeld);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same algorithm as HandleAllowance, with codes from the overtime file's EntitlementList
        /// resolved through overtimeTypeList; results go to overtimeList, including the T1 and
        /// Saturday dating, and rows with Atveve "N" are again marked "I" whether or not they
        /// matched.
        /// </summary>
        private void HandleOvertime(ExportParameter overtimeParam, ref IDictionary<string, ExportItem> overtimeList, HwAttendance att, IDictionary<string, AbsenceParameters> overtimeTypeList, string date1, string date2, string userId, IList<OpusElofeldExt> opusElofeldExtList, ISession session, EntitlementHourRounding rounding)
        {
            string keyString = att.OpusJogviszonyber.OpusTorzs.Taj.ToString();
            if (overtimeParam.EntitlementList != null && opusElofeldExtList != null)
            {
                foreach (string param in overtimeParam.EntitlementList)
                {
                    string keyString2 = keyString + "_" + param + "_" + date1;
                    if (overtimeTypeList.ContainsKey(param))
                    {
                        String type = overtimeTypeList[param].EntitlementType;
                        foreach (OpusElofeldExt elofeld in opusElofeldExtList)
                        {
                            String paramTypeCode = elofeld.GetType().GetProperty(type.ToUpper() + "_JC").GetValue(elofeld, null).ToString();
                            if (paramTypeCode == param)
                            {
                                double value = (double)elofeld.GetType().GetProperty(type.ToUpper()).GetValue(elofeld, null);

                                double valueR = value;
                                if (rounding != null)
                                {
                                    valueR = rounding.GetHoursByTemplateAndEntitlement(param, value);
                                }
                                //ha éjszakai az elszámolás, akkor az elsõ napra ír
                                string itemDate1 = date1;
                                string itemDate2 = date2;
                                if (paramTypeCode == "T1")
                                {
                                    itemDate1 = elofeld.Nap;
                                    itemDate2 = elofeld.Nap;
                                    keyString2 = keyString + "_" + param + "_" + itemDate1;
                                    //amikor szombati T1 elszámolás van akkor a vasárnapi pótlékként írjuk ki
                                    DateTime elofNap = Helper.StringToDate(elofeld.Nap);
                                    if (elofNap.DayOfWeek == DayOfWeek.Saturday)
                                    {
                                        String newDay = Helper.DateToString(elofNap.AddDays(1));
                                        keyString2 = keyString + "_" + param + "_" + newDay;
                                        itemDate1 = newDay;
                                        itemDate2 = newDay;
                                    }
                                }

                                if (overtimeList.ContainsKey(keyString2))
                                {
                                    overtimeList[keyString2].Value += valueR;
                                }
                                else
                                {
                                    overtimeList.Add(keyString2, new ExportItem(keyString, "1", param, itemDate1, itemDate2, valueR));
                                }
                            }


                            if (elofeld.Atveve == "N")
                            {
                                elofeld.Atveve = "I";
                                session.SaveOrUpdate(elofeld);
                            }
                        }
                    }
                }
            }
        }

        
        private double GetReducedWorkingHours(IList<OpusElofeldExt> opusElofeldExtList, EntitlementHourRounding rounding, IDictionary<int, IDictionary<string, OpusFolyJar>> folyjarDictByBerAzon, string entitlement)
        {
            double result = 0;
            double workingHours = 0;
            foreach (OpusElofeldExt item in opusElofeldExtList)
            {
                workingHours += item.A1 + item.A2 + item.A3;
            }

            if (folyjarDictByBerAzon.ContainsKey(opusElofeldExtList[0].BerAzon)
                && folyjarDictByBerAzon[opusElofeldExtList[0].BerAzon].ContainsKey(opusElofeldExtList[0].Nap))
            {
                double dayHours = folyjarDictByBerAzon[opusElofeldExtList[0].BerAzon][opusElofeldExtList[0].Nap].Ertek;
                if (workingHours > 0 && workingHours < dayHours)
                {
                    double value = dayHours - workingHours;
                    if (rounding != null)
                    {
                        value = rounding.GetHoursByTemplateAndEntitlement(entitlement, value);
                    }
                    result += value;
                }
            }
            else
            {
                result = 0;
            }

            return result;
        }

        private void HandleAllowanceOvertime(ExportParameter allowanceParam, ref IDictionary<string, ExportItem> allowanceList, HwAttendance att, IDictionary<string, AbsenceParameters> allowancsTypeList, string date1, string date2, string userId, IList<OpusElofeldExt> opusElofeldExtList, ISession session, EntitlementHourRounding rounding, IDictionary<int, IDictionary<string, OpusFolyJar>> folyjarDictByBerAzon, CPExportFrameOverOvertimeHours cPExportFrameOverOvertimeHours, CPExportFramePIHours cPExportFramePIHours)
        {
            string overtimeEntitlement = cPExportFrameOverOvertimeHours.OvertimeEntitlement;
            string allowanceEntitlement = cPExportFrameOverOvertimeHours.AllowanceEntitlement;
            string overtimeEntitlement1 = cPExportFramePIHours.OvertimeEntitlement;
            string allowanceEntitlement1 = cPExportFramePIHours.AllowanceEntitlement;

            IList<string> paramaterList = new List<string> { "T1", "T2", "T3" }; //csak ebben a sorrendben
            string keyString = att.OpusJogviszonyber.OpusTorzs.Taj.ToString();

            bool needExportCreditedHours = false;

            if (att.WorkingHours == 0 && att.OvertimeHours > 0
                && (att.DayType == "FI" || att.DayType == "SF" || att.DayType == "PF"))
            {
                needExportCreditedHours = true;
            }

            if (allowanceParam.EntitlementList != null && opusElofeldExtList != null)
            {
                foreach (string param in allowanceParam.EntitlementList)
                {

                    string keyString2 = keyString + "_" + param;
                    if (allowancsTypeList.ContainsKey(param))
                    {
                        double value = 0;
                        foreach (string paramItem in paramaterList)
                        {
                            foreach (OpusElofeldExt elofeld in opusElofeldExtList)
                            {
                                String paramTypeCode = elofeld.GetType().GetProperty(paramItem.ToUpper() + "_JC").GetValue(elofeld, null).ToString();
                                if (paramTypeCode == param)
                                {
                                    value += (double)elofeld.GetType().GetProperty(paramItem.ToUpper()).GetValue(elofeld, null);
                                }
                                if (elofeld.Atveve == "N")
                                {
                                    elofeld.Atveve = "I";
                                    session.SaveOrUpdate(elofeld);
                                }
                            }
                        }
                        double valueR = value;
                        if (rounding != null)
                        {
                            valueR = rounding.GetHoursByTemplateAndEntitlement(param, value);
                        }

                        if (valueR != 0)
                        {
                            if (allowanceList.ContainsKey(keyString2))
                            {
                                allowanceList[keyString2].Value += valueR;
                            }
                            else
                            {
                                allowanceList.Add(keyString2, new ExportItem(keyString, "1", param, date1, date2, valueR));
                            }

                            string paramExtra = "";
                            if (param == allowanceEntitlement1)
                            {
                                keyString2 = keyString + "_" + overtimeEntitlement1;
                                paramExtra = overtimeEntitlement1;

                            }
                            if (param == overtimeEntitlement)
                            {
                                keyString2 = keyString + "_" + allowanceEntitlement;
                                paramExtra = allowanceEntitlement;

                            }

                            //non-working day been worked day, credited by the HR with hour
                            if (paramExtra == overtimeEntitlement1 || paramExtra == allowanceEntitlement)
                            {

                                if (allowanceList.ContainsKey(keyString2))
                                {
                                    allowanceList[keyString2].Value += valueR;
                                }
                                else
                                {

                                    allowanceList.Add(keyString2, new ExportItem(keyString, "1", paramExtra, date1, date2, valueR));
                                }
                            }
                            if (needExportCreditedHours && param == allowanceEntitlement1)
                            {
                                keyString2 = keyString + "_" + param;
                                if (allowanceList.ContainsKey(keyString2))
                                {
                                    allowanceList[keyString2].Value += valueR;
                                }
                                else
                                {
                                    allowanceList.Add(keyString2, new ExportItem(keyString, "1", param, date1, date2, valueR));
                                }
                            }
                        }
                       
                    }
                }
            }
        }

        /// <summary>
        /// For each row with both MuszakKezd and MuszakVege set, counts the part of the shift
        /// outside 06:00–18:00 on the start's date and adds it, rounded with the first entitlement
        /// code when a rounding is given, to one item per Taj dated date1..date2.
        /// </summary>
        private void HandleShiftWork(ExportParameter shiftWorkParam, ref IDictionary<string, ExportItem> shiftWorkList, IList<OpusElofeldExt> opusElofeldExtList, HwAttendance att, string date1, string date2, EntitlementHourRounding rounding)
        {
            double result = 0;
            foreach (OpusElofeldExt item in opusElofeldExtList)
            {
                string keyString = att.OpusJogviszonyber.OpusTorzs.Taj.ToString();
                if (shiftWorkParam.EntitlementList != null && shiftWorkParam.EntitlementList.Count > 0 && item.MuszakKezd.Trim() != "" && item.MuszakVege.Trim() != "")
                {
                    double value = 0;
                    DateTime dateTimeBegin = Helper.StringToTime(item.MuszakKezd);
                    DateTime dateTimeEnd = Helper.StringToTime(item.MuszakVege);
                    DateTime dateTimeOollusbegin = new DateTime(dateTimeBegin.Year, dateTimeBegin.Month, dateTimeBegin.Day, 6, 0, 0);
                    DateTime dateTimeOllusend = new DateTime(dateTimeBegin.Year, dateTimeBegin.Month, dateTimeBegin.Day, 18, 0, 0);
                    // An end not after the start moves to the next day; a 22:00–06:00 shift ends
                    // at the next day's 06:00.
                    if (dateTimeBegin >= dateTimeEnd)
                    {
                        dateTimeEnd = dateTimeEnd.AddDays(1);
                    }
                    // Worked examples: 05:00–14:00 counts 05:00–06:00; 14:00–22:00 counts
                    // 18:00–22:00; 22:00–06:00 counts 22:00 to the next 06:00, since the later of
                    // start and 18:00 is used; 04:00–20:00 counts both 04:00–06:00 and
                    // 18:00–20:00.
                    if (dateTimeBegin < dateTimeOollusbegin)
                    {
                        value += Helper.GetDiffHours(dateTimeBegin, dateTimeOollusbegin);
                    }
                    if (dateTimeEnd > dateTimeOllusend)
                    {
                        value += Helper.GetDiffHours(dateTimeBegin > dateTimeOllusend ? dateTimeBegin : dateTimeOllusend, dateTimeEnd);
                    }
                    if (value > 0 && value > result)
                    {
                        double valueR = value;
                        if (rounding != null)
                        {
                            //statikus kódok
                            valueR = rounding.GetHoursByTemplateAndEntitlement(shiftWorkParam.EntitlementList[0], value);
                        }

                        if (shiftWorkList.ContainsKey(keyString))
                        {
                            shiftWorkList[keyString].Value += valueR;
                        }
                        else
                        {
                            shiftWorkList.Add(keyString, new ExportItem(keyString, "1", shiftWorkParam.EntitlementList[0], date1, date2, valueR));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one item per Taj and Sunday for rows whose Nap falls on a Sunday: A1+A2+A3 plus
        /// Munkaszunet divided by 60, rounded to two decimals. By precedence only Munkaszunet is
        /// divided, so A1 8 with Munkaszunet 30 gives 8.5; zero totals add nothing.
        /// </summary>
        private void HandleSundayWork(ExportParameter sundayWorkParam, ref IDictionary<string, ExportItem> sundayWorkList, IList<OpusElofeldExt> opusElofeldExtList, HwAttendance att, string date1, string date2)
        {
            foreach (OpusElofeldExt item in opusElofeldExtList)
            {
                string keyString = att.OpusJogviszonyber.OpusTorzs.Taj.ToString();
                DateTime workDay = Helper.StringToDate(item.Nap);
                if (sundayWorkParam.EntitlementList != null && sundayWorkParam.EntitlementList.Count > 0 && (int)workDay.DayOfWeek == 0)
                {
                    string keyStringDay = keyString + "_" + sundayWorkParam.EntitlementList[0] + "_" + item.Nap;
                    double value = Math.Round(item.A1 + item.A2 + item.A3 + item.Munkaszunet / 60.0, 2);
                    if (value > 0)
                    {
                        if (sundayWorkList.ContainsKey(keyStringDay))
                        {
                            sundayWorkList[keyStringDay].Value += value;
                        }
                        else
                        {
                            sundayWorkList.Add(keyStringDay, new ExportItem(keyString, "1", sundayWorkParam.EntitlementList[0], item.Nap, item.Nap, value));
                        }
                    }
                }
            }
        }
       
        /// <summary>
        /// Abacus counterpart that also counts T1, T2 and T3 and keys by Torzssz alone, so all
        /// Sundays of the period sum into one item dated date1..date2; Sundays of 8 and 4.5 hours
        /// give 12.5. The item keeps the Munkaszam, EgysegKod, UtkKod and UzemKod of the first
        /// contributing row.
        /// </summary>
        private void HandleSundayWorkAbacus(ExportParameter sundayWorkParam, ref IDictionary<string, ExportItemAbacus> sundayWorkList, IList<OpusElofeldExt> opusElofeldExtList, HwAttendance att, string date1, string date2, string modDateTime, int userId)
        {
            foreach (OpusElofeldExt item in opusElofeldExtList)
            {
                string keyString = att.OpusJogviszonyber.OpusTorzs.Torzssz.ToString();
                DateTime workDay = Helper.StringToDate(item.Nap);
                if (sundayWorkParam.EntitlementList != null && sundayWorkParam.EntitlementList.Count > 0 && (int)workDay.DayOfWeek == 0)
                {
                    double value = Math.Round(item.A1 + item.A2 + item.A3 + item.T1 + item.T2 + item.T3 + item.Munkaszunet / 60.0, 2);
                    if (value > 0)
                    {
                        if (sundayWorkList.ContainsKey(keyString))
                        {
                            sundayWorkList[keyString].Value += value;
                        }
                        else
                        {
                            sundayWorkList.Add(keyString, new ExportItemAbacus(keyString, sundayWorkParam.EntitlementList[0], value, date1, date2, item.Munkaszam, item.EgysegKod, item.UtkKod, item.UzemKod, modDateTime, userId, item.BerAzon, item.AzonK));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates every GetAbsenceFileRow result into one string and writes it once,
        /// appending to any existing file in Encoding.Default; no separator is added here, so line
        /// breaks must come from the row text.
        /// </summary>
        private void CreateAbsenceExportFile(string exportFile, IList<ExportItem> absenceExportItemList)
        {
            try
            {
                StreamWriter sw = new StreamWriter(exportFile, true, Encoding.Default);
                string row = string.Empty;

                foreach (ExportItem ei in absenceExportItemList)
                {
                    row += ei.GetAbsenceFileRow();
                }

                sw.Write(row);
                sw.Close();
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Saves all absence items of all files as AbWebivImport rows with Amount1 0 in a single
        /// transaction; a failure rolls everything back and rethrows, and ExportAbacus turns that
        /// into its failure text.
        /// </summary>
        private void SaveAbsenceAbacusExportToDb(ISession session, IDictionary<string, IList<ExportItemAbacus>> absenceList)
        {
            ITransaction tr = session.BeginTransaction();
            foreach (KeyValuePair<string, IList<ExportItemAbacus>> item in absenceList)
            {
                try
                {
                    foreach (ExportItemAbacus exportItem in item.Value)
                    {
                        AbWebivImport import = CreateAbacusImport(exportItem, true);
                        session.SaveOrUpdate(import);
                    }
                }
                catch (Exception)
                {
                    tr.Rollback();
                    throw;
                }

            }
            tr.Commit();
        }

        /// <summary>
        /// Same single-transaction save for the column-based items, with each item's summed value
        /// as Amount1; the file-name level only groups them.
        /// </summary>
        private void SaveAbacusExportToDb(ISession session, IDictionary<string, IDictionary<string, ExportItemAbacus>> absenceExportItemList)
        {
            ITransaction tr = session.BeginTransaction();
            foreach (KeyValuePair<string, IDictionary<string, ExportItemAbacus>> item in absenceExportItemList)
            {
                try
                {
                    foreach (KeyValuePair<string, ExportItemAbacus> data in item.Value)
                    {
                        AbWebivImport import = CreateAbacusImport(data.Value, false);
                        session.SaveOrUpdate(import);
                    }
                }
                catch (Exception)
                {
                    tr.Rollback();
                    throw;
                }

            }
            tr.Commit();
        }

        /// <summary>
        /// Saves one AbWebivImportWSchedule per attendance with OpusElofeldExt rows in the filtered
        /// map and an OpusTorzs, skipping days where CreateAbWebivImportWSchedule returns null; all
        /// rows go in one transaction that is rolled back and rethrown on error.
        /// </summary>
        private void SaveAbacusWorktimeScheduleToDb(ISession session, IList<HwAttendance> attList, IDictionary<int, IList<OpusElofeldExt>> elofeldExtList, int userId, IList<string> abWebivImportWScheduleDateList, List<OpusNaptar> naptarList, IDictionary<int, IDictionary<string, OpusFolyJar>> folyjarDictByBerAzon, IDictionary<string, AbsenceParameters>  absenceHourEntList)
        {
            ITransaction tr = session.BeginTransaction();
            try
            {
                foreach (HwAttendance item in attList)
                {
                    DateTime day = Helper.StringToDate(item.Day);
                    if (elofeldExtList.ContainsKey(item.AttendanceId))
                    {
                        String torzsszam = "";
                        if (item.OpusJogviszonyber != null && item.OpusJogviszonyber.OpusTorzs != null)
                        {
                            torzsszam = item.OpusJogviszonyber.OpusTorzs.Torzssz;
                            AbWebivImportWSchedule schedule = CreateAbWebivImportWSchedule(elofeldExtList[item.AttendanceId], torzsszam, userId, naptarList, folyjarDictByBerAzon, absenceHourEntList);
                            if (schedule != null)
                            {
                                session.SaveOrUpdate(schedule);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                tr.Rollback();
                throw;
            }
            tr.Commit();
        }

        /// <summary>
        /// Saves the Sunday items as AbWebivImport rows with their summed value, in one transaction
        /// rolled back and rethrown on error.
        /// </summary>
        private void SaveSundayAbacusExportToDb(ISession session, IDictionary<string, ExportItemAbacus> absenceExportItemList)
        {
            ITransaction tr = session.BeginTransaction();
            try
            {
                foreach (ExportItemAbacus item in absenceExportItemList.Values)
                {
                    AbWebivImport import = CreateAbacusImport(item, false);
                    session.SaveOrUpdate(import);
                }
            }
            catch (Exception)
            {
                tr.Rollback();
                throw;
            }
            tr.Commit();
        }

        /// <summary>
        /// Maps an item to a new AbWebivImport: Amount1 is 0 for absence items and the summed value
        /// otherwise, Entitlement becomes CalcBaseId, and the four division codes are set only when
        /// Unit, CostCenter, Utk or Uzem is not blank, leaving the entity's own values otherwise.
        /// </summary>
        private AbWebivImport CreateAbacusImport(ExportItemAbacus exportItem, bool isAbsence)
        {
            AbWebivImport ab = new AbWebivImport();
            if (isAbsence)
            {
                ab.Amount1 = 0;
            }
            else
            {
                ab.Amount1 = exportItem.Value;
            }

            // int.TryParse writes 0 to ert on failure, so a non-numeric entitlement is stored as
            // 0, not -1.
            int ert = -1;
            int.TryParse(exportItem.Entitlement, out ert);
            ab.CalcBaseId = ert;
            ab.Calculated = "0";
            ab.CompId = 1;
            ab.ImpCode = exportItem.Torzsszam;
            ab.Deleted = "0";
            ab.EmplId = exportItem.BerAzon;
            ab.StartDate = Helper.StringToDate(exportItem.Start);
            ab.EndDate = Helper.StringToDate(exportItem.End);
            ab.PersId = exportItem.AzonK;
            ab.Processed = "0";
            ab.RegDate = exportItem.RegDate;
            ab.UserId = exportItem.UserId;

            if (!string.IsNullOrWhiteSpace(exportItem.Unit))
            {
                ab.DivCode01 = exportItem.Unit;
            }

            if (!string.IsNullOrWhiteSpace(exportItem.CostCenter))
            {
                ab.DivCode02 = exportItem.CostCenter;
            }

            if (!string.IsNullOrWhiteSpace(exportItem.Utk))
            {
                ab.DivCode04 = exportItem.Utk;
            }

            if (!string.IsNullOrWhiteSpace(exportItem.Uzem))
            {
                ab.DivCode05 = exportItem.Uzem;
            }

            return ab;
        }

        /// <summary>
        /// Returns the &lt;TYPE&gt; hours of the first entitlement, in dictionary enumeration
        /// order, whose code equals the row's &lt;TYPE&gt;_JC value, or 0 when none match; entries
        /// with null parameters are skipped. The casts require &lt;TYPE&gt;_JC to be a string
        /// property and &lt;TYPE&gt; a double.
        /// </summary>
        private double GetAbsenceHour(IDictionary<string, AbsenceParameters> entitlementList, OpusElofeldExt elofeld)
        {
            foreach (KeyValuePair<string, AbsenceParameters> entitlement in entitlementList)
            {
                if (entitlement.Value != null)
                {
                    string elofeldHourField = entitlement.Value.EntitlementType;
                    string hourValueField = (string)elofeld.GetType().GetProperty(elofeldHourField.ToUpper() + "_JC").GetValue(elofeld, null);
                    if ( entitlement.Key == hourValueField)
                    {
                        return (double)elofeld.GetType().GetProperty(elofeldHourField.ToUpper()).GetValue(elofeld, null);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds a day's schedule row from the attendance's OpusElofeldExt rows: WorkHours adds
        /// HiOra for rows with an absence reason, A1+A2+A3 for the rest, and GetAbsenceHour for
        /// every row. Day data come from the first row. Returns null, so nothing is saved, when the
        /// calendar day and its OpusFolyJar exist, Jelleg matches the calendar DayType and Ertek
        /// equals WorkHours.
        /// </summary>
        private AbWebivImportWSchedule CreateAbWebivImportWSchedule(IList<OpusElofeldExt> elofeldExtList, string torzsszam, int userId, List<OpusNaptar> naptarList, IDictionary<int, IDictionary<string, OpusFolyJar>> folyjarDictByBerAzon, IDictionary<string, AbsenceParameters> absenceHourEntList )
        {
            AbWebivImportWSchedule ab = new AbWebivImportWSchedule();
            foreach (OpusElofeldExt item in elofeldExtList)
            {
                if (item.HiOka != null && item.HiOka.Trim() != "")
                {
                    ab.WorkHours += item.HiOra;
                }
                else
                {
                    ab.WorkHours += item.A1 + item.A2 + item.A3;
                }
                ab.WorkHours += GetAbsenceHour(absenceHourEntList, item);
            }

            OpusElofeldExt firstElofeld = elofeldExtList[0];
            ab.Calculated = "0";
            ab.CompId = 1;
            ab.ImpCode = torzsszam;
            ab.Deleted = "0";
            ab.EmplId = firstElofeld.BerAzon;
            ab.DayDate = Helper.StringToDate(firstElofeld.Nap);
            OpusNaptar nap = naptarList.FindLast(node => node.Datum == firstElofeld.Nap);
            if (nap != null)
            {
                if (folyjarDictByBerAzon.ContainsKey(firstElofeld.BerAzon) && folyjarDictByBerAzon[firstElofeld.BerAzon].ContainsKey(firstElofeld.Nap))
                {
                    if (firstElofeld.Jelleg == nap.DayType.ToString())
                    {
                        // Example: an MU calendar day with Jelleg MU, Ertek 8 and A1 8 gives null;
                        // with A1 6 a row with WorkHours 6 is returned. The comparison is exact
                        // double equality.
                        if (folyjarDictByBerAzon[firstElofeld.BerAzon][firstElofeld.Nap].Ertek == ab.WorkHours)
                        {
                            return null;
                        }
                    }
                }
            }
            // Jelleg must be a DayTypeEnum name or Enum.Parse throws ArgumentException; the
            // numeric value is then read as DayTypeAbacusEnum and stored by name, so both enums
            // must keep matching numbers.
            DayTypeEnum dayValue = (DayTypeEnum)Enum.Parse(typeof(DayTypeEnum), firstElofeld.Jelleg.ToString());
            ab.DayType = ((DayTypeAbacusEnum)(int)dayValue).ToString();
            ab.PersId = firstElofeld.AzonK;
            ab.Processed = "0";
            ab.UserId = userId;
            ab.ErrorFlag = "0";
            return ab;
        }

        /// <summary>
        /// Same append-and-write-once pattern as CreateAbsenceExportFile, using
        /// GetAbacuaAbsenceFileRow; ExportAbacus calls it once per absence file name.
        /// </summary>
        private void CreateAbsenceAbacusExportFile(string exportFile, IList<ExportItemAbacus> absenceExportItemList)
        {
            try
            {
                StreamWriter sw = new StreamWriter(exportFile, true, Encoding.Default);
                string row = string.Empty;

                foreach (ExportItemAbacus ei in absenceExportItemList)
                {
                    row += ei.GetAbacuaAbsenceFileRow();
                }

                sw.Write(row);
                sw.Close();
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes one file's aggregated column items with GetAbacusFileRow, in the dictionary's
        /// enumeration order, appended in a single write.
        /// </summary>
        private void CreateAbacusExportFile(string exportFile, IDictionary<string, ExportItemAbacus> absenceExportItemList)
        {
            try
            {
                StreamWriter sw = new StreamWriter(exportFile, true, Encoding.Default);
                string row = string.Empty;

                foreach (ExportItemAbacus ei in absenceExportItemList.Values)
                {
                    row += ei.GetAbacusFileRow();
                }

                sw.Write(row);
                sw.Close();
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Shared writer for allowance, deviation, overtime and frame items, and for shift items in
        /// ExportStock; because it appends, several calls with the same file name stack their rows
        /// in call order.
        /// </summary>
        private void CreateAllowanceExportFile(string exportFile, IDictionary<string, ExportItem> allowanceExportItemList)
        {
            try
            {
                StreamWriter sw = new StreamWriter(exportFile, true, Encoding.Default);
                string row = string.Empty;

                foreach (ExportItem ei in allowanceExportItemList.Values)
                {
                    row += ei.GetAllowanceFileRow();
                }

                sw.Write(row);
                sw.Close();
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes shift items with GetShiftWorkFileRow and, unlike the allowance writer, checks
        /// itself for a null or empty dictionary.
        /// </summary>
        private void CreateShiftWorkExportFile(string exportFile, IDictionary<string, ExportItem> shiftWorkExportItemList)
        {
            if (shiftWorkExportItemList != null && shiftWorkExportItemList.Count > 0)
            {
                try
                {
                    StreamWriter sw = new StreamWriter(exportFile, true, Encoding.Default);
                    string row = string.Empty;

                    foreach (ExportItem ei in shiftWorkExportItemList.Values)
                    {
                        row += ei.GetShiftWorkFileRow();
                    }

                    sw.Write(row);
                    sw.Close();
                    if (sw != null)
                    {
                        sw.Dispose();
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes Sunday items with GetSundayFileRow, appending them in one write after the same
        /// null-or-empty check.
        /// </summary>
        private void CreateSundayWorkExportFile(string exportFile, IDictionary<string, ExportItem> sundayWorkExportItemList)
        {
            if (sundayWorkExportItemList != null && sundayWorkExportItemList.Count > 0)
            {
                try
                {
                    StreamWriter sw = new StreamWriter(exportFile, true, Encoding.Default);
                    string row = string.Empty;

                    foreach (ExportItem ei in sundayWorkExportItemList.Values)
                    {
                        row += ei.GetSundayFileRow();
                    }

                    sw.Write(row);
                    sw.Close();
                    if (sw != null)
                    {
                        sw.Dispose();
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Abacus Sunday items reuse GetAbacusFileRow, the same row format as the column-based
        /// Abacus files.
        /// </summary>
        private void CreateSundayWorkExportFileAbacus(string exportFile, IDictionary<string, ExportItemAbacus> sundayWorkExportItemList)
        {
            if (sundayWorkExportItemList != null && sundayWorkExportItemList.Count > 0)
            {
                try
                {
                    StreamWriter sw = new StreamWriter(exportFile, true, Encoding.Default);
                    string row = string.Empty;

                    foreach (ExportItemAbacus ei in sundayWorkExportItemList.Values)
                    {
                        row += ei.GetAbacusFileRow();
                    }

                    sw.Write(row);
                    sw.Close();
                    if (sw != null)
                    {
                        sw.Dispose();
                    }
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Left empty; every export takes what it needs from its parameters and the sessions at
        /// call time.
        /// </summary>
        public override void Initialize()
        {
        }
    }
}
