/*
 * Builds per-user working-time summaries for a date range and derives time-bank rows, weekly
 * accounting-period balances and payout rows from them. The statutory hours come from the
 * calendar, the planned hours from schedule values, and the worked and absence hours from
 * attendance. GetWorktimeInfoByUserListExt fixes each user's effective range and sets the mode
 * flags (frame, accounting period, time bank), then GetWorktimeInfoByUser resets the totals and
 * runs either GetInfoAccountingPeriod or GetInfoByLaw, GetInfoAssignment and GetInfoAttendance
 * before copying the totals into a WorktimeInfoProperties. All totals and flags live in
 * [ThreadStatic] fields, so the calls for one user must finish, in that order and on one thread,
 * before the next user starts. SaveTimeBankRows and SaveAccountCompRows store the derived rows.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.BLL.Entities.Zalrefen.RuleControl;
using VTPortal.BLL.Entities.Zalrefen.TimeBank;
using VTPortal.BLL.Entities.Zalrefen.WorktimeInfo;
using VTPortal.DAL.DAO;
using VTPortal;
using VTPortal.Enums;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Every working member is static and communicates through the thread-static fields below, so
    /// an instance of this manager holds no state of its own.
    /// </summary>
    public class WpWorktimeInfoManager : ManagerBase
    {
        /// <summary>
        /// [ThreadStatic] gives each thread its own copy of these fields, starting at the type's
        /// default value (0, false, null). The public entry points reset the counters they use
        /// before each user, but the mode flags are reset only by the list-level methods.
        /// </summary>
        [ThreadStatic] private static int restday_bylaw;
        [ThreadStatic] private static int restday_assignment;
        [ThreadStatic] private static int restday_attendance;
        [ThreadStatic] private static int restday_attendance_full;
        [ThreadStatic] private static int restday_bylaw_full;
        [ThreadStatic] private static int restday_accounting_week;
        /// <summary>
        /// Week length of the accounting period, written by the two accounting-period lookups and
        /// zeroed by the info methods. The value that reaches GetInfoAccountingPeriod travels as
        /// the period_term_weeks parameter, not through this field.
        /// </summary>
        [ThreadStatic] private static int m_period_term_weeks;
        /// <summary>
        /// cum_restday and cum_working_hours take attendance for days up to cum_act_day and
        /// schedule values for days after it, so together they mix what was done with what is still
        /// planned.
        /// </summary>
        [ThreadStatic] private static int cum_restday;
        [ThreadStatic] private static double workinghours_bylaw;
        [ThreadStatic] private static double workinghours_assignment;
        [ThreadStatic] private static double workinghours_attendance;
        /// <summary>
        /// Filled by GetInfoAssignment for days after cum_act_day and by GetInfoAttendance for days
        /// on or before it; copied to AssignmentCumulateHours.
        /// </summary>
        [ThreadStatic] private static double cum_working_hours;
        /// <summary>
        /// Sum of all weekly balances after netting in GetInfoAccountingPeriod; compared with the
        /// compensation limit to decide whether payout rows are built.
        /// </summary>
        [ThreadStatic] private static double working_hours_accounting_balance;
        /// <summary>
        /// This field and the next end up holding the WeeklyDifference and WeeklyBalance of the
        /// last week walked in GetInfoAccountingPeriod, not a total.
        /// </summary>
        [ThreadStatic] private static double working_hours_accounting_weekly_diff;
        [ThreadStatic] private static double working_hours_accounting_weekly_balance;
        /// <summary>
        /// Set by GetFrameByBerAzon (or GetFrameByPlanId) when a frame period overlaps the query.
        /// When it is true, the accounting-period and time-bank lookups are skipped and
        /// non-compensation absences count as attendance.
        /// </summary>
        [ThreadStatic] private static bool is_worktime_frame;
        /// <summary>
        /// Set by the accounting-period lookups; when true, GetWorktimeInfoByUser takes the weekly
        /// GetInfoAccountingPeriod path instead of the three separate by-law, assignment and
        /// attendance passes.
        /// </summary>
        [ThreadStatic] private static bool is_account_period;
        /// <summary>
        /// Set only by GetTimeBankByPlanId from the time-bank template table. It makes
        /// GetWorktimeInfoByUser load the previous month's carried hours, and it routes
        /// non-compensation absences into absence_hours.
        /// </summary>
        [ThreadStatic] private static bool is_timebank;
        /// <summary>
        /// When true, break minutes from schedule values and attendance rows are converted to hours
        /// and added to every counted day.
        /// </summary>
        [ThreadStatic] private static bool is_include_break;
        /// <summary>
        /// When false, daily hours for absences come from the first OpusFolyJar row covering the
        /// day, falling back to contractual hours. When true, the contractual hours of the rule
        /// group valid that day are used, recomputed per day only when more than one rule group
        /// exists.
        /// </summary>
        [ThreadStatic] private static bool is_absence_from_assignement;
        [ThreadStatic] private static double contr_weekly_working_hours;
        [ThreadStatic] private static double compensate_hours;
        [ThreadStatic] private static double absence_hours;
        [ThreadStatic] private static double carried_hours;
        /// <summary>
        /// First day of the range passed to GetWorktimeInfoByUserListExt, taken before any
        /// widening; GetInfoAccountingPeriod measures each week start against it to mark finished
        /// weeks.
        /// </summary>
        [ThreadStatic] private static DateTime start_account_period;
        /// <summary>
        /// Split day for the cum_ totals: yesterday relative to DateTime.Now, clamped into the
        /// user's range. It keeps the current time of day unless the clamp replaces it with an
        /// endpoint.
        /// </summary>
        [ThreadStatic] private static DateTime cum_act_day;
        /// <summary>
        /// Statutory hours per MU day, keyed by the calendar's Datum string. It is rebuilt by
        /// GetInfoByLaw or GetInfoAccountingPeriod and handed to the result; only the first value
        /// for a date is stored.
        /// </summary>
        [ThreadStatic] private static IDictionary<string, double> m_workingHousrsLisByLawtByDay;

        /// <summary>
        /// Empty override of the ManagerBase hook, since everything this class keeps is
        /// thread-static.
        /// </summary>
        public override void Initialize()
        {
            // intentionally left blank
        }

        /// <summary>
        /// Idősáv információk lekérdezése a megadott ütemterv azonosítókhoz tartozó felhasználókhoz.
        /// </summary>
        /// <param name="session">Session psz</param>
        /// <param name="userList">A felhasználók listája, akiknek az idősáv-nyilvántartó soraira van szükségünk. 
        /// Ez a lista csak BL Entities objektumokat tartalmaz.</param>
        /// <param name="period">A listázandó időintervallum ÉÉÉÉHH formátumban</param>
        /// <param name="templatePlanIdList">Felhasználó azonosító - ütemterv azonosító kulcs, érték párosok listája. 
        /// Itt maximum egy nyilvántartó sora lesz mindegyik felhasználónak.</param>
        /// <returns></returns>
        public static IList<TimeBankRow> GetTimeBankByUserList(ISession session, VTPCultureInfo culture, IList userList, string period, IDictionary<int, int> templatePlanIdList, IList<string> csusztatasJogcimList)
        {
            // Gets one row per user who has an entry in templatePlanIdList and a time-bank
            // template for that plan; other users are skipped without a row or error.
            IList<TimeBankRow> rtnValue = new List<TimeBankRow>();
            DateTime pBeginDate, pEndDate, pUsrStartDate, pUsrEndDate;
            double fTransfer_max, fTransfer_min, fYearly_max;
            DateTime dFrameBegin, dFrameEnd;
            string pFrameBegin, pFrameEnd;
            WorktimeInfoProperties worktimeInfoProp;
            double hourSum, transferableHours, compensate;

            foreach (VTPortal.BLL.Entities.User u in userList)
            {
                // Flags are reset per user because GetWorktimeInfoByUser reads them. This method
                // never calls the frame or accounting-period lookups, so only is_timebank can
                // become true here.
                is_timebank = false;
                is_account_period = false;
                is_worktime_frame = false;
                is_include_break = false;
                is_absence_from_assignement = false;

                if (templatePlanIdList.ContainsKey(u.BerAzon))
                {
                    // period is a year-month string; appending "01" gives the first day of the
                    // month, and adding a month then subtracting a day gives its last day.
                    pBeginDate = Helper.StringToDate(period + "01");
                    pEndDate = pBeginDate.AddMonths(1).AddDays(-1);
                    pUsrStartDate = DateTime.Now;
                    pUsrEndDate = DateTime.Now;
                    fTransfer_max = 0.0;
                    fTransfer_min = 0.0;
                    fYearly_max = 0.0;
                    dFrameBegin = default(DateTime);
                    dFrameEnd = default(DateTime);

                    // Only is_timebank and the three limits come back from this call; the frame
                    // dates passed by ref are not changed by GetTimeBankByPlanId.
                    GetTimeBankByPlanId(session, culture, templatePlanIdList[u.BerAzon], ref dFrameBegin, ref dFrameEnd, ref fTransfer_max, ref fTransfer_min, ref fYearly_max);
                    if (is_timebank)
                    {
                        // Entry date with its dots stripped before parsing; a user who joined
                        // mid-month is counted from the entry day.
                        pUsrStartDate = Helper.StringToDate(u.DisplayBelepesDatuma.Replace(".", ""));
                        if (pUsrStartDate > pBeginDate)
                        {
                            pBeginDate = pUsrStartDate;
                        }

                        // For the current month, only days up to yesterday are counted, so today's
                        // incomplete attendance is left out.
                        if (pBeginDate.Month == DateTime.Today.Month && pBeginDate.Year == DateTime.Today.Year)
                        {
                            pEndDate = DateTime.Today.AddDays(-1);
                        }

                        // A non-blank Kilepes caps the end at the exit date when that date is
                        // earlier.
                        if (u.Kilepes.Trim() != "")
                        {
                            pUsrEndDate = Helper.StringToDate(u.Kilepes.Replace(".", ""));
                            if (pUsrEndDate < pEndDate)
                            {
                                pEndDate = pUsrEndDate;
                            }
                        }

                        // The adjusted begin and end are turned back into strings because
                        // GetWorktimeInfoByUser takes its range as date strings.
                        pFrameBegin = Helper.DateToString(pBeginDate);
                        pFrameEnd = Helper.DateToString(pEndDate);

                        // Fills the thread-static totals read on the next lines. The entitlement
                        // codes and limit are blank or zero because this path never sets
                        // is_account_period.
                        worktimeInfoProp = GetWorktimeInfoByUser(session, culture, u, pFrameBegin, pFrameEnd, templatePlanIdList[u.BerAzon], 0, csusztatasJogcimList, "", "", "", false, 0, false, null);

                        // Monthly balance: worked hours plus absences plus hours carried from the
                        // previous month's row, minus statutory hours. Example: 150 + 10 + 5 − 160
                        // = 5.
                        hourSum = workinghours_attendance + absence_hours + carried_hours - workinghours_bylaw;
                        compensate = 0;

                        // Clamps the balance into the range −fTransfer_min … fTransfer_max. With
                        // max 8 and min 4, a balance of 12 becomes 8, −6 becomes −4, and 5 stays
                        // 5.
                        if (hourSum > fTransfer_max)
                        {
                            compensate = fTransfer_max;
                        }
                        else if (hourSum < -fTransfer_min)
                        {
                            compensate = -fTransfer_min;
                        }
                        else
                        {
                            compensate = hourSum;
                        }

                        // A positive yearly maximum limits how many hours can be transferred
                        // across the months of the year so far; 0 turns the check off.
                        if (fYearly_max > 0)
                        {
                            // Rows from the first month of the year up to period, without the row
                            // of period itself, so re-running a month does not count its own
                            // earlier save.
                            IList<TimeBankRow> timeBankRowList = GetTimeBankYearlyList(session, culture, period, u);
                            
                            double sumValue = 0;

                            foreach (TimeBankRow row in timeBankRowList)
                            {
                                // Only the positive part of each earlier month's
                                // transferable-minus-carried hours counts toward the yearly total.
                                double d = row.Transferable_digit - row.Carried_hours_digit > 0 ? row.Transferable_digit - row.Carried_hours_digit : 0;
                                sumValue += d;
                            }

                            // Hours newly transferred this month, excluding the part that was only
                            // carried in, never below zero.
                            transferableHours = compensate - carried_hours > 0 ? compensate - carried_hours : 0;
                            
                            // Crossing the cap trims compensation to what is left under it plus
                            // the carried hours. Example: cap 20, earlier 18, compensate 5,
                            // carried 1 gives transferable 4; 18 + 4 > 20, so compensate = 20 − 18
                            // + 1 = 3.
                            if ((sumValue + transferableHours) > fYearly_max && sumValue < fYearly_max)
                            {
                                compensate = fYearly_max - sumValue + carried_hours;
                            }

                            // Once the earlier months alone reach the cap, nothing more is
                            // transferred this month.
                            if (sumValue >= fYearly_max)
                            {
                                compensate = 0;
                            }
                        }

                        if (worktimeInfoProp != null)
                        {
                            // Figures are rounded to two decimals and turned into strings with
                            // double.ToString, so they follow the current culture's number format;
                            // the row starts with status NincsReszletezes.
                            TimeBankRow tbr = new TimeBankRow(culture, u, Math.Round(workinghours_bylaw, 2).ToString(), Math.Round(workinghours_assignment, 2).ToString(),
                                            Math.Round(workinghours_attendance, 2).ToString(), Math.Round(absence_hours, 2).ToString(), Math.Round(compensate_hours,2).ToString(), Math.Round(carried_hours,2).ToString(), Math.Round(hourSum, 2).ToString(),
                                            Math.Round(compensate, 2).ToString(), period, TimeBankStatusEnum.NincsReszletezes);
                            rtnValue.Add(tbr);
                        }
                    }
                }
            }
            return rtnValue;
        }

        /// <summary>
        /// Kiadás bankszámláinak lekérdezése a megadott felhasználókhoz és ütemterv azonosítókhoz.
        /// </summary>
        /// <param name="session">Session psz</param>
        /// <param name="userList"></param>
        /// <param name="dt"></param>
        /// <param name="accountRestDay50Entitlement">Kiadás bankszámlák pihenőnapjai 50%-kal kiadva (azonosító).</param>
        /// <param name="accountRestDay100Entitlement">Kiadás bankszámlák pihenőnapjai 100%-kal kiadva (azonosító).</param>
        /// <param name="accountWorkDay50Entitlement">Kiadás bankszámlák ledolgozott munkaidő 50%-kal kiadva (azonosító).</param>
        /// <returns></returns>
        public static IList<AccountCompRow> GetAccountCompRowByUserList(ISession session, VTPCultureInfo culture, List<VTPortal.BLL.Entities.User> userList, DateTime dt, string accountRestDay50Entitlement, string accountRestDay100Entitlement, string accountWorkDay50Entitlement, IList<string> csusztatasJogcimList, PortalManager pm, bool compClosedPeriod)
        {
            IList<AccountCompRow> rtnValue = new List<AccountCompRow>();

            // The range is the single day dt. The frame and accounting-period lookups inside
            // GetWorktimeInfoByUserListExt widen it to the user's accounting period.
            DateTime dtStart = dt;
            DateTime dtEnd = dt;

            IDictionary<int, IDictionary<DateTime, int>> templatePlanIdList = new Dictionary<int, IDictionary<DateTime, int>>();
            // Fills templatePlanIdList with each user's per-date plan ids for that day; users
            // missing from it are skipped by the callee.
            WpRuleManager.GetFactPlanValueList(session, culture, userList, dtStart, dtEnd, false, ref templatePlanIdList, false, true, true, pm.Parameters.GetHolidayEntitlement());

            foreach (VTPortal.BLL.Entities.User u in userList)
            {
                // Each user is sent alone, so the thread-static totals and mode flags of one user
                // never mix with another's.
                List<VTPortal.BLL.Entities.User> l = new List<VTPortal.BLL.Entities.User>();
                l.Add(u);

                // is_acc_period_limit is true, so balances above each plan's compensation limit
                // get payout rows. The errorList is empty, so no user is excluded, and
                // isAlwaysWeeklyDifferenceZero = true keeps every result.
                IList<WorktimeInfoProperties> userWorktimeInfoList = GetWorktimeInfoByUserListExt(session, culture, l, Helper.DateToString(dtStart), Helper.DateToString(dtEnd), templatePlanIdList, new Dictionary<VTPortal.BLL.Entities.User,string>(), true, csusztatasJogcimList, true, compClosedPeriod);
                // Only the accounting-period path fills AccountingPeriod, so users in frame or
                // time-bank mode add nothing here.
                if(userWorktimeInfoList != null && userWorktimeInfoList.Count > 0 && userWorktimeInfoList[0].AccountingPeriod != null && userWorktimeInfoList[0].AccountingPeriod.Count > 0)
                {
                    foreach(AccountingPeriodInfoProperties ap in userWorktimeInfoList[0].AccountingPeriod)
                    {
                        // A week has a CompRow when an existing compensation row matched its start
                        // or a new payout row was built for it in GetInfoAccountingPeriod.
                        if (ap.CompRow != null)
                            rtnValue.Add(ap.CompRow);
                    }
                }
            }

            return rtnValue;
        }

        /// <summary>
        /// Idősáv információk lekérdezése a megadott ütemterv azonosítókhoz (a bank adatai nélkül) a megadott felhasználókhoz megadott intervallumra.
        /// </summary>
        /// <param name="session">Session psz</param>
        /// <param name="userList">A felhasználók listája, akiknek a jelen sorokra van szükségünk. 
        /// Ez a lista csak BL Entities objektumokat tartalmaz.</param>
        /// <param name="period_start">Az intervallum kezdete ÉÉÉÉHHNN formátumban.</param>
        /// <param name="period_end">Az intervallum vége ÉÉÉÉHHNN formátumban</param>
        /// <param name="templatePlanIdList">Felhasználó azonosító - ütemterv azonosító kulcs, érték párosok listája. 
        /// Itt maximum egy nyilvántartó sora lesz mindegyik felhasználónak.</param>
        /// <returns></returns>
        public static List<WorktimeInfoProperties> GetWorktimeInfoByUserList(ISession session, VTPCultureInfo culture, IList userList, string period_start, string period_end, IDictionary<int, IDictionary<DateTime, int>> templatePlanIdList, IDictionary<VTPortal.BLL.Entities.User, string> errorList, bool isAlwaysWeeklyDifferenceZero, IList<string> csusztatasJogcimList)
        {
            // Same calculation without the compensation limit and without paying out closed
            // periods, so no payout rows are built.
            return GetWorktimeInfoByUserListExt(session, culture, userList, period_start, period_end, templatePlanIdList, errorList, isAlwaysWeeklyDifferenceZero, csusztatasJogcimList, false, false);
        }

        public static List<WorktimeInfoProperties> GetWorktimeInfoByUserListExt(ISession session, VTPCultureInfo culture, IList userList, string period_start, string period_end, IDictionary<int,IDictionary<DateTime,int>> templatePlanIdList, IDictionary<VTPortal.BLL.Entities.User, string> errorList, bool isAlwaysWeeklyDifferenceZero, IList<string> csusztatasJogcimList, bool is_acc_period_limit, bool compClosedPeriod)
        {
            // Totals are zeroed once for the whole call; GetWorktimeInfoByUser zeroes them again
            // for each user.
            restday_bylaw = 0;
            restday_assignment = 0;
            restday_attendance = 0;
            restday_attendance_full = 0;
            restday_bylaw_full = 0;
            restday_accounting_week = 0;
            m_period_term_weeks = 0;

            workinghours_bylaw = 0;
            workinghours_assignment = 0;
            workinghours_attendance = 0;
            compensate_hours = 0;
            absence_hours = 0;
            carried_hours = 0;
            working_hours_accounting_balance = 0;
            working_hours_accounting_weekly_diff = 0;
            working_hours_accounting_weekly_balance = 0;
            cum_restday = 0;
            cum_working_hours = 0;
            contr_weekly_working_hours = 0;

            string period_start_work = period_start;
            string period_end_work = period_end;

            // Taken from the input before any widening; later changes to the per-user start do not
            // move it.
            start_account_period = Helper.StringToDate(period_start);

            // Values passed on as the three entitlement codes when is_acc_period_limit is false;
            // in limit mode they are replaced from the table.
            string csoport2_compensation_jcklj = "1";
            string csoport3_compensation_jcklj = "1";
            string jogcimkod_compensation_jcklj = "1";
            
            if (is_acc_period_limit)
            {
                // Every non-null entry overwrites the three codes, so the last entry returned
                // wins.
                foreach (OpusKodoloJ k in VTPortal.DAL.DAO.PortalWorkTimeManager.GetAccountPeriodCompJogcimek())
                {
                    if (k != null)
                    {
                        csoport2_compensation_jcklj = k.Csoport2;
                        csoport3_compensation_jcklj = k.Csoport3;
                        jogcimkod_compensation_jcklj = k.JogcimKod;
                    }
                }
            }

            List<WorktimeInfoProperties> worktimeInfoPropertiesList = new List<WorktimeInfoProperties>();

            IDictionary<int, double> accountingPeriodCompValueList = new Dictionary<int, double>();

            foreach(VTPortal.BLL.Entities.User usr in userList)
            {
                // The lookups below set these flags only when something overlaps, so each user
                // must start from false or the previous user's mode would leak through.
                is_worktime_frame = false;
                is_account_period = false;
                is_timebank = false;
                is_include_break = false;
                is_absence_from_assignement = false;

                // Users already in errorList, or without a plan entry, produce no result.
                if (errorList.ContainsKey(usr))
                    continue;

                if (!templatePlanIdList.ContainsKey(usr.BerAzon))
                    continue;

                // Uses the first plan id enumerated from the user's per-date map, and 0 if the map
                // is empty.
                int ber_plan_id = 0;
                foreach (int i in templatePlanIdList[usr.BerAzon].Values)
                {
                    ber_plan_id = i;
                    break;
                }

                DateTime period_start_date = Helper.StringToDate(period_start);
                // Limit for the user's plan in limit mode, otherwise 0. Dictionary.Add throws
                // ArgumentException if the same BerAzon appears twice in userList.
                double compValue = is_acc_period_limit ? VTPortal.DAL.DAO.PortalWorkTimeManager.GetAccountPeriodCompLimit(ber_plan_id) : 0;
                accountingPeriodCompValueList.Add(usr.BerAzon, compValue);

                DateTime period_end_date = Helper.StringToDate(period_end);
                DateTime usr_start_date = DateTime.Now;
                DateTime usr_end_date = DateTime.Now;

                // Keeps the range within the start's month by walking the end back one day at a
                // time, comparing only Month. Example: start on the 15th and end on the 10th two
                // months later gives an end on the last day of the start's month.
                if (period_start_date.Month != period_end_date.Month)
                {
                    while (period_start_date.Month != period_end_date.Month)
                    {
                        period_end_date = period_end_date.AddDays(-1);
                    }
                }

                //Ütem frame-je
                int plan_term_id = 0;
                // May pull the start back to the frame start and move the end. It also sets
                // is_worktime_frame, is_include_break and is_absence_from_assignement for the rest
                // of this user's run.
                GetFrameByBerAzon(session, culture, usr.BerAzon, ref period_start_date, ref period_end_date);

                //Ha van keret, akkor nem kell megvizsgálni ütemterv jogcímek alapján a keretet
                if (!is_worktime_frame)
                {
                    //Ütemterv jogcímei alapján a frame-je
                    GetAccountingPeriodBerAzon(session, culture, usr.BerAzon, ref period_start_date, ref period_end_date, ref plan_term_id);
                }

                // Filled only when the time-bank lookup runs and not read again in this method;
                // the limits matter only in GetTimeBankByUserList.
                double timeBankMax = 0;
                double timeBankMin = 0;
                double timeBankYearMax = 0;

                //Ha nincs keret és nincs számlanyitási időszak, akkor az ütemterv alapján vizsgáljuk az időbankot
                if (!is_worktime_frame && !is_account_period)
                {
                    GetTimeBankByPlanId(session, culture, ber_plan_id, ref period_start_date, ref period_end_date, ref timeBankMax, ref timeBankMin, ref timeBankYearMax);
                }

                //Ha se keret, se számlanyitás, se időbank nincs, egy napos lekérdezésnél a teljes hetet vesszük
                if (period_start_date == period_end_date && !is_worktime_frame && !is_account_period && !is_timebank)
                {
                    // Walks back to Monday and forward to Sunday. Example: a single Wednesday
                    // becomes the Monday two days earlier through the Sunday four days later.
                    while (period_start_date.DayOfWeek != DayOfWeek.Monday)
                    {
                        period_start_date = period_start_date.AddDays(-1);
                    }

                    while (period_end_date.DayOfWeek != DayOfWeek.Sunday)
                    {
                        period_end_date = period_end_date.AddDays(1);
                    }
                }

                // A user who joined after the (possibly widened) start is counted from the entry
                // date.
                usr_start_date = Helper.StringToDate(usr.DisplayBelepesDatuma.Replace(".", ""));
                if (usr_start_date > period_start_date)
                {
                    period_start_date = usr_start_date;
                }

                // In time-bank mode the current month ends yesterday, as in GetTimeBankByUserList.
                if (period_start_date.Month == DateTime.Today.Month && period_start_date.Year == DateTime.Today.Year && is_timebank)
                {
                    period_end_date = DateTime.Today.AddDays(-1);
                }

                // A non-blank Kilepes caps the end at the exit date when that date is earlier.
                if (usr.Kilepes.Trim() != "")
                {
                    usr_end_date = Helper.StringToDate(usr.Kilepes.Replace(".", ""));
                    if (usr_end_date < period_end_date)
                    {
                        period_end_date = usr_end_date;
                    }
                }

                // Yesterday, clamped into the user's final range. Example: for a past month this
                // becomes the month's last day, so every day falls on the attendance side of the
                // cum_ split.
                cum_act_day = DateTime.Now.AddDays(-1);
                if (cum_act_day < period_start_date) cum_act_day = period_start_date;
                if (cum_act_day > period_end_date) cum_act_day = period_end_date;

                period_start_work = Helper.DateToString(period_start_date);
                period_end_work = Helper.DateToString(period_end_date);

                IList<OpusElofeldExt> tmp = null;
                // The per-day frame absence table is loaded only in frame mode. Otherwise it stays
                // null and GetInfoAttendance skips it.
                if (is_worktime_frame)
                {
                    tmp = VTPortal.DAL.DAO.PortalWorkTimeManager.GetElofeldFrameAbsenceHours(session, period_start_work, period_end_work, usr.BerAzonList[usr.BerazonIndex]); 
                }
                // Takes the plan id from the per-date map, the week length from the accounting
                // lookup, and the user's limit from accountingPeriodCompValueList.
                WorktimeInfoProperties worktimeInfoProp = 
                    GetWorktimeInfoByUser(session, culture, usr, period_start_work, period_end_work, ber_plan_id, plan_term_id, csusztatasJogcimList, csoport2_compensation_jcklj, csoport3_compensation_jcklj, jogcimkod_compensation_jcklj, is_acc_period_limit, accountingPeriodCompValueList[usr.BerAzon], compClosedPeriod, tmp);

                if (worktimeInfoProp != null)
                {
                    // Kept when isAlwaysWeeklyDifferenceZero is true or the result's
                    // IsDifferenceAlwaysZero is false.
                    if (isAlwaysWeeklyDifferenceZero || !worktimeInfoProp.IsDifferenceAlwaysZero)
                    {
                        worktimeInfoPropertiesList.Add(worktimeInfoProp);
                    }  
                }
            }

            return worktimeInfoPropertiesList;
        }

        /// <summary>
        /// Idősáv információk lekérdezése a megadott ütemterv azonosítókhoz (a bank adatai nélkül) a megadott időintervallumra.
        /// </summary>
        /// <param name="session">Hibernate session psz</param>
        /// <param name="culture">Lokális beállítások</param>
        /// <param name="user">Lekérdezendő felhasználó.</param>
        /// <param name="info_start">A lekérdezés kezdete ÉÉÉÉHHNN formátumban.</param>
        /// <param name="info_end">A lekérdezés vége ÉÉÉÉHHNN formátumban.</param>
        /// <param name="plan_id">Ütemterv azonosítója.</param>
        /// <param name="period_term_weeks">Hány hetes a munkaidőszámla periódus.</param>
        /// <param name="frameAbsenceHoursList">A keret napi távolléti órái.</param>
        /// <returns></returns>
        public static WorktimeInfoProperties GetWorktimeInfoByUser(ISession session, VTPCultureInfo culture, VTPortal.BLL.Entities.User user, string info_start, string info_end, int plan_id, int period_term_weeks, IList<string>csusztatasJogcimList, string accountRestDay50Entitlement, string accountRestDay100Entitlement, string accountWorkDay50Entitlement, bool is_acc_period_limit, double acc_period_limit, bool is_comp_closed_period, IList<OpusElofeldExt> frameAbsenceHoursList)
        {
            // Zeroes every accumulator but not the mode flags (is_timebank, is_account_period and
            // the rest), which the caller must have set for this user.
            restday_bylaw = 0;
            restday_assignment = 0;
            restday_attendance = 0;
            restday_attendance_full = 0;
            restday_bylaw_full = 0;
            restday_accounting_week = 0;
            m_period_term_weeks = 0;

            workinghours_bylaw = 0;
            workinghours_assignment = 0;
            workinghours_attendance = 0;
            compensate_hours = 0;
            absence_hours = 0;
            carried_hours = 0;
            working_hours_accounting_balance = 0;
            working_hours_accounting_weekly_diff = 0;
            working_hours_accounting_weekly_balance = 0;
            cum_working_hours = 0;
            cum_restday = 0;

            contr_weekly_working_hours = 0;

            // Fresh per-day map; whichever pass runs below replaces it again with its own.
            m_workingHousrsLisByLawtByDay = new Dictionary<string, double>();

            IList<OpusFolyJar> midoList = new List<OpusFolyJar>();
            // OpusFolyJar rows overlapping the range, earliest start first; the passes take the
            // first row covering a day as that day's hours.
            midoList = GetOpusFolyJarByUser(session, user, info_start, info_end);

            WorktimeInfoProperties worktimeInfoProp = new WorktimeInfoProperties();

            IList<RuleGroup> ruleGroupList = new List<RuleGroup>();
            // Builds the rule-group list from every plan assignment of the user's current BerAzon.
            // It takes the Ütemterv groups of each assigned template, stamped with the
            // assignment's validity, so GetDailyPlanRules can pick the group valid on a given day.
            IList<PlanFromPlan> pfpList = WpRuleManager.GetPlanFromPlanListByBerazon(culture, session, user.BerAzonList[user.BerazonIndex]);
            foreach (PlanFromPlan pfp in pfpList)
            {
                DateTime pfpBegin = Helper.StringToDate(pfp.ValidFrom);
                // A blank ValidTo is replaced by the fixed date constant, so the assignment stays
                // valid to that date.
                DateTime pfpEnd = pfp.ValidTo.Trim() != "" ? Helper.StringToDate(pfp.ValidTo) : Helper.StringToDate("39991231");
                // Assignments whose start lies after their end add no rule groups.
                if (pfpBegin <= pfpEnd)
                {
                    IList<RuleGroup> ruleGroupListTemp = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, RuleGroupTypeEnum.Ütemterv, pfp.WpPlanTemplate.Id);
                    foreach (RuleGroup rg in ruleGroupListTemp)
                    {
                        // The RuleGroup objects themselves are modified, so an object returned for
                        // two assignments keeps the dates of the last one.
                        rg.ValidFromTemp = pfpBegin;
                        rg.ValidToTemp = pfpEnd;
                        ruleGroupList.Add(rg);
                    }
                }
            }

            // Accounting mode builds weekly buckets; the plain totals (workinghours_bylaw and the
            // rest) are then also set by GetInfoAccountingPeriod from its last week.
            if (is_account_period)
            {
                worktimeInfoProp.AccountingPeriod = GetInfoAccountingPeriod(session, culture, info_start, info_end, user, ruleGroupList, period_term_weeks,
                    accountRestDay50Entitlement, accountRestDay100Entitlement, accountWorkDay50Entitlement, is_acc_period_limit, acc_period_limit, is_comp_closed_period, midoList); 
            }
            else
            {
                // Each pass adds into its own thread-static totals. The assignment and attendance
                // passes also share cum_working_hours and cum_restday, split at cum_act_day.
                GetInfoByLaw(session, info_start, info_end, ruleGroupList);
                GetInfoAssignment(session, culture, info_start, info_end, ruleGroupList, user.PlanId, csusztatasJogcimList, pfpList, midoList);
                GetInfoAttendance(session, info_start, info_end, user, ruleGroupList, csusztatasJogcimList, frameAbsenceHoursList, midoList);
            }

            if (is_timebank)
            {
                // The month before info_start, as the first six characters (year and month) of its
                // date string.
                string month = Helper.DateToString(Helper.StringToDate(info_start).AddMonths(-1));
                IList<TimeBankRow> timeBankRowList = GetTimeBankList(session, culture, month.Substring(0, 6), user);
                foreach (TimeBankRow tbr in timeBankRowList)
                {
                    // carried_hours ends as the Transferable_digit of the last row returned; with
                    // no rows it stays 0.
                    carried_hours = tbr.Transferable_digit;
                }
            }

            worktimeInfoProp.User = user;
            worktimeInfoProp.UserNameDisplay = user.DisplayNev;
            worktimeInfoProp.UserTorzs = user.DisplayTorzssz;
            worktimeInfoProp.UserEgyseg = user.DisplaySzervezetiEgység;
            worktimeInfoProp.UserTorzsOld = user.DisplaySzemsz;
            worktimeInfoProp.AssignmentWeeklyWorktimeHours = 0.0; 
            // The plan shown as current is the last assignment of user.PlanId overlapping the
            // range, or null values when there is none.
            IList<PlanFromPlan> actPlan = WpRuleManager.GetPlanFromPlanListInerval(culture, session, user.PlanId, info_start, info_end);
            PlanFromPlan lastPlan = actPlan.LastOrDefault();

            if (lastPlan != null)
            {
                worktimeInfoProp.PlanActualBegin = Helper.StringToDate(lastPlan.ValidFrom);
                worktimeInfoProp.PlanActual = lastPlan.WpPlanTemplate.Text;
            }
            else
            {
                worktimeInfoProp.PlanActualBegin = null;
                worktimeInfoProp.PlanActual = null;
            }

            // Holiday fields are set to 0 here and are not calculated in this class.
            worktimeInfoProp.HolidayBase = 0;
            worktimeInfoProp.HolidayPlanned = 0;
            worktimeInfoProp.HolidayTaken = 0;
            worktimeInfoProp.RestdayAssignment = restday_assignment;
            worktimeInfoProp.RestdayAttendance = restday_attendance;
            worktimeInfoProp.RestdayByLaw = restday_bylaw;
            worktimeInfoProp.WorkingHousrsByLawListByDay = m_workingHousrsLisByLawtByDay;
            worktimeInfoProp.WorkingHoursByLaw = Math.Round(workinghours_bylaw,2);
            worktimeInfoProp.WorkingHoursAssignment = Math.Round(workinghours_assignment, 2);
            worktimeInfoProp.AssignmentCumulateHours = cum_working_hours;
            worktimeInfoProp.AssignmentCumulateRestDay = cum_restday;

            // In time-bank mode absence hours are added to the displayed attendance; otherwise
            // they were already added into workinghours_attendance, or were never counted.
            if (is_timebank)
            {
                worktimeInfoProp.WorkingHoursAttendance = Math.Round(workinghours_attendance, 2) + Math.Round(absence_hours, 2);
            }
            else
            {
                worktimeInfoProp.WorkingHoursAttendance = Math.Round(workinghours_attendance, 2);
            }

            worktimeInfoProp.CarriedHours = Math.Round(carried_hours, 2);
            worktimeInfoProp.WorkingHoursAccountingWeeklyDiff = Math.Round(working_hours_accounting_weekly_diff, 2);
            worktimeInfoProp.WorkingHoursAccountingWeeklyBalance = Math.Round(working_hours_accounting_weekly_balance, 2);
            worktimeInfoProp.IsAccountingPeriod = is_account_period;
            worktimeInfoProp.IsTimeBank = is_timebank;
            // The _full counters and restday_accounting_week are only incremented in
            // GetInfoAccountingPeriod, so outside that path RestdayAccounting is 0 and
            // RestdayAccountingWeek equals −restday_bylaw. Inside it, restday_bylaw holds only the
            // last week's count.
            worktimeInfoProp.RestdayAccounting = restday_attendance_full - restday_bylaw_full;
            worktimeInfoProp.RestdayAccountingWeek = restday_accounting_week - restday_bylaw;

            return worktimeInfoProp;
        }

        /// <summary>
        /// Időbank sorok mentése.
        /// </summary>
        /// <param name="session">Hibernate session psz</param>
        /// <param name="list">A mentendő TimeBankRow-k</param>
        /// <param name="modUserId">Mód. felhasználó azonosítója</param>
        /// <returns></returns>
        public static bool SaveTimeBankRows(ISession session, IList<TimeBankRow> list, int modUserId)
        {
            List<int> berAzonList = new List<int>();
            // Every row is treated as belonging to the balance period of the first row.
            string balancePeriod = list[0].Balance_period;

            // All deletes and inserts run in one transaction. Any exception rolls it back, and the
            // method returns false instead of throwing.
            ITransaction t = session.BeginTransaction();
            try
            {
                foreach (TimeBankRow tbr in list)
                {
                    berAzonList.Add(tbr.Usr.BerAzon);
                }

                IList<HwTimebank> oldTimeBankRowList = null;
                if (berAzonList != null)
                {
                    // Existing non-deleted rows for these BerAzons and this period are marked
                    // deleted before the new rows are saved, so saving a period again replaces its
                    // rows instead of duplicating them.
                    oldTimeBankRowList = GetTimeBankByBerAzonListAndPeriod(session, berAzonList, balancePeriod);
                }

                if (oldTimeBankRowList != null)
                {
                    DeleteTimeBank(session, oldTimeBankRowList);
                }

                foreach (TimeBankRow r in list)
                {
                    OpusJogviszonyber jogviszonyber = VTPortal.DAL.DAO.PortalDataManager.GetOpusJogviszonyberByBerazon(session, r.Usr.BerAzon);
                    // New rows get status 0, the current date and time as strings, and modUserId.
                    // The OpusJogviszonyber is looked up once per row.
                    HwTimebank row = new HwTimebank(jogviszonyber, r.Legal_hours_digit, r.Assignment_hours_digit, r.Working_hours_digit, r.Absence_hours_digit, r.Compensation_hours_digit, r.Carried_hours_digit, r.Balance_digit, r.Transferable_digit, r.Balance_period, 0, Helper.DateToString(DateTime.Now), Helper.TimeToString6(DateTime.Now), modUserId, 0);
                    session.SaveOrUpdate(row);
                }
                t.Commit();
            }
            catch
            {
                t.Rollback();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Approves each row through AccountCompRow.Approve. With no transaction here, rows
        /// approved before a failing one stay approved while the method returns false.
        /// </summary>
        public static bool SaveAccountCompRows(ISession session, IList<AccountCompRow> list, int modUserId)
        {
            try
            {
                foreach (AccountCompRow r in list)
                {
                    r.Approve(modUserId, session);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private static IList<HwTimebank> GetTimeBankByBerAzonListAndPeriod(ISession session, List<int> berAzonList, string period)
        {
            // Rows with Deleted = 0 for the given balance period whose OpusJogviszonyber is among
            // the listed values.
            ICriteria criteria = session.CreateCriteria(typeof(HwTimebank));
            criteria.Add(Restrictions.In("OpusJogviszonyber", berAzonList)).Add(Restrictions.Eq("BalancePeriod", period)).Add(Restrictions.Eq("Deleted", 0));
            return criteria.List<HwTimebank>();
        }

        private static void DeleteTimeBank(ISession session, IList<HwTimebank> timeBankList)
        {
            // Soft delete: Deleted is set to 1 and the row is saved through the session;
            // SaveTimeBankRows' transaction commits or rolls it back.
            foreach (HwTimebank tb in timeBankList)
            {
                tb.Deleted = 1;
                session.SaveOrUpdate(tb);
            }
        }

        /// <summary>
        /// Törvény szerinti munkaórák és pihenőnapok kiszámítása a naptár alapján.
        /// </summary>
        /// <param name="session">Hibernate session</param>
        /// <param name="bylaw_start">Időszak kezdete</param>
        /// <param name="bylaw_end">Időszak vége</param>
        /// <param name="plan_rules">Ütemterv szabálycsoportjai</param>
        private static void GetInfoByLaw(ISession session, string bylaw_start, string bylaw_end, IList<RuleGroup> plan_rules)
        {
            // Calendar rows for the range; each row's DayType decides whether it adds hours or a
            // rest day.
            IList<OpusNaptar> naptarList = VTPortal.DAL.DAO.PortalHolidayManager.GetNaptarList(session, bylaw_start, bylaw_end);

            // Replaces the map, so only MU days of this range are listed.
            m_workingHousrsLisByLawtByDay = new Dictionary<string, double>();

            DateTime day;
            double dayly_hours;

            foreach (OpusNaptar n in naptarList)
            {
                day = Helper.StringToDate(n.Datum);
                // Contractual hours from the rule group valid that day, or 0 when none covers it.
                dayly_hours = GetContractualWorkingHours(plan_rules, day);

                // Only MU days add hours. The map keeps the first value per Datum, while
                // workinghours_bylaw adds every MU row, duplicates included.
                if (n.DayType == DayTypeEnum.MU)
                {
                    workinghours_bylaw += dayly_hours;
                    if (!m_workingHousrsLisByLawtByDay.ContainsKey(n.Datum))
                    {
                        m_workingHousrsLisByLawtByDay.Add(n.Datum, dayly_hours);
                    }
                }
                // PI and SZ days are counted without looking at hours.
                if (n.DayType == DayTypeEnum.PI || n.DayType == DayTypeEnum.SZ)
                {
                    restday_bylaw++;
                }
            }
        }

        private static void GetInfoAssignment(ISession session, VTPCultureInfo culture, string assignment_start, string assignment_end, IList<RuleGroup> plan_rules, int plan_id, IList<string> csusztatasJogcimList, IList<PlanFromPlan> pfpList, IList<OpusFolyJar> midoList)
        {
            // The real start, act_day_begin, still filters rest days and absences, while
            // temp_assignment_start may move a day earlier.
            string temp_assignment_start = assignment_start;

            bool difPlan = false;
            // More than one rule group means the plan may change inside the range, so with
            // is_absence_from_assignement the contractual hours are recomputed per day.
            if (plan_rules.Count > 1)
            {
                difPlan = true;

            }

            // Decides, from the rule valid on the start day only, whether the range is widened by
            // one day.
            bool withoutBreak24 = GetWithoutBreak24(plan_rules, Helper.StringToDate(assignment_start));

            //24 órás munkanap esetén az előző naptól kérdezzük le a beosztást
            if (!string.IsNullOrEmpty(temp_assignment_start))
            {
                // Widening by one day lets a shift that starts the evening before the range and
                // runs into its first day be seen and counted.
                if (withoutBreak24)
                {
                    temp_assignment_start = Helper.DateToString(Helper.StringToDate(assignment_start).AddDays(-1));
                }
            }

            DateTime tempAssignmentStart = Helper.StringToDate(temp_assignment_start);
            DateTime act_day_begin = Helper.StringToDate(assignment_start);
            DateTime assignmentEnd = Helper.StringToDate(assignment_end);

            double daylyHours = 0;

            // Fallback daily hours for absences, taken from the start day and updated per day
            // below when the settings allow.
            daylyHours = GetContractualWorkingHours(plan_rules, act_day_begin);

            List<PlanValue> planValueList = new List<PlanValue>();
            // Collects the schedule values of every assigned template overlapping the range. They
            // are used only to look up the hours of a day that carries an absence.
            foreach (PlanFromPlan planFromPlan in pfpList)
            {
                string pfpBegin = temp_assignment_start;
                string pfpEnd = assignment_end;
                bool pfpInInterval = false;

                //Ha a munkarend a számfejtés időszakán belül kezdődik vagy ér véget
                DateTime pfpDateBeginDate = Helper.StringToDate(planFromPlan.ValidFrom);
                DateTime pfpDateEndDate = planFromPlan.ValidTo.Trim() != "" ? Helper.StringToDate(planFromPlan.ValidTo) : Helper.StringToDate("39991231");

                // An assignment starting inside the range is clipped to its own start; one ending
                // inside the range is clipped to its own end.
                if (pfpDateBeginDate > tempAssignmentStart && pfpDateBeginDate < assignmentEnd)
                { 
                    pfpBegin = planFromPlan.ValidFrom;
                    pfpInInterval = true;
                }

                // A blank ValidTo here also maps to the fixed date constant.
                if ( (pfpDateEndDate < assignmentEnd) && (pfpDateEndDate > tempAssignmentStart) )
                {
                    pfpEnd = planFromPlan.ValidTo.Trim() != "" ? planFromPlan.ValidTo : "39991231";
                    pfpInInterval = true;
                }

                //Ha a munkarend a teljes számfejtés időszakot átfogja
                if (pfpDateEndDate >= assignmentEnd && pfpDateBeginDate <= tempAssignmentStart)
                {
                    // An assignment covering the whole range uses the full widened range.
                    pfpInInterval = true;
                }

                List<PlanValue> pfpPlanValueList = new List<PlanValue>();
                if (pfpInInterval)
                {    
                    pfpPlanValueList = WpRuleManager.GetPlanValueListById(session, culture, planFromPlan.WpPlanTemplate.Id, pfpBegin, pfpEnd);
                    foreach (PlanValue pv in pfpPlanValueList)
                    {
                        // Duplicates are dropped by List.Contains, which relies on PlanValue's
                        // equality.
                        if (!planValueList.Contains(pv))
                        {
                            planValueList.Add(pv);
                        }
                    }
                }
            }

            // The totals are driven by the values of plan_id (the user's current plan) over the
            // widened range, not by planValueList.
            List<PlanValue> planValueList2 = WpRuleManager.GetPlanValueListById(session, culture, plan_id, temp_assignment_start, assignment_end);
            if (planValueList2.Count > 0)
            {
                foreach (PlanValue plan_value in planValueList2)
                {
                    // With several rule groups and is_absence_from_assignement, the day's own
                    // contractual hours are used.
                    if (difPlan && is_absence_from_assignement)
                    {
                        daylyHours = GetContractualWorkingHours(plan_rules, plan_value.PlanDate);
                    }

                    // Without is_absence_from_assignement, the first OpusFolyJar row covering the
                    // day wins. With none, the previous value is kept, which may be a value from
                    // an earlier day.
                    if (!is_absence_from_assignement)
                    {
                        IList<OpusFolyJar> tmp = midoList.Where<VTPortal.DAL.Entities.OpusFolyJar>(
                            delegate(OpusFolyJar i)
                            {
                                return Helper.StringToDate(i.JogcimKezdete) <= plan_value.PlanDate && Helper.StringToDate(i.JogcimVege.Trim() == "" ? "39991231" : i.JogcimVege) >= plan_value.PlanDate;
                            }
                        ).ToList<OpusFolyJar>();
                        daylyHours = tmp.Count > 0 ? tmp[0].Ertek : daylyHours;
                    }

                    // The 24-hour rule is read per day, since a different rule group may be valid
                    // on each day.
                    withoutBreak24 = GetWithoutBreak24(plan_rules, plan_value.PlanDate);

                    bool is_log_work_day = false;

                    //Ha 24 órás nap esik az időszak első napjára, és az aznap kezdődik, nem számítjuk bele
                    if ((plan_value.PlanDate == tempAssignmentStart) && (plan_value.DayShift + plan_value.SwingShift + plan_value.NightShift) > 0)
                    {
                        // On the widened first day, a shift that does not cross midnight (for
                        // example 06:00–18:00) lies wholly before the range and is dropped; one
                        // that crosses midnight (20:00–08:00) is counted in full.
                        if (withoutBreak24 && Helper.StringToTime(plan_value.StartWork) < Helper.StringToTime(plan_value.FinishWork))
                        {
                            is_log_work_day = true;
                        }
                    }

                    //Ha 24 órás nap esik az időszak utolsó napjára, és átnyúlik a következő napra, nem számítjuk bele
                    if ((plan_value.PlanDate == assignmentEnd) && (plan_value.DayShift + plan_value.SwingShift + plan_value.NightShift) > 0)
                    {
                        // On the last day, a shift crossing midnight (for example 20:00–08:00)
                        // ends after the range and is dropped.
                        if (withoutBreak24 && Helper.StringToTime(plan_value.StartWork) > Helper.StringToTime(plan_value.FinishWork))
                        {
                            is_log_work_day = true;
                        }
                    }

                    // Break minutes of all three shifts are converted to hours. Example: 30 + 0 +
                    // 0 minutes gives 0.5.
                    double breakInHours = is_include_break ? Math.Round(((plan_value.BreakDayShift + plan_value.BreakNightShift + plan_value.BreakSwingShift) / 60d), 2) : 0;

                    // Rest days count only from the real start, so the widened day before it is
                    // not counted.
                    if (plan_value.DayType == DayTypeEnum.PI.ToString() || plan_value.DayType == DayTypeEnum.SZ.ToString())
                    {
                        if (plan_value.PlanDate >= act_day_begin)
                        {
                            restday_assignment++;
                        }
                    }

                    if (plan_value.DayType == DayTypeEnum.PI.ToString() || plan_value.DayType == DayTypeEnum.SZ.ToString())
                    {
                            // Planned rest days after cum_act_day feed the cumulative count; those
                            // up to it come from attendance.
                            if (plan_value.PlanDate >= act_day_begin && plan_value.PlanDate > cum_act_day)
                            {
                                cum_restday++;
                            }
                    }
                    
                    // Hours of the widened first day are included unless the rule above dropped
                    // them.
                    if ((plan_value.DayShift + plan_value.SwingShift + plan_value.NightShift) > 0 && !is_log_work_day)
                    {
                            workinghours_assignment += plan_value.DayShift + plan_value.SwingShift + plan_value.NightShift + breakInHours;                           
                    }

                    // Only planned hours after cum_act_day go into the cumulative total.
                    if ((plan_value.DayShift + plan_value.SwingShift + plan_value.NightShift) > 0 && !is_log_work_day && plan_value.PlanDate > cum_act_day)
                    {
                            cum_working_hours += plan_value.DayShift + plan_value.SwingShift + plan_value.NightShift + breakInHours;                           
                    }

                    //ha távollét van ráütemezve
                    if (plan_value.DayType == DayTypeEnum.MU.ToString() && (plan_value.AbsenceType.Trim() != "-1") && (plan_value.AbsenceType.Trim() != "") && (plan_value.AbsenceType != "MN24" && plan_value.PlanDate >= act_day_begin))
                    {
                        // Hours of an absence day come from the last value for that date in
                        // planValueList, because ForEach overwrites temp_working_hours.
                        double temp_working_hours = 0;
                        List<PlanValue> planValueListForThisDay = planValueList.FindAll(delegate(PlanValue n) { return n.PlanDate == plan_value.PlanDate; });
                        planValueListForThisDay.ForEach(delegate(PlanValue n) { temp_working_hours = n.DayShift + n.SwingShift + n.NightShift + breakInHours; });
                        
                        // When the plan values give no hours for the day, the daily contractual
                        // fallback is used.
                        if (temp_working_hours == 0)
                        {
                            temp_working_hours = daylyHours;
                        }

                        // In time-bank or frame mode, absences whose code is in
                        // csusztatasJogcimList are not counted as scheduled hours.
                        if (is_timebank || is_worktime_frame)
                        {
                            bool is_compensate = false;
                            foreach (String comp in csusztatasJogcimList)
                            {
                                if (plan_value.AbsenceType == comp)
                                {
                                    is_compensate = true;
                                }
                            }
                            if (!is_compensate)
                            {
                                workinghours_assignment += temp_working_hours;
                            }
                            
                            if (!is_compensate && plan_value.PlanDate > cum_act_day)
                            {
                                cum_working_hours += temp_working_hours;
                            }
                        }
                        else
                        {
                            // Outside those modes every qualifying absence counts as scheduled
                            // hours.
                            workinghours_assignment += temp_working_hours;
                            if (plan_value.PlanDate > cum_act_day)
                            {
                                cum_working_hours += temp_working_hours;
                            }
                        }
                    }
                }
            }
        }

        private static void GetInfoAttendance(ISession session, string assignment_start, string assignment_end, VTPortal.BLL.Entities.User usr,
            IList<RuleGroup> plan_rules, IList<string> csusztatasJogcimList, IList<OpusElofeldExt> frameAbseneceHoursList, IList<OpusFolyJar> midoList)
        {
            // Same widening rule as GetInfoAssignment, based on the rule valid on the start day.
            string temp_assignment_start = assignment_start;
            bool withoutBreak24 = GetWithoutBreak24(plan_rules, Helper.StringToDate(assignment_start));
            // Fallback daily hours for absences, taken from the start day.
            double daylyHours = GetContractualWorkingHours(plan_rules, Helper.StringToDate(assignment_start));

            bool difPlan = false;
            if (plan_rules.Count > 1)
            {
                difPlan = true;
            }

            // 24 órás munkanap esetén az előző naptól kérdezzük le a jelenléteket
            if (!string.IsNullOrEmpty(temp_assignment_start))
            {
                if (withoutBreak24)
                {
                    temp_assignment_start = Helper.DateToString(Helper.StringToDate(assignment_start).AddDays(-1));
                }
            }

            // Attendance is read through a session from Configurator.CreateSession, not through
            // the session argument.
            session = Configurator.CreateSession();
            IList<HwAttendance> attendanceList = VTPortal.DAL.DAO.PortalHolidayManager.GetAttendanceListByJogviszonyber(session, VTPortal.DAL.DAO.PortalDataManager.GetOpusJogviszonyberByBerazon(session, usr.BerAzon), usr.BerAzon, temp_assignment_start, assignment_end, false);

            DateTime act_day_begin = Helper.StringToDate(assignment_start);

            Dictionary<string, double> absenceItemsByPeriod = new Dictionary<string, double>();

            // Per-day frame absence hours are added to each worked day. Dictionary.Add throws if
            // the table has two rows for the same Nap.
            if (frameAbseneceHoursList != null)
            {
                string period_type = "";
                // period_type is taken from the first entry with a non-blank Csoport2, and its
                // Csoport3 selects the column.
                IList o = PortalRightsManager.GetFrameAbsenceHours();
                if (o != null)
                {
                    foreach (OpusKodoloJ k in o)
                    {
                        if (k.Csoport2.Trim() != string.Empty)
                        {
                            period_type = k.Csoport3;
                            break;
                        }
                    }

                }

                // "M1" to "M4" pick the matching column; any other value, including an empty
                // period_type when no entry qualified, falls back to M4.
                foreach (OpusElofeldExt e in frameAbseneceHoursList)
                {
                    switch (period_type)
                    {
                        case "M1":
                            absenceItemsByPeriod.Add(e.Nap, e.M1);
                            break;
                        case "M2":
                            absenceItemsByPeriod.Add(e.Nap, e.M2);
                            break;
                        case "M3":
                            absenceItemsByPeriod.Add(e.Nap, e.M3);
                            break;
                        case "M4":
                            absenceItemsByPeriod.Add(e.Nap, e.M4);
                            break;
                        default:
                            absenceItemsByPeriod.Add(e.Nap, e.M4);
                            break;
                    }
                }
            }
            
            // Each attendance row adds into the totals; rows on the widened day before the range
            // are handled by the 24-hour checks below.
            foreach (HwAttendance existing_attendance in attendanceList)
            {
                DateTime actual_day = Helper.StringToDate(existing_attendance.Day);
                // With several rule groups and is_absence_from_assignement, the day's own
                // contractual hours are used.
                if (difPlan && is_absence_from_assignement)
                {
                    daylyHours = GetContractualWorkingHours(plan_rules, actual_day);
                }

                // Without is_absence_from_assignement, the first OpusFolyJar row covering the day
                // gives the hours; with none, the last value is kept.
                if (!is_absence_from_assignement)
                {
                    IList<OpusFolyJar> tmp = midoList.Where<VTPortal.DAL.Entities.OpusFolyJar>(
                    delegate(OpusFolyJar i)
                    {
                        return Helper.StringToDate(i.JogcimKezdete) <= actual_day && Helper.StringToDate(i.JogcimVege.Trim() == "" ? "39991231" : i.JogcimVege) >= actual_day;
                    }
                    ).ToList<OpusFolyJar>();
                    daylyHours = tmp.Count > 0 ? tmp[0].Ertek : daylyHours;
                }

                // The 24-hour rule is read per day, as in GetInfoAssignment.
                withoutBreak24 = GetWithoutBreak24(plan_rules, actual_day);

                bool is_log_work_day = false;

                //Ha 24 órás nap esik az időszak első napjára, és az aznap kezdődik, nem számítjuk bele
                if ((existing_attendance.Day == temp_assignment_start) && existing_attendance.WorkingHours > 0)
                {
                    // The same first-day rule as the schedule, using arriving and leaving times; a
                    // row missing either time stays counted.
                    if (withoutBreak24 && !String.IsNullOrEmpty(existing_attendance.ArrivingTime) && !String.IsNullOrEmpty(existing_attendance.LeavingTime) && (Helper.StringToTime(existing_attendance.ArrivingTime) < Helper.StringToTime(existing_attendance.LeavingTime)))
                    {
                        is_log_work_day = true;
                    }
                }

                //Ha 24 órás nap esik az időszak utolsó napjára, és átnyúlik a következő napra, nem számítjuk bele
                if ((existing_attendance.Day == assignment_end) && existing_attendance.WorkingHours > 0)
                {
                    // On the last day a shift whose arrival is later than its leaving time crosses
                    // midnight and is dropped.
                    if (withoutBreak24 && !String.IsNullOrEmpty(existing_attendance.ArrivingTime) && !String.IsNullOrEmpty(existing_attendance.LeavingTime) && (Helper.StringToTime(existing_attendance.ArrivingTime) > Helper.StringToTime(existing_attendance.LeavingTime)))
                    {
                        is_log_work_day = true;
                    }
                }

                // Break minutes of the row, in hours, when breaks are included.
                double breakInHours = is_include_break ? Math.Round((existing_attendance.WorktimeBreak) / 60d, 2) : 0;

                if (existing_attendance.DayType == "PI" || existing_attendance.DayType == "SZ")
                {
                    if (actual_day >= act_day_begin)
                    {
                        restday_attendance++;
                    }
                }

                if (existing_attendance.DayType == "PI" || existing_attendance.DayType == "SZ")
                {
                    if ((actual_day >= act_day_begin) && actual_day <= cum_act_day)
                    {
                        cum_restday++;
                    }
                }

                // Worked hours plus break plus that day's frame absence hours. TryGetValue leaves
                // 0 when the day is not in the table.
                if (existing_attendance.WorkingHours > 0 && !is_log_work_day)
                {
                    workinghours_attendance += existing_attendance.WorkingHours + breakInHours;

                    double temp_abs_value = 0;
                    // absenceItemsByPeriod is empty unless frame absence rows were passed in, so
                    // outside frame mode this adds 0.
                    absenceItemsByPeriod.TryGetValue(existing_attendance.Day, out temp_abs_value);
                    workinghours_attendance += temp_abs_value;
                }

                // Only days up to cum_act_day go into the cumulative total; later days come from
                // the schedule.
                if (existing_attendance.WorkingHours > 0 && !is_log_work_day && actual_day <= cum_act_day)
                {
                    cum_working_hours += existing_attendance.WorkingHours + breakInHours;

                    double temp_abs_value = 0;
                    absenceItemsByPeriod.TryGetValue(existing_attendance.Day, out temp_abs_value);
                    cum_working_hours += temp_abs_value;
                }

                // Absences count only on MU days without worked hours, from the real start, and
                // only with a non-blank code other than "-1" and "MN24".
                if (existing_attendance.DayType == DayTypeEnum.MU.ToString() && existing_attendance.AbsenceType.Trim() != "-1" &&
                    existing_attendance.AbsenceType.Trim() != "" && existing_attendance.WorkingHours == 0 && existing_attendance.AbsenceType != "MN24" && actual_day >= act_day_begin)
                {
                    if (is_timebank || is_worktime_frame)
                    {
                        bool is_compensate = false;
                        foreach (String comp in csusztatasJogcimList)
                        {
                            if (existing_attendance.AbsenceType == comp)
                            {
                                is_compensate = true;
                                // Compensation hours are the row's AbsenceHours when positive,
                                // otherwise the daily hours; they are added once per matching list
                                // entry.
                                compensate_hours += existing_attendance.AbsenceHours > 0 ? existing_attendance.AbsenceHours : daylyHours;
                            }
                        }

                        // In time-bank mode, other absences go to absence_hours, which is kept
                        // apart from attendance until GetWorktimeInfoByUser adds them.
                        if (!is_compensate && is_timebank)
                        {
                            absence_hours += (existing_attendance.AbsenceHours > 0 ? existing_attendance.AbsenceHours + breakInHours : daylyHours);
                        }

                        // In frame mode, other absences count as attendance directly.
                        if (!is_compensate && is_worktime_frame)
                        {
                            workinghours_attendance += existing_attendance.AbsenceHours > 0 ? existing_attendance.AbsenceHours + breakInHours : daylyHours;
                        }

                        if (!is_compensate && is_worktime_frame && actual_day <= cum_act_day)
                        {
                            cum_working_hours += existing_attendance.AbsenceHours > 0 ? existing_attendance.AbsenceHours + breakInHours : daylyHours;
                        }
                        
                    }
                    else
                    {
                        // In neither mode every qualifying absence counts as attendance, with
                        // break added when AbsenceHours is positive.
                        workinghours_attendance += existing_attendance.AbsenceHours > 0 ? existing_attendance.AbsenceHours + breakInHours : daylyHours;
                        if (actual_day <= cum_act_day)
                        {
                            cum_working_hours += existing_attendance.AbsenceHours > 0 ? existing_attendance.AbsenceHours + breakInHours : daylyHours;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds Monday-to-Sunday buckets from the calendar and fills them with attendance. It
        /// then applies stored compensation rows and nets positive against negative weekly balances
        /// within period_term_weeks. Last, it builds payout rows when the total exceeds
        /// acc_period_limit or closed periods are paid out. Along the way it overwrites the
        /// thread-static restday and hour totals that GetWorktimeInfoByUser reads.
        /// </summary>
        public static IList<AccountingPeriodInfoProperties> GetInfoAccountingPeriod(ISession session, VTPCultureInfo culture, string account_start, 
                                                                                    string account_end, VTPortal.BLL.Entities.User usr, IList<RuleGroup> plan_rules, 
                                                                                    int period_term_weeks, string accountRestDay50Entitlement, 
                                                                                    string accountRestDay100Entitlement, string accountWorkDay50Entitlement, 
                                                                                    bool is_acc_period_limit, double acc_period_limit, bool is_comp_closed_period, IList<OpusFolyJar> midoList)
        {
            IList<AccountingPeriodInfoProperties> accountingPeriodPropertiesList = new List<AccountingPeriodInfoProperties>();

            // A starting object whose WeekNumber of 0 makes the first calendar day open the first
            // bucket.
            AccountingPeriodInfoProperties accountingPeriodPropertie = new AccountingPeriodInfoProperties();
            accountingPeriodPropertie.PeriodTermWeek = period_term_weeks;

            string period_temp_start = account_start;

            DateTime act_day_begin = Helper.StringToDate(account_start);
            DateTime act_day_end = Helper.StringToDate(account_end);

            int week_number = 0;
            double dayly_hours = 0;

            // Replaces the per-day statutory map, as GetInfoByLaw does on the other path.
            m_workingHousrsLisByLawtByDay = new Dictionary<string, double>();

            IList<OpusNaptar> naptarList = VTPortal.DAL.DAO.PortalHolidayManager.GetNaptarList(session, account_start, account_end);
            foreach (OpusNaptar n in naptarList)
            {
                DateTime actual_day = Helper.StringToDate(n.Datum);

                // A new bucket opens on the first calendar day and then on every Monday once a
                // bucket has been closed. A bucket is added to the list only when its Sunday or
                // the last day is reached.
                if ((accountingPeriodPropertiesList.Count == 0 && accountingPeriodPropertie.WeekNumber == 0) || (accountingPeriodPropertiesList.Count != 0 && actual_day.DayOfWeek == DayOfWeek.Monday))
                {
                    accountingPeriodPropertie = new AccountingPeriodInfoProperties();
                    accountingPeriodPropertie.PeriodTermWeek = period_term_weeks;

                    week_number++;
                    accountingPeriodPropertie.WeekStartDate = actual_day;
                    accountingPeriodPropertie.WeekNumber = week_number;
                    // Whole weeks from the week start back to start_account_period. Example: a
                    // week starting 56 days earlier gives 8, and with a 4-week term 8 > 4 marks it
                    // finished; weeks after that start give a negative or zero count.
                    TimeSpan sp = start_account_period - accountingPeriodPropertie.WeekStartDate;
                    int tempWeekNumber = (int)sp.TotalDays / 7;
                    if (tempWeekNumber > period_term_weeks)
                    {
                        accountingPeriodPropertie.IsPeriodFinished = true;
                    }
                        
                    // restday_bylaw counts per week, so after the loop it holds the last week's
                    // PI/SZ days, while restday_bylaw_full keeps the whole range.
                    restday_bylaw = 0;
                }

                if (n.DayType == DayTypeEnum.MU)
                {
                    dayly_hours = 0;

                    // Daily statutory hours come from the first OpusFolyJar row covering the day,
                    // or from the contractual hours when is_absence_from_assignement is set or no
                    // row matches.
                    if (!is_absence_from_assignement)
                    {
                        IList<OpusFolyJar> tmp = midoList.Where<VTPortal.DAL.Entities.OpusFolyJar>(
                        delegate(OpusFolyJar i)
                        {
                            return Helper.StringToDate(i.JogcimKezdete) <= actual_day && Helper.StringToDate(i.JogcimVege.Trim() == "" ? "39991231" : i.JogcimVege) >= actual_day;
                        }
                        ).ToList<OpusFolyJar>();
                        dayly_hours = tmp.Count > 0 ? tmp[0].Ertek : GetContractualWorkingHours(plan_rules, actual_day);
                    }
                    else
                    {
                        dayly_hours = GetContractualWorkingHours(plan_rules, actual_day);
                    }

                    // WeekHoursByLaw adds every MU row; the map keeps only the first value per
                    // date.
                    accountingPeriodPropertie.WeekHoursByLaw += dayly_hours;
                    if (!m_workingHousrsLisByLawtByDay.ContainsKey(n.Datum))
                    {
                        m_workingHousrsLisByLawtByDay.Add(n.Datum, dayly_hours);
                    }
                }

                if (n.DayType == DayTypeEnum.PI || n.DayType == DayTypeEnum.SZ)
                {
                    restday_bylaw++;
                    restday_bylaw_full++;
                    accountingPeriodPropertie.RestdayByLaw += 1;
                }

                // Closes the bucket on Sunday or on the last day. workinghours_bylaw is
                // overwritten with each closed week's hours, so it ends as the last week's hours.
                if (actual_day.DayOfWeek == DayOfWeek.Sunday || actual_day == act_day_end)
                {
                    accountingPeriodPropertie.WeekEndDate = actual_day;
                    accountingPeriodPropertiesList.Add(accountingPeriodPropertie);

                    workinghours_bylaw = accountingPeriodPropertie.WeekHoursByLaw;
                }
            }

            // Attendance is read through a session from Configurator.CreateSession, not through
            // the session argument.
            session = Configurator.CreateSession();

            OpusJogviszonyber jogviszonyber = VTPortal.DAL.DAO.PortalDataManager.GetOpusJogviszonyberByBerazon(session, usr.BerAzon);
            if (!String.IsNullOrEmpty(period_temp_start))
            {
                // Starts one day before account_start so a shift from the evening before can be
                // carried into the first week.
                DateTime tmp_period_temp_start = Helper.StringToDate(account_start);
                period_temp_start = Helper.DateToString(tmp_period_temp_start.AddDays(-1));
            }

            IList<HwAttendance> attendanceList = VTPortal.DAL.DAO.PortalHolidayManager.GetAttendanceListByJogviszonyber(session, jogviszonyber,
                                                                                        usr.BerAzon, period_temp_start, account_end, false);

            List<HwAttendance> sortedAttendanceList = new List<HwAttendance>();
            foreach (HwAttendance h in attendanceList)
            {
                sortedAttendanceList.Add(h);
            }

            //A jelenléteket nap szerint növekvő sorrendbe rendezzük
            sortedAttendanceList.Sort(
                 delegate(HwAttendance n1, HwAttendance n2)
                 {
                     // Day holds fixed-width date strings, so string order is date order. The loop
                     // below needs ascending order to carry Sunday hours forward and to know the
                     // last attendance day.
                     return n1.Day.CompareTo(n2.Day);
                 }
            );

            // dayly_hours is reused here as the carry of a Sunday night shift.
            dayly_hours = 0;

            foreach (HwAttendance existing_attendance in sortedAttendanceList)
            {
                DateTime pszDate = Helper.StringToDate(existing_attendance.Day);
                bool is_log_work_day = false;
                
                DateTime actual_day = Helper.StringToDate(existing_attendance.Day);
                
                //Ha vasárnap kezdődő műszak átnyúlik a következő napra, az óráit a következő jelenléthez adjuk
                if ((actual_day.DayOfWeek == DayOfWeek.Sunday) && existing_attendance.WorkingHours > 0)
                {
                    // A Sunday shift whose arrival is later than its leaving time crosses
                    // midnight. Its hours are held back and added with the next MU row. Example: 8
                    // hours from 22:00 Sunday are added with Monday's row.
                    if (!String.IsNullOrEmpty(existing_attendance.ArrivingTime) && !String.IsNullOrEmpty(existing_attendance.LeavingTime) && Helper.StringToTime(existing_attendance.ArrivingTime) > Helper.StringToTime(existing_attendance.LeavingTime))
                    {
                        dayly_hours = existing_attendance.WorkingHours;
                        is_log_work_day = true;
                    }
                }

                // Weekly counters restart on each Monday and on the first day of the range.
                if (actual_day.DayOfWeek == DayOfWeek.Monday || actual_day == Helper.StringToDate(account_start))
                {
                    restday_accounting_week = 0;
                    restday_attendance = 0;
                    workinghours_attendance = 0;
                }

                // Rest days from attendance count only from the real start, into the weekly,
                // per-week and whole-range counters.
                if (existing_attendance.DayType == "PI" || existing_attendance.DayType == "SZ")
                {
                    if (pszDate >= act_day_begin)
                    {
                        restday_attendance++;
                        restday_attendance_full++;
                        restday_accounting_week++;
                    }
                }

                // A row is added to the bucket whose start and end enclose its date; the extra day
                // before account_start falls in no bucket.
                foreach (VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingPeriodInfoProperties accountingPeriodInfoProperties_temp in accountingPeriodPropertiesList)
                {
                    if (pszDate <= accountingPeriodInfoProperties_temp.WeekEndDate && pszDate >= accountingPeriodInfoProperties_temp.WeekStartDate)
                    {
                        if (existing_attendance.DayType == DayTypeEnum.MU.ToString() && !is_log_work_day)
                        {
                            // Adds the worked hours plus any carried Sunday hours, then clears the
                            // carry so it is used once.
                            accountingPeriodInfoProperties_temp.WeekHoursAttendance += existing_attendance.WorkingHours + dayly_hours;
                            dayly_hours = 0;
                        }

                        if (existing_attendance.DayType == DayTypeEnum.MU.ToString() && existing_attendance.AbsenceType.Trim() != "-1" && 
                            existing_attendance.AbsenceType.Trim() != "" && existing_attendance.AbsenceType != "MN24" && pszDate >= act_day_begin)
                        {
                            // An absence row adds hours even if it also has worked hours; the two
                            // conditions are checked independently.
                            if (!is_absence_from_assignement)
                            {
                                IList<OpusFolyJar> tmp = midoList.Where<VTPortal.DAL.Entities.OpusFolyJar>(
                                    delegate(OpusFolyJar i)
                                    {
                                        return Helper.StringToDate(i.JogcimKezdete) <= actual_day && Helper.StringToDate(i.JogcimVege.Trim() == "" ? "39991231" : i.JogcimVege) >= actual_day;
                                    }
                                ).ToList<OpusFolyJar>();
                                accountingPeriodInfoProperties_temp.WeekHoursAttendance +=
                                    tmp.Count > 0 ? tmp[0].Ertek : GetContractualWorkingHours(plan_rules, pszDate);
                            }
                            else
                            {
                                // AbsenceHours between 0 and 12 are used as they are; any other
                                // value falls back to the contractual hours of the day.
                                if (existing_attendance.AbsenceHours > 0 && existing_attendance.AbsenceHours <= 12)
                                {
                                    accountingPeriodInfoProperties_temp.WeekHoursAttendance += existing_attendance.AbsenceHours;
                                }
                                else
                                {
                                    accountingPeriodInfoProperties_temp.WeekHoursAttendance += GetContractualWorkingHours(plan_rules, pszDate);
                                }
                            }
                        }

                        // The week closes on Sunday, on the last day, or on the last attendance
                        // day. WeeklyBalance starts from WeeklyDifference and is then changed by
                        // compensation and netting.
                        if (pszDate.DayOfWeek == DayOfWeek.Sunday || pszDate == act_day_end ||
                            pszDate == Helper.StringToDate(sortedAttendanceList[sortedAttendanceList.Count - 1].Day))
                        {
                            accountingPeriodInfoProperties_temp.WeeklyBalance = accountingPeriodInfoProperties_temp.WeeklyDifference;
                            workinghours_attendance = accountingPeriodInfoProperties_temp.WeekHoursAttendance;
                            accountingPeriodInfoProperties_temp.RestdayAttendance = restday_attendance;
                        }
                    }
                }
            }

            // Compensation rows already stored for the range; each is attached to the week it was
            // opened for.
            IList<AccountCompRow> accountCompRowList = GetAccountCompRowListByUser(session, culture, account_start, account_end, usr, accountRestDay50Entitlement, accountRestDay100Entitlement, accountWorkDay50Entitlement);

            foreach (AccountCompRow rd in accountCompRowList)
            {
                foreach (VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingPeriodInfoProperties accountingPeriodInfoProperties_temp in accountingPeriodPropertiesList)
                {
                    // A stored row is matched to the week whose start equals its AccountOpenWeek.
                    if (accountingPeriodInfoProperties_temp.WeekStartDate == Helper.StringToDate(rd.AccountOpenWeek))
                    {
                        accountingPeriodInfoProperties_temp.CompRow = rd;

                        // The entry is dated with the row's ModDate, or now when ModDate is blank.
                        DateTime compensationDate = DateTime.Now;
                        if (rd.ModDate.Trim() != "")
                        {
                            compensationDate = Helper.StringToDate(rd.ModDate);
                        }
                        double compensatedHours = 0;

                        compensatedHours = rd.AccountRestDay100 + rd.AccountRestDay50 + rd.AccountWorkDay50;

                        VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties accountingCompensatePeriodProperties_temp = null; 
                                
                        accountingCompensatePeriodProperties_temp = new VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties();
                        accountingCompensatePeriodProperties_temp.CompensateWeekNumber = 0;
                        // Paid hours are recorded as a negative entry and taken off the week's
                        // balance.
                        accountingCompensatePeriodProperties_temp.CompensateWeekHours = -compensatedHours;
                        accountingCompensatePeriodProperties_temp.CompensateWeekStartDate = compensationDate;
                        accountingCompensatePeriodProperties_temp.CompensateWeekEndDate = compensationDate;

                        if (accountingPeriodInfoProperties_temp.CompensatePeriod == null)
                        {
                            accountingPeriodInfoProperties_temp.CompensatePeriod = new List<VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties>();
                        }

                        accountingPeriodInfoProperties_temp.CompensatePeriod.Add(accountingCompensatePeriodProperties_temp);
                        // After this the week's balance reflects what is still unpaid, before
                        // netting.
                        accountingPeriodInfoProperties_temp.WeeklyBalance -= compensatedHours;

                        
                        double n = GetContractualWorkingHours(plan_rules, accountingPeriodInfoProperties_temp.WeekEndDate);

                        // Paid rest-day hours are turned into days by integer division by the
                        // contractual daily hours; Convert.ToInt32 rounds to the nearest whole
                        // number first. Example: 16 hours at 8 per day gives 2 days. A rounded
                        // value of 0 skips the step.
                        if ((rd.AccountRestDay100 > 0 || rd.AccountRestDay50 > 0) && Convert.ToInt32(n) != 0)
                        {
                            int tempRestdayAccountingWeek = (Convert.ToInt32(rd.AccountRestDay100 + rd.AccountRestDay50)) / Convert.ToInt32(n);
                            restday_accounting_week += tempRestdayAccountingWeek;
                            restday_attendance += tempRestdayAccountingWeek;
                            restday_attendance_full += tempRestdayAccountingWeek;
                        }
                    }
                }
            }
            
            // Zeroed here because the total is rebuilt after netting.
            working_hours_accounting_balance = 0;

            foreach (VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingPeriodInfoProperties accountingPeriodInfoProperties_temp in accountingPeriodPropertiesList)
            {

                // For each week, only weeks earlier in the list are visited; the inner loop stops
                // at the week itself.
                foreach (VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingPeriodInfoProperties accountingPeriodInfoProperties_temp2 in accountingPeriodPropertiesList)
                {
                    
                    if (accountingPeriodInfoProperties_temp2.WeekNumber == accountingPeriodInfoProperties_temp.WeekNumber)
                    {
                        break;
                    }

                    // Absolute distance in week numbers; earlier weeks further back than
                    // period_term_weeks cannot be netted against.
                    int week_number_sub = accountingPeriodInfoProperties_temp2.WeekNumber - accountingPeriodInfoProperties_temp.WeekNumber;
                    week_number_sub = week_number_sub < 0 ? -1 * week_number_sub : week_number_sub;

                    // Weeks already used up by netting are skipped.
                    if ((week_number_sub > period_term_weeks) || accountingPeriodInfoProperties_temp2.IsPeriodRunOut)
                        continue;

                    //Ha különböző az előjel 
                    if (accountingPeriodInfoProperties_temp.WeeklyBalance < 0 && accountingPeriodInfoProperties_temp2.WeeklyBalance > 0 || 
                        accountingPeriodInfoProperties_temp.WeeklyBalance > 0 && accountingPeriodInfoProperties_temp2.WeeklyBalance < 0)
                    {
                        double temp_wab = 0;
                        double temp_ab = 0;

                        // temp_wab and temp_ab become the absolute balances of the earlier and the
                        // current week.
                        if (accountingPeriodInfoProperties_temp2.WeeklyBalance < 0)
                        {
                            temp_wab = accountingPeriodInfoProperties_temp2.WeeklyBalance * -1;
                            temp_ab = accountingPeriodInfoProperties_temp.WeeklyBalance;
                        }
                        else
                        {
                            temp_wab = accountingPeriodInfoProperties_temp2.WeeklyBalance;
                            temp_ab = accountingPeriodInfoProperties_temp.WeeklyBalance * -1;
                        }

                        //Ha a korábbi hét egyenlege abszolútértékben kisebb, azt teljesen kiegyenlítjük
                        if (temp_ab > temp_wab)
                        {
                            // The current week absorbs the smaller earlier balance, and both weeks
                            // record the move. Example: earlier +3, current −5 gives current −2,
                            // and the earlier week becomes 0 and is marked run out.
                            accountingPeriodInfoProperties_temp.WeeklyBalance += accountingPeriodInfoProperties_temp2.WeeklyBalance;

                            VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties accountingCompensatePeriodProperties_temp = null;
                                
                            accountingCompensatePeriodProperties_temp = new VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties();
                            accountingCompensatePeriodProperties_temp.CompensateWeekNumber = accountingPeriodInfoProperties_temp2.WeekNumber;
                            accountingCompensatePeriodProperties_temp.CompensateWeekHours = accountingPeriodInfoProperties_temp2.WeeklyBalance;
                            accountingCompensatePeriodProperties_temp.CompensateWeekStartDate = accountingPeriodInfoProperties_temp2.WeekStartDate;
                            accountingCompensatePeriodProperties_temp.CompensateWeekEndDate = accountingPeriodInfoProperties_temp2.WeekEndDate;

                            if (accountingPeriodInfoProperties_temp.CompensatePeriod == null)
                            {
                                accountingPeriodInfoProperties_temp.CompensatePeriod = new List<VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties>();
                            }

                            accountingPeriodInfoProperties_temp.CompensatePeriod.Add(accountingCompensatePeriodProperties_temp);

                            
                            accountingCompensatePeriodProperties_temp = new VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties();
                            accountingCompensatePeriodProperties_temp.CompensateWeekNumber = accountingPeriodInfoProperties_temp.WeekNumber;
                            accountingCompensatePeriodProperties_temp.CompensateWeekHours = -accountingPeriodInfoProperties_temp2.WeeklyBalance;
                            accountingCompensatePeriodProperties_temp.CompensateWeekStartDate = accountingPeriodInfoProperties_temp.WeekStartDate;
                            accountingCompensatePeriodProperties_temp.CompensateWeekEndDate = accountingPeriodInfoProperties_temp.WeekEndDate;

                            if (accountingPeriodInfoProperties_temp2.CompensatePeriod == null)
                            {
                                accountingPeriodInfoProperties_temp2.CompensatePeriod = new List<VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties>();
                            }

                            accountingPeriodInfoProperties_temp2.CompensatePeriod.Add(accountingCompensatePeriodProperties_temp);
                            
                            // A run-out week is skipped as an earlier partner from now on.
                            accountingPeriodInfoProperties_temp2.WeeklyBalance = 0;
                            accountingPeriodInfoProperties_temp2.IsPeriodRunOut = true;
                        }

                        //Egyébként az aktuális hét egyenlegét egyenlítjük ki teljesen
                        else
                        {
                            // The earlier week absorbs the current balance. Example: earlier +6,
                            // current −4 gives earlier +2, and the current week becomes 0; with
                            // equal sizes both end at 0.
                            accountingPeriodInfoProperties_temp2.WeeklyBalance += accountingPeriodInfoProperties_temp.WeeklyBalance;

                            VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties accountingCompensatePeriodProperties_temp = null;

                            accountingCompensatePeriodProperties_temp = new VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties();
                            accountingCompensatePeriodProperties_temp.CompensateWeekNumber = accountingPeriodInfoProperties_temp.WeekNumber;
                            accountingCompensatePeriodProperties_temp.CompensateWeekHours = accountingPeriodInfoProperties_temp.WeeklyBalance;
                            accountingCompensatePeriodProperties_temp.CompensateWeekStartDate = accountingPeriodInfoProperties_temp.WeekStartDate;
                            accountingCompensatePeriodProperties_temp.CompensateWeekEndDate = accountingPeriodInfoProperties_temp.WeekEndDate;

                            if (accountingPeriodInfoProperties_temp2.CompensatePeriod == null)
                            {
                                accountingPeriodInfoProperties_temp2.CompensatePeriod = new List<VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties>();
                            }

                            accountingPeriodInfoProperties_temp2.CompensatePeriod.Add(accountingCompensatePeriodProperties_temp);                            

                            accountingCompensatePeriodProperties_temp = new VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties();
                            accountingCompensatePeriodProperties_temp.CompensateWeekNumber = accountingPeriodInfoProperties_temp2.WeekNumber;
                            accountingCompensatePeriodProperties_temp.CompensateWeekHours = -accountingPeriodInfoProperties_temp.WeeklyBalance;
                            accountingCompensatePeriodProperties_temp.CompensateWeekStartDate = accountingPeriodInfoProperties_temp2.WeekStartDate;
                            accountingCompensatePeriodProperties_temp.CompensateWeekEndDate = accountingPeriodInfoProperties_temp2.WeekEndDate;

                            if (accountingPeriodInfoProperties_temp.CompensatePeriod == null)
                            {
                                accountingPeriodInfoProperties_temp.CompensatePeriod = new List<VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties>();
                            }

                            accountingPeriodInfoProperties_temp.CompensatePeriod.Add(accountingCompensatePeriodProperties_temp);

                            // A zero balance matches no sign, so the rest of the inner loop leaves
                            // this week alone.
                            accountingPeriodInfoProperties_temp.WeeklyBalance = 0;
                            accountingPeriodInfoProperties_temp.IsPeriodRunOut = true;

                        }
                        
                    }
                }
                // Overwritten for every week, so these end as the last week's values.
                working_hours_accounting_weekly_diff = accountingPeriodInfoProperties_temp.WeeklyDifference;
                working_hours_accounting_weekly_balance = accountingPeriodInfoProperties_temp.WeeklyBalance;
            }

            // Total after netting; weeks zeroed by netting add nothing.
            foreach (VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingPeriodInfoProperties accountingPeriodInfoProperties_temp in accountingPeriodPropertiesList)
            {
                //Adott hétről hány óra maradt meg
                working_hours_accounting_balance += accountingPeriodInfoProperties_temp.WeeklyBalance;
            }

            //Ha túlléptük a számlanyitási limitet, vagy a lezárt időszakokat is ki kell fizetni, akkor kiadási sorokat képzünk
            if ((is_acc_period_limit && working_hours_accounting_balance > acc_period_limit) || is_comp_closed_period)
            {
                // Hours above the limit. When called from GetWorktimeInfoByUserList the limit is
                // 0, so this equals the whole balance.
                double working_hours_accounting_balance_temp = working_hours_accounting_balance - acc_period_limit;

                // Weekend allowance rows for the range, fetched with a fixed code. Each row
                // falling in a week gives one slice paid as AccountRestDay50.
                IList<OpusElofeldExt> oev = GetElofeldWeekendAllowanceListByUser(session, culture, account_start, account_end, usr);

                // Closed-period mode pays every positive finished week that is not run out,
                // whatever the limit.
                if (is_comp_closed_period)
                {
                    foreach (VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingPeriodInfoProperties rd_new in accountingPeriodPropertiesList)
                    {
                        // Weeks failing the test still update the weekly diff and balance totals
                        // below.
                        if (rd_new.WeeklyBalance > 0 && rd_new.IsPeriodFinished && !rd_new.IsPeriodRunOut)
                        {
                            AccountingCompensatePeriodProperties t = null;

                            DateTime ddd_DateNow_new = DateTime.Now;

                            t = new AccountingCompensatePeriodProperties();
                            t.CompensateWeekNumber = 0;
                            t.CompensateWeekHours = rd_new.WeeklyBalance;
                            t.CompensateWeekStartDate = ddd_DateNow_new;
                            t.CompensateWeekEndDate = ddd_DateNow_new;
                            t.AccountBalanceComp = rd_new.WeeklyBalance;

                            if (rd_new.RestdayDifference < 0)
                            {
                                // Rest-day slices are paid first, each up to the contractual daily
                                // hours, while RestdayDifference is negative. Example: balance 20,
                                // 8 hours per day, difference −2, one allowance day: RestDay50 8,
                                // then RestDay100 8, then WorkDay50 4.
                                int restdayDifference_temp2 = rd_new.RestdayDifference;

                                //Hétvégi pótlék alapján nap
                                double contyr_n_new = GetContractualWorkingHours(plan_rules, rd_new.WeekEndDate);

                                // Every allowance row in the week moves the counter up by one,
                                // even when the balance is already 0 and nothing more is paid.
                                foreach (OpusElofeldExt rdw_new in oev)
                                {
                                    DateTime tmpOevDate = Helper.StringToDate(rdw_new.Nap);

                                    if (tmpOevDate >= rd_new.WeekStartDate && tmpOevDate <= rd_new.WeekEndDate)
                                    {
                                        if (rd_new.WeeklyBalance < contyr_n_new)
                                        {
                                            t.AccountRestDay50 += rd_new.WeeklyBalance;
                                            rd_new.WeeklyBalance = 0;
                                        }
                                        else
                                        {
                                            t.AccountRestDay50 += contyr_n_new;
                                            rd_new.WeeklyBalance -= contyr_n_new;
                                        }
                                        restdayDifference_temp2++;
                                    }
                                }

                                // The remaining missing rest days are paid as AccountRestDay100
                                // until the counter reaches 0 or the balance runs out.
                                while (restdayDifference_temp2 < 0 && rd_new.WeeklyBalance > 0)
                                {
                                    if (rd_new.WeeklyBalance < contyr_n_new)
                                    {
                                        t.AccountRestDay100 += rd_new.WeeklyBalance;
                                        rd_new.WeeklyBalance = 0;
                                    }
                                    else
                                    {
                                        t.AccountRestDay100 += contyr_n_new;
                                        rd_new.WeeklyBalance -= contyr_n_new;
                                    }

                                    restdayDifference_temp2++;
                                }
                            }

                            // Whatever is left is paid as AccountWorkDay50 and the week's balance
                            // becomes 0.
                            if (rd_new.WeeklyBalance > 0)
                            {
                                t.AccountWorkDay50 = rd_new.WeeklyBalance;
                                rd_new.WeeklyBalance = 0;
                            }

                            if (rd_new.CompensatePeriod == null)
                            {
                                rd_new.CompensatePeriod = new List<VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties>();
                            }
                            rd_new.CompensatePeriod.Add(t);

                            // New payout row for the week; AccountBalance carries the total
                            // balance after netting, not the week's.
                            AccountCompRow acr = new AccountCompRow();

                            acr.PayrollId = usr.DisplayTorzssz;
                            acr.Name = usr.DisplayNev;
                            acr.AccountBalance = working_hours_accounting_balance;
                            acr.AccountBalanceComp = rd_new.WeeklyDifference;
                            // In closed-period mode nothing is kept back, so the after-payout
                            // balance and limit are both set to 0.
                            acr.AccountBalanceAfterComp = 0;
                            acr.AccountBalanceLimit = 0;
                            acr.AccountOpenWeek = Helper.DateToString(rd_new.WeekStartDate);
                            acr.AccountRestDay100 = t.AccountRestDay100;
                            acr.AccountRestDay100JC = accountRestDay100Entitlement;
                            acr.AccountRestDay50 = t.AccountRestDay50;
                            acr.AccountRestDay50JC = accountRestDay50Entitlement;
                            acr.AccountWorkDay50 = t.AccountWorkDay50;
                            acr.AccountWorkDay50JC = accountWorkDay50Entitlement;
                            acr.BerAzon = usr.BerAzon.ToString();
                            acr.ModDate = Helper.DateToString(DateTime.Now);
                            // ModTime uses the current culture's long time pattern with its colons
                            // removed.
                            acr.ModTime = DateTime.Now.ToLongTimeString().Replace(":", "");
                            acr.ModUserId = usr.UserId;


                            rd_new.CompRow = acr;
                        }
                        // Overwritten for every week, so these end as the last week's values.
                        working_hours_accounting_weekly_diff = rd_new.WeeklyDifference;
                        working_hours_accounting_weekly_balance = rd_new.WeeklyBalance;
                    }


                }
                else
                {
                    // Limit mode: weeks are walked in order and paid until the excess above the
                    // limit is used up.
                    foreach (VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingPeriodInfoProperties rd_new in accountingPeriodPropertiesList)
	                {
                        // Once the excess is used up, the first positive week stops the walk.
                        if (rd_new.WeeklyBalance > 0 && working_hours_accounting_balance_temp <= 0 && !is_comp_closed_period)
                        {
                            break;
                        }
                        //Ha van pozitív heti egyenleg, a limit felett vagyunk és a hét még nincs lezárva, kiadási sort képzünk
                        if (rd_new.WeeklyBalance > 0 && working_hours_accounting_balance_temp > 0 && !rd_new.IsPeriodRunOut && !rd_new.IsPeriodFinished)
                        {
                            // A qualifying week's whole balance is paid, even if that exceeds the
                            // remaining excess. Example: balance 30, limit 20, excess 10, first
                            // positive week 12: all 12 are paid and the excess becomes −2.
                            AccountingCompensatePeriodProperties t = null;

                            DateTime ddd_DateNow_new = DateTime.Now;

                            t = new AccountingCompensatePeriodProperties();
                            t.CompensateWeekNumber = 0;
                            t.CompensateWeekHours = rd_new.WeeklyBalance;
                            t.CompensateWeekStartDate = ddd_DateNow_new;
                            t.CompensateWeekEndDate = ddd_DateNow_new;
                            t.AccountBalanceComp = rd_new.WeeklyBalance;

                            if (rd_new.RestdayDifference < 0)
                            {
                                int restdayDifference_temp2 = rd_new.RestdayDifference;

                                //Hétvégi pótlék alapján nap
                                double contyr_n_new = GetContractualWorkingHours(plan_rules, rd_new.WeekEndDate);

                                foreach (OpusElofeldExt rdw_new in oev)
                                {
                                    DateTime tmpOevDate = Helper.StringToDate(rdw_new.Nap);

                                    if (tmpOevDate >= rd_new.WeekStartDate && tmpOevDate <= rd_new.WeekEndDate)
                                    {
                                        if (rd_new.WeeklyBalance < contyr_n_new)
                                        {
                                            t.AccountRestDay50 += rd_new.WeeklyBalance;
                                            // Every paid slice is also taken off the remaining
                                            // excess, which decides whether the next week is paid.
                                            working_hours_accounting_balance_temp -= rd_new.WeeklyBalance;
                                            rd_new.WeeklyBalance = 0;
                                        }
                                        else
                                        {
                                            t.AccountRestDay50 += contyr_n_new;
                                            rd_new.WeeklyBalance -= contyr_n_new;
                                            working_hours_accounting_balance_temp -= contyr_n_new;
                                        }
                                        restdayDifference_temp2++;
                                    }
                                }

                                while (restdayDifference_temp2 < 0 && rd_new.WeeklyBalance > 0)
                                {
                                    if (rd_new.WeeklyBalance < contyr_n_new)
                                    {
                                        t.AccountRestDay100 += rd_new.WeeklyBalance;
                                        working_hours_accounting_balance_temp -= rd_new.WeeklyBalance;
                                        rd_new.WeeklyBalance = 0;
                                    }
                                    else
                                    {
                                        t.AccountRestDay100 += contyr_n_new;
                                        rd_new.WeeklyBalance -= contyr_n_new;
                                        working_hours_accounting_balance_temp -= contyr_n_new;
                                    }

                                    restdayDifference_temp2++;
                                }
                            }

                            if (rd_new.WeeklyBalance > 0)
                            {
                                t.AccountWorkDay50 = rd_new.WeeklyBalance;
                                working_hours_accounting_balance_temp -= rd_new.WeeklyBalance;
                                rd_new.WeeklyBalance = 0;
                            }

                            if (rd_new.CompensatePeriod == null)
                            {
                                rd_new.CompensatePeriod = new List<VTPortal.BLL.Entities.Zalrefen.WorktimeInfo.AccountingCompensatePeriodProperties>();
                            }
                            rd_new.CompensatePeriod.Add(t);

                            AccountCompRow acr = new AccountCompRow();

                            acr.PayrollId = usr.DisplayTorzssz;
                            acr.Name = usr.DisplayNev;
                            acr.AccountBalance = working_hours_accounting_balance;
                            acr.AccountBalanceComp = rd_new.WeeklyDifference;
                            // Balance left after this payout. Example: excess −2 with limit 20
                            // gives 18.
                            acr.AccountBalanceAfterComp = working_hours_accounting_balance_temp + acc_period_limit;
                            acr.AccountBalanceLimit = acc_period_limit;
                            acr.AccountOpenWeek = Helper.DateToString(rd_new.WeekStartDate);
                            acr.AccountRestDay100 = t.AccountRestDay100;
                            acr.AccountRestDay100JC = accountRestDay100Entitlement;
                            acr.AccountRestDay50 = t.AccountRestDay50;
                            acr.AccountRestDay50JC = accountRestDay50Entitlement;
                            acr.AccountWorkDay50 = t.AccountWorkDay50;
                            acr.AccountWorkDay50JC = accountWorkDay50Entitlement;
                            acr.BerAzon = usr.BerAzon.ToString();
                            acr.ModDate = Helper.DateToString(DateTime.Now);
                            acr.ModTime = DateTime.Now.ToLongTimeString().Replace(":", "");
                            acr.ModUserId = usr.UserId;


                            rd_new.CompRow = acr;
                        }

                        // Overwritten for every week walked, so these end as the last week reached
                        // before any break.
                        working_hours_accounting_weekly_diff = rd_new.WeeklyDifference;
                        working_hours_accounting_weekly_balance = rd_new.WeeklyBalance;
                    }
                }

                
            }

            // The returned weeks carry their compensation entries and any payout rows in CompRow.
            return accountingPeriodPropertiesList;
        }

        /// <summary>
        /// Finds Keret rule groups of a plan overlapping begin..end and stretches the range to
        /// them, setting is_worktime_frame. If groups exist but none overlaps, the flag is left as
        /// it was.
        /// </summary>
        private static void GetFrameByPlanId(ISession session, VTPCultureInfo culture, int temp_plan_id, ref DateTime begin, ref DateTime end)
        {
            DateTime tmp_begin = begin;
            DateTime tmp_end = end;

            // The four overlap tests below together are true exactly when the two intervals share
            // at least one day.
            IList<RuleGroup> rg_list = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, RuleGroupTypeEnum.Keret, temp_plan_id);

            if (rg_list.Count != 0)
            {

                foreach (RuleGroup rg in rg_list)
                {
                    //ha az időszak és a keret átfedi egymást
                    if ((tmp_begin >= rg.ValidFrom && tmp_begin <= rg.ValidTo) ||
                        (tmp_end >= rg.ValidFrom && tmp_end <= rg.ValidTo) ||
                        (rg.ValidFrom >= tmp_begin && rg.ValidFrom <= tmp_end) ||
                        (rg.ValidTo >= tmp_begin && rg.ValidTo <= tmp_end))
                    {
                        // begin only moves earlier, to the group's start; end is replaced by each
                        // overlapping group's end, so the last overlapping group decides it.
                        if (begin >= rg.ValidFrom)
                        {
                            begin = rg.ValidFrom;
                        }

                        end = (DateTime)rg.ValidTo;

                        is_worktime_frame = true;
                    }
                }
            }
            else
            {
                // With no Keret groups the flag is cleared.
                is_worktime_frame = false;
            }
        }

        /// <summary>
        /// Same frame lookup based on the user's BerAzon frame periods. It also reads the break and
        /// absence settings of the matching frame, and later matching frames overwrite the earlier
        /// ones' end and settings.
        /// </summary>
        private static void GetFrameByBerAzon(ISession session, VTPCultureInfo culture, int ber_azon, ref DateTime begin, ref DateTime end)
        {
            DateTime tmp_begin = begin;
            DateTime tmp_end = end;

            // The overlap tests use the original begin and end, kept in tmp_begin and tmp_end, so
            // moving begin does not change which frames match.
            IList<FramePeriod> rg_list = WpRuleManager.GetWorkframePeriodListByBerazon(culture, session, ber_azon);

            if (rg_list.Count != 0)
            {
                foreach (FramePeriod r in rg_list)
                {
                    DateTime tmp_valid_from = Helper.StringToDate(r.ValidFrom);
                    // Frame end: the rule group's end when ValidTo is blank, otherwise the earlier
                    // of ValidTo and the rule group's end.
                    DateTime tmp_valid_to = DateTime.Today; 
                    
                    if (r.ValidTo.Trim() == "")
                    {
                        tmp_valid_to = (DateTime)r.WpPlanRuleGroup.ValidTo; 
                    }
                    else
                    {
                        tmp_valid_to = Helper.StringToDate(r.ValidTo);

                        if (r.WpPlanRuleGroup.ValidTo < tmp_valid_to)
                        {
                            tmp_valid_to = (DateTime)r.WpPlanRuleGroup.ValidTo;
                        }
                    }

                    //ha az időszak és a keret átfedi egymást
                    if ((tmp_begin >= tmp_valid_from && tmp_begin <= tmp_valid_to) ||
                        (tmp_end >= tmp_valid_from && tmp_end <= tmp_valid_to) ||
                        (tmp_valid_from >= tmp_begin && tmp_valid_from <= tmp_end) || 
                        (tmp_valid_to >= tmp_begin && tmp_valid_to <= tmp_end))
                    {
                        // begin only moves earlier, to the frame start.
                        if (begin >= tmp_valid_from)
                        {
                            begin = tmp_valid_from;
                        }

                        // A single-day query, or a query ending in an earlier month than the
                        // frame, keeps its own end; otherwise the frame end is used. Example: the
                        // query ends in month m and the frame in m + 2, so the query end stays.
                        if (tmp_begin == tmp_end || (tmp_end.Year * 12 + tmp_end.Month) < (tmp_valid_to.Year * 12 + tmp_valid_to.Month))
                        {
                            end = tmp_end;
                        }
                        else
                        {
                            end = tmp_valid_to;
                        }

                        // Both settings must exist in the group's RuleSettingsList, since the
                        // result of Find is dereferenced directly. A ValueNumber of "1" turns the
                        // option on.
                        RuleSettings rs_include_break = r.WpPlanRuleGroup.RuleSettingsList.Find(delegate(RuleSettings rs) { return rs.RuleValue.WpRule.ControlName == "chkIncludeWorktimeBreak"; });
                        string rs_include_break_value = rs_include_break.RuleValue.ValueNumber;
                        is_include_break = rs_include_break_value == "1" ? true : false;

                        RuleSettings rs_absence_from_assignement = r.WpPlanRuleGroup.RuleSettingsList.Find(delegate(RuleSettings rs) { return rs.RuleValue.WpRule.ControlName == "chkAbsenceFromAssignement"; });
                        string rs_absence_from_assignement_value = rs_absence_from_assignement.RuleValue.ValueNumber;
                        is_absence_from_assignement = rs_absence_from_assignement_value == "1" ? true : false;

                        // Set only inside the overlap branch, so frames that exist but do not
                        // overlap leave the flag as the caller reset it.
                        is_worktime_frame = true;
                    }
                }
            }
            else
            {
                // With no frame periods at all, the flag is cleared.
                is_worktime_frame = false;
            }
        }

        /// <summary>
        /// Finds Számlanyitás rule groups of a plan overlapping begin..end. It moves begin back to
        /// the group start, pushes end forward to Sunday, and returns the group's week length
        /// through period_term_weeks.
        /// </summary>
        private static void GetAccountingPeriodByPlanId(ISession session, VTPCultureInfo culture, int temp_plan_id, ref DateTime begin, ref DateTime end, ref int period_term_weeks)
        {
                DateTime tmp_begin = begin;
                DateTime tmp_end = end;

                AccountingPeriodRuleProperties ap = null;

                // Same four-way overlap test as the frame lookups, against each group's validity.
                IList<RuleGroup> rg_list = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, RuleGroupTypeEnum.Számlanyitás, temp_plan_id);

                if (rg_list.Count != 0)
                {
                    foreach (RuleGroup rg in rg_list)
                    {
                        //ha a számfejtési intervallum és a keret átfedi egymást
                        if ((tmp_begin >= rg.ValidFrom && tmp_begin <= rg.ValidTo) ||
                            (tmp_end >= rg.ValidFrom && tmp_end <= rg.ValidTo) ||
                            (rg.ValidFrom >= tmp_begin && rg.ValidFrom <= tmp_end) ||
                            (rg.ValidTo >= tmp_begin && rg.ValidTo <= tmp_end))
                        {
                            if (begin >= rg.ValidFrom)
                            {
                                begin = rg.ValidFrom;
                            }

                            // Extends end to the following Sunday so the last week is complete.
                            while (end.DayOfWeek != DayOfWeek.Sunday)
                            {
                                end = end.AddDays(1);
                            }

                            is_account_period = true;

                            // The week length comes from the group's settings via
                            // FillAccountingPeriodRule; with several overlapping groups the last
                            // one wins.
                            ap = WpRuleControlManager.FillAccountingPeriodRule(rg.RuleSettingsList, rg.ValidFrom, rg.ValidTo);
                            m_period_term_weeks = ap.APPeriodInWeeks;
                            period_term_weeks = m_period_term_weeks;
                        }
                    }
                }
                else
                {
                    // With no groups the flag is cleared; groups that exist but do not overlap
                    // leave it unchanged.
                    is_account_period = false;
                }
        }

        /// <summary>
        /// Accounting-period lookup based on the user's BerAzon periods. It widens the range to
        /// whole weeks from the period start, returns the week length, and reads the
        /// chkAccountingAbsenceFromAssignement setting.
        /// </summary>
        private static void GetAccountingPeriodBerAzon(ISession session, VTPCultureInfo culture, int ber_azon, ref DateTime begin, ref DateTime end, ref int period_term_weeks)
        {
            DateTime tmp_begin = begin;
            DateTime tmp_end = end;

            AccountingPeriodRuleProperties ap = null;

            IList<FramePeriod> rg_list = WpRuleManager.GetAccountingPeriodListByBerazon(culture, session, ber_azon);

            if (rg_list.Count != 0)
            {
                foreach (FramePeriod r in rg_list)
                {
                    DateTime tmp_valid_from = Helper.StringToDate(r.ValidFrom);

                    // A blank ValidTo is replaced by the fixed date constant, so the period stays
                    // valid to that date.
                    DateTime tmp_valid_to = r.ValidTo.Trim() == "" ? Helper.StringToDate("21001231") : Helper.StringToDate(r.ValidTo);

                    //ha a számfejtési intervallum eleje a keretbe esik vagy 
                    if ((tmp_begin >= tmp_valid_from && tmp_begin <= tmp_valid_to) ||
                        //ha a számfejtési intervallum vége a keretbe esik vagy
                        (tmp_end >= tmp_valid_from && tmp_end <= tmp_valid_to) ||
                        //ha a keret kezdete az intervallumba esik vagy
                        (tmp_valid_from >= tmp_begin && tmp_valid_from <= tmp_end) ||
                        //ha a keret vége az intervallumba esik
                        (tmp_valid_to >= tmp_begin && tmp_valid_to <= tmp_end))
                    {
                        // begin only moves earlier, to the period start.
                        if (begin >= tmp_valid_from)
                        {
                            begin = tmp_valid_from;
                        }


                        // Extends end to the following Sunday so the last week is complete; an end
                        // already on Sunday stays.
                        if (end.DayOfWeek != DayOfWeek.Sunday)
                        {
                            while (end.DayOfWeek != DayOfWeek.Sunday)
                            {
                                end = end.AddDays(1);
                            }
                        }

                        is_account_period = true;

                        // The week length comes from the rule group's settings; with several
                        // overlapping periods the last one wins.
                        ap = WpRuleControlManager.FillAccountingPeriodRule(r.WpPlanRuleGroup.RuleSettingsList, tmp_valid_from, tmp_valid_to);
                        m_period_term_weeks = ap.APPeriodInWeeks;
                        period_term_weeks = m_period_term_weeks;

                        // The setting must exist in the group's list, since Find's result is
                        // dereferenced. This overwrites the value GetFrameByBerAzon would set,
                        // though the two lookups run for different users' modes.
                        RuleSettings rs_AccountingAbsenceFromAssignment = r.WpPlanRuleGroup.RuleSettingsList.Find(delegate(RuleSettings rs) { return rs.RuleValue.WpRule.ControlName == "chkAccountingAbsenceFromAssignement"; });
                        string rs_AccountingAbsenceFromAssignment_value = rs_AccountingAbsenceFromAssignment.RuleValue.ValueNumber;
                        is_absence_from_assignement = rs_AccountingAbsenceFromAssignment_value == "1" ? true : false;
                    }
                }
            }
            else
            {
                // With no periods the flag is cleared.
                is_account_period = false;
            }
        }

        /// <summary>
        /// Returns the plan settings of the first rule group, in list order, whose
        /// ValidFromTemp..ValidToTemp covers the day, or null when none does.
        /// </summary>
        private static WorktimePlanRuleProperties GetDailyPlanRules(IList<RuleGroup> plan_rules, DateTime act_day)
        {
            WorktimePlanRuleProperties planSettingRow = null;

            // The loop stops at the first covering group, so the list order set up in
            // GetWorktimeInfoByUser decides between overlapping assignments.
            foreach (RuleGroup plan_rule in plan_rules)
            {
                //Ha az adott napra érvényes a munkarend
                if (plan_rule.ValidFromTemp <= act_day && plan_rule.ValidToTemp >= act_day)
                {
                    //Ha még nincs munkarend
                    if (planSettingRow == null)
                    {
                        // Settings are rebuilt from the group's RuleSettingsList on every call;
                        // nothing is cached between days.
                        planSettingRow = WpRuleControlManager.FillWorktimPlanRule(plan_rule.RuleSettingsList, plan_rule.ValidFromTemp, plan_rule.ValidToTemp);
                    }
                    //Ha van már munkarend, de más kezdettel
                    else if (planSettingRow.PRBegin <= act_day &&
                         planSettingRow.PREnd  >= act_day && 
                         planSettingRow.PRBegin != plan_rule.ValidFromTemp)
                    {
                        planSettingRow = WpRuleControlManager.FillWorktimPlanRule(plan_rule.RuleSettingsList, plan_rule.ValidFromTemp, plan_rule.ValidToTemp);
                    }
                    break;
                }
                else
                    continue;
            }

            return planSettingRow;
        }

        /// <summary>
        /// Reads the time-bank limits for a plan from the template table. It returns true only when
        /// an entry for the plan exists and both limit texts are non-blank.
        /// </summary>
        private static bool GetTimeBankTemplateFromKodoloJ(int temp_plan_id, ref double transfer_max, ref double transfer_min, ref double yearly_max)
        {
            IList l = PortalRightsManager.GetTimeBankTemplateFromKodoloJ();

            if (l != null)
            {
                foreach (OpusKodoloJ k in l)
                {
                    // The entry is matched by its Csoport2 text against the plan id written as a
                    // string.
                    if (k.Csoport2 == temp_plan_id.ToString())
                    {
                        // A blank limit text means no time bank for this plan, even when the entry
                        // exists.
                        if (k.Szoveg.Trim() == "" || k.Csoport3.Trim() == "")
                        {
                            return false;
                        }

                        transfer_max = Convert.ToDouble(k.Szoveg);
                        transfer_min = Convert.ToDouble(k.Csoport3);
                        yearly_max = Convert.ToDouble(k.Ertek);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only decides is_timebank and fills the limits. The session, culture and date parameters
        /// are not used, so begin and end come back unchanged.
        /// </summary>
        private static void GetTimeBankByPlanId(ISession session, VTPCultureInfo culture, int temp_plan_id, ref DateTime begin, ref DateTime end, ref double transfer_max, ref double transfer_min, ref double yearly_max)
        {
            is_timebank = GetTimeBankTemplateFromKodoloJ(temp_plan_id, ref transfer_max, ref transfer_min, ref yearly_max);
        }

        /// <summary>
        /// Stored time-bank rows for one year-month, turned into TimeBankRow objects.
        /// </summary>
        private static IList<TimeBankRow> GetTimeBankList(ISession session, VTPCultureInfo culture, string actMonth, VTPortal.BLL.Entities.User usr)
        {
            IList<HwTimebank> list = VTPortal.DAL.DAO.PortalWorkTimeManager.GetTimeBankList(session, actMonth, usr.BerAzon);
            IList<TimeBankRow> rtnValue = new List<TimeBankRow>();
            foreach (HwTimebank rd in list)
            {
                // Status is mapped by parsing its string form as a TimeBankStatusEnum name, so the
                // stored value must match an enum member.
                TimeBankRow tbr = new TimeBankRow(culture, usr, rd.LegalHours.ToString(), rd.AssignmentHours.ToString(), rd.WorkingHours.ToString(),
                    rd.AbsenceHours.ToString(), rd.CompensationHours.ToString(), rd.CarriedHours.ToString(), rd.Balance.ToString(), rd.TransferableHours.ToString(), 
                    rd.BalancePeriod, (TimeBankStatusEnum)Enum.Parse(typeof(TimeBankStatusEnum), rd.Status.ToString()));
                rtnValue.Add(tbr);
            }

            return rtnValue;
        }

        /// <summary>
        /// Stored rows from the first month of actMonth's year up to actMonth, excluding actMonth's
        /// own row.
        /// </summary>
        private static IList<TimeBankRow> GetTimeBankYearlyList(ISession session, VTPCultureInfo culture, string actMonth, VTPortal.BLL.Entities.User usr)
        {
            // The first four characters of actMonth are the year, so appending "01" gives its
            // first month.
            IList<HwTimebank> list = VTPortal.DAL.DAO.PortalWorkTimeManager.GetTimeBankYearlyList(session, actMonth.Substring(0, 4) + "01", actMonth, usr.BerAzon);
            IList<TimeBankRow> rtnValue = new List<TimeBankRow>();
            foreach (HwTimebank rd in list)
            {
                // Leaving out the month being calculated keeps it from counting toward its own
                // yearly total.
                if (actMonth != rd.BalancePeriod)
                {
                    TimeBankRow tbr = new TimeBankRow(culture, usr, rd.LegalHours.ToString(), rd.AssignmentHours.ToString(), rd.WorkingHours.ToString(),
                        rd.AbsenceHours.ToString(), rd.CompensationHours.ToString(), rd.CarriedHours.ToString(), rd.Balance.ToString(), rd.TransferableHours.ToString(), 
                        rd.BalancePeriod, (TimeBankStatusEnum)Enum.Parse(typeof(TimeBankStatusEnum), rd.Status.ToString()));
                    rtnValue.Add(tbr);
                }
            }

            return rtnValue;
        }

        /// <summary>
        /// Stored compensation rows for a whole month: from actMonth's first day to its last day.
        /// </summary>
        private static IList<AccountCompRow> GetAccountCompRowList(ISession session, VTPCultureInfo culture, string actMonth, VTPortal.BLL.Entities.User usr, string accountRestDay50Entitlement, string accountRestDay100Entitlement, string accountWorkDay50Entitlement)
        {
            // actMonth plus "01" is the first day; adding a month and subtracting a day gives the
            // last.
            string period_temp_start = actMonth + "01";
            DateTime tmp_from_date = Helper.StringToDate(period_temp_start);
            string tmp_to_date = Helper.DateToString(tmp_from_date.AddMonths(1).AddDays(-1));

            IList<HwAccountComp> accountCompList = VTPortal.DAL.DAO.PortalWorkTimeManager.GetAccountCompList(session, period_temp_start, tmp_to_date, usr.BerAzon);
            IList<AccountCompRow> rtnValue = new List<AccountCompRow>();


            foreach (HwAccountComp rd in accountCompList)
            {
                AccountCompRow acr = new AccountCompRow(session, rd, culture,
                        usr, rd.Id, rd.FramePeriodId, 
                        rd.AccountBalanceLimit, rd.AccountBalance, rd.AccountBalanceComp, rd.AccountBalanceLimit, rd.AccountOpenWeek, rd.AccountRestDay50,
                        accountRestDay50Entitlement, rd.AccountRestDay100, accountRestDay100Entitlement, rd.AccountWorkDay50, accountWorkDay50Entitlement,
                        rd.ModDate, rd.ModTime, rd.ModUserId, rd.Transmitted.ToString(), rd.TranDate, rd.TranTime, (AccountCompStatusEnum)rd.Status);
                rtnValue.Add(acr);
            }

            return rtnValue;
        }

        /// <summary>
        /// Stored compensation rows of the user between two date strings, turned into
        /// AccountCompRow objects for GetInfoAccountingPeriod to match against weeks.
        /// </summary>
        private static IList<AccountCompRow> GetAccountCompRowListByUser(ISession session, VTPCultureInfo culture, string fromDate, string toDate, VTPortal.BLL.Entities.User usr, string accountRestDay50Entitlement, string accountRestDay100Entitlement, string accountWorkDay50Entitlement)
        {
            IList<HwAccountComp> accountCompList = VTPortal.DAL.DAO.PortalWorkTimeManager.GetAccountCompList(session, fromDate, toDate, usr.BerAzon);
            IList<AccountCompRow> rtnValue = new List<AccountCompRow>();

            foreach (HwAccountComp rd in accountCompList)
            {
                AccountCompRow acr = new AccountCompRow(session, rd, culture,
                        usr, rd.Id, rd.FramePeriodId,
                        rd.AccountBalanceLimit, rd.AccountBalance, rd.AccountBalanceComp, rd.AccountBalanceLimit, rd.AccountOpenWeek, rd.AccountRestDay50,
                        accountRestDay50Entitlement, rd.AccountRestDay100, accountRestDay100Entitlement, rd.AccountWorkDay50, accountWorkDay50Entitlement,
                        rd.ModDate, rd.ModTime, rd.ModUserId, rd.Transmitted.ToString(), rd.TranDate, rd.TranTime, (AccountCompStatusEnum)rd.Status);
                rtnValue.Add(acr);
            }

            return rtnValue;
        }

        /// <summary>
        /// Weekend allowance rows of the user for the range, requested with a fixed code from
        /// PortalWorkTimeManager.
        /// </summary>
        private static IList<OpusElofeldExt> GetElofeldWeekendAllowanceListByUser(ISession session, VTPCultureInfo culture, string fromDate, string toDate, VTPortal.BLL.Entities.User usr)
        {
            IList<OpusElofeldExt> weekEndAllowenceList = VTPortal.DAL.DAO.PortalWorkTimeManager.GetElofeldWeekendAllowanceList(session, fromDate, toDate, usr.BerAzon, "1624");
            return weekEndAllowenceList; 
        }

        /// <summary>
        /// Contractual daily hours for a day from the rule group valid on it; 0 when no group
        /// covers the day.
        /// </summary>
        private static double GetContractualWorkingHours(IList<RuleGroup> planRule, DateTime actDate)
        {
            double workingHours = 0;

            WorktimePlanRuleProperties workplanRule = GetDailyPlanRules(planRule, actDate);
            if (workplanRule != null)
            {
                // With PRContractualWorkingHours equal to Nein, the daily figure is used as it is.
                if (workplanRule.PRContractualWorkingHours == ContractualWorkingHoursEnum.Nein)
                {
                    workingHours = workplanRule.PRDailyWorkingHours;
                }
                else
                {
                    // Otherwise the weekly figure is spread over five days. Example: 40 / 5 = 8.
                    workingHours = workplanRule.PRWeeklyWorkingHours / 5;
                }
            }

            return workingHours;
        }

        /// <summary>
        /// True only when the rule group valid on the day has PRWorkingDayDefinition equal to
        /// Nachtschichtarbeit; false when none covers the day.
        /// </summary>
        private static bool GetWithoutBreak24(IList<RuleGroup> planRule, DateTime actDate)
        {
            WorktimePlanRuleProperties workplanRule = GetDailyPlanRules(planRule, actDate);
            bool withoutBreak24 = false;
            if (workplanRule != null)
            {
                if (workplanRule.PRWorkingDayDefinition == WorkingDayDefinitionEnum.Nachtschichtarbeit)
                {
                    withoutBreak24 = true;
                }
                else
                {
                    withoutBreak24 = false;
                }
            }

            return withoutBreak24;
        }

        /// <summary>
        /// Non-deleted OpusFolyJar rows with JogcimKod "401" for the user's OpusJogviszonyber that
        /// overlap kezd..vege, ordered by JogcimKezdete.
        /// </summary>
        private static IList<OpusFolyJar> GetOpusFolyJarByUser(ISession session, VTPortal.BLL.Entities.User user, string kezd, string vege)
        {
            IList<OpusFolyJar> ret;
            ICriteria crit = null;
            string order = "JogcimKezdete";

            // Ascending order by start matters because callers take the first row covering a day
            // as that day's hours.
            crit = session.CreateCriteria(typeof(OpusFolyJar))
                .AddOrder(new Order(order, true))                
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Eq("JogcimKod", "401"))
                .Add(Restrictions.Eq("OpusJogviszonyber", user.OpusJogviszonyber));

            // Adds the range condition through CriteriaHelper.GenerateOverlappingCriteria on
            // JogcimKezdete and JogcimVege.
            crit = VTPortal.DAL.DALHelper.CriteriaHelper.GenerateOverlappingCriteria(crit, typeof(OpusFolyJar), session, "JogcimKezdete", "JogcimVege", kezd, vege);

            ret = crit.List<OpusFolyJar>();

            return ret;
        }
    }
}
