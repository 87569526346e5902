/*
 * Builds holiday views for users. It pulls raw rows through PortalHolidayManager and related data
 * managers, then wraps them in BLL entities such as Holiday and HolidayHistory. GetHolidayLists is
 * the central path: it turns a year and month-range filter into date strings, loads calendar days,
 * work-schedule rows, absences, stored holiday rows, attendance and plan values, and builds one
 * Holiday per calendar day. GetHolidaystatisticsForDiagram calls it once per user per month and
 * folds the results into running monthly totals. Every query runs on the session the constructors
 * install, and the culture they store feeds every entity built here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;

using System.Linq;

using Exception = System.Exception;

using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;
using VTPortal.BLL.Entities;
using VTPortal.DAL.Entities;
using NHibernate;
using NHibernate.Criterion;
using Resources;
using ZalreFen.RulesLawController.Interface;
using ZalreFen.RulesLawController;
using VTPortal.Common.Extensions;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.Enums;

namespace VTPortal.BLL.Management
{
    public class HolidayManager : ManagerBase
    {
        private PortalManager m_portalManager;

        public HolidayManager(PortalManager portalManager)
        {
            var  portalMngr = portalManager;
            // The inherited session is already open when this runs, so it is closed before it is
            // replaced by the portal manager's session; all later calls then share the caller's
            // session and culture.
            m_session.Close();
            m_session = portalMngr.ISession;
            m_culture = portalMngr.Culture;
        }

        public HolidayManager(ISession session, VTPCultureInfo culture)
        {
            // Same session swap as the other constructor, for callers that already hold a session
            // and culture rather than a PortalManager.
            m_session.Close();
            m_session = session;
            m_culture = culture;
        }

        public override void Initialize()
        {
          
        }

        /// <summary>
        /// Walks every employment relation of the user's DAL record and fetches that year's history
        /// rows for each one. Each row is wrapped in a HolidayHistory, and the results are grouped
        /// by the relation's BerAzon. A relation with no rows gets no key at all, so callers should
        /// use TryGetValue. Two relations sharing one BerAzon would make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public virtual IDictionary<int, IList<HolidayHistory>> GetHolidayHistoryList(
           User user, int year)
        {
            IDictionary<int, IList<HolidayHistory>> retval = new Dictionary<int, IList<HolidayHistory>>();

            IList<OpusJogviszonyber> jogviszonyberList
                = user.GetDalUser().OpusTorzs.OpusJogviszonyberList;

            foreach (OpusJogviszonyber jogviszonyber in jogviszonyberList)
            {
                IList<HwHolidayHistory> historyList =
                        PortalHolidayManager.GetHolidayHistoryList(m_session, jogviszonyber, year, 0, 0);

                IList<HolidayHistory> retHolidayHistoryList = new List<HolidayHistory>();

                if (historyList.Count > 0)
                {
                    foreach (HwHolidayHistory historyData in historyList)
                    {
                        retHolidayHistoryList.Add(new HolidayHistory(m_session, m_culture, historyData));
                    }

                    retval.Add(jogviszonyber.BerAzon, retHolidayHistoryList);
                }
            }

            return retval;
        }

        /// <summary>
        /// Counts the distinct ModDate values whose ModDate plus dayOffset falls on or after the
        /// row's Day. Example: ModDate 20230301 and Day 20230303 count with offset 2 (20230303
        /// &gt;= 20230303) but not with offset 1. A ModDate is recorded only when a row qualifies,
        /// so a later row with the same ModDate is still tested.
        /// </summary>
        public int GetHolidayRemainingInstantTimes(int berAzon, int year, int dayOffset)
        {
            // The query compares status codes as strings, so the enum's integer value is passed in
            // text form.
            string sHolidaystatusName = ((int)SzabadsagAllapotokEnum.Elutasitva).ToString();

            IList<HwHolidayHistory> holidayHistoryList
                = PortalHolidayManager.GetHolidayHistoryListByJogviszonyber(m_session, berAzon, year, sHolidaystatusName);

            List<string> remainingInstantTimeModDateList = new List<string>();

            foreach (HwHolidayHistory holidayHistory in holidayHistoryList)
            {
                if (remainingInstantTimeModDateList.Contains(holidayHistory.ModDate))
                    continue;

                DateTime holidayDate = Helper.StringToDate(holidayHistory.Day);
                DateTime modDateWithOffset = Helper.StringToDate(holidayHistory.ModDate).AddDays(dayOffset);
                
                if (modDateWithOffset.CompareTo(holidayDate) >= 0)
                {
                    remainingInstantTimeModDateList.Add(holidayHistory.ModDate);
                }
            }

            return remainingInstantTimeModDateList.Count;
        }

        /// <summary>
        /// Issuing uses this manager's own session, while SaveHolidayPassRevoke below takes the
        /// session from its caller. Both pass the inherited logged-in user id.
        /// </summary>
        public virtual bool SaveHolidayPassIssue(HolidayBlock holidayBlock, int issueUserId)
        {
            return holidayBlock.Issue(m_loggedUserID, m_session, issueUserId);
        }

        public virtual bool SaveHolidayPassRevoke(HolidayBlock holidayBlock, ISession session, int revokeUserId)
        {
            return holidayBlock.Revoke(m_loggedUserID, session, revokeUserId);
        }

        public virtual HolidayPass GetHolidayPassById(int passId)
        {
            // The DAL pass is wrapped without a null check, so the HolidayPass constructor
            // receives whatever the lookup returns.
            return new HolidayPass(
                       m_session, PortalHolidayManager.GetHolidayPassById(m_session, passId));
        }

        /// <summary>
        /// Produces twelve HolidayStatistics entries, keyed by month 1..12, shared by all users in
        /// the list. For each user and month, it adds the yearly entitlement to UsableHolidayCount
        /// and counts the month's holiday days into UsedHolidayCount. UsedHolidayCount is then
        /// turned into a running total. UsableHolidayCount is not accumulated, so each month holds
        /// the summed entitlement of the users counted for that month. An empty userList returns an
        /// empty dictionary.
        /// </summary>
        public virtual Dictionary<int, HolidayStatistics> GetHolidaystatisticsForDiagram(List<User> userList,
                                                                                         SearchFilterParams filterParam)
        {
            var statisticsDictionary = new Dictionary<int, HolidayStatistics>();
            // One filter object is reused for every call. Only the year is copied from the caller;
            // both month fields are overwritten before each GetHolidayLists call.
            SearchFilterParams filtAkt = new SearchFilterParams();
            filtAkt.SelectedEv = filterParam.SelectedEv;

            // Entitlement uses the filter's year, but the used/planned split below uses the target
            // year and month from Parameters, which can differ.
            var yearNow = Convert.ToInt32(filterParam.SelectedEv);
            var monthNow = Parameters.GetTargyho();
            var actualYear = Parameters.GetTargyev();
            // First day of the target month. Days before it count as used only in final-looking
            // states, and days from it onward also count in Rogzitve and Leadva states.
            var now = new DateTime(actualYear, monthNow, 1);


            foreach (var user in userList)
            {
                for (var itMonth = 1; itMonth <= 12; itMonth++)
                {
                    HolidayStatistics hs;
                    if (statisticsDictionary.ContainsKey(itMonth))
                    {
                        hs = statisticsDictionary[itMonth];
                    }
                    else
                    {
                        hs = new HolidayStatistics();
                        statisticsDictionary.Add(itMonth, hs);
                    }

                    var kilepesDate = new DateTime();

                    // Entitlement is skipped only when the user has an exit date for their own
                    // BerAzon whose month is earlier than itMonth. Only the month is compared, not
                    // the year. Example: an exit in March still counts for month 3 and is skipped
                    // for months 4 to 12.
                    if (!(user.KilepesList.Count > 0 &&
                          user.KilepesList.TryGetValue(user.BerAzon, out kilepesDate) && kilepesDate.Month < itMonth))
                    {
                        hs.UsableHolidayCount += user.GetHolidayPerYearByBerAzon(user.BerAzon, yearNow);
                    }
                    filtAkt.SelectedTargyhonaptol = itMonth.ToString();
                    filtAkt.SelectedTargyhonapig = itMonth.ToString();

                    // A month with no calendar data makes GetHolidayLists throw BLLException,
                    // which is not caught here and aborts the whole statistic.
                    var holidayLists = GetHolidayLists(filtAkt, user);

                    if (holidayLists != null)
                    {
                        foreach (KeyValuePair<int, IDictionary<DateTime, Holiday>> berAzonHolidays in holidayLists)
                        {
                            foreach (KeyValuePair<DateTime, Holiday> dayHoliday in berAzonHolidays.Value)
                            {
                                if (dayHoliday.Key < now)
                                {
                                    if (dayHoliday.Value.SzabadsagAllapot == SzabadsagAllapotokEnum.Jovahagyva ||
                                        dayHoliday.Value.SzabadsagAllapot == SzabadsagAllapotokEnum.Felhasznalva ||
                                        dayHoliday.Value.SzabadsagAllapot == SzabadsagAllapotokEnum.Lezarva)
                                    {
                                        hs.UsedHolidayCount += 1;
                                    }
                                }
                                else
                                {
                                    if (dayHoliday.Value.SzabadsagAllapot == SzabadsagAllapotokEnum.Jovahagyva ||
                                        dayHoliday.Value.SzabadsagAllapot == SzabadsagAllapotokEnum.Felhasznalva ||
                                        dayHoliday.Value.SzabadsagAllapot == SzabadsagAllapotokEnum.Rogzitve ||
                                        dayHoliday.Value.SzabadsagAllapot == SzabadsagAllapotokEnum.Leadva)
                                    {
                                        
                                            hs.UsedHolidayCount += 1;
                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Months are walked in ascending order, so each month adds a predecessor that has
            // already been accumulated. Example: monthly counts 2, 3, 1 become 2, 5, 6.
            for (var itMonth = 1; itMonth <= statisticsDictionary.Count; itMonth++)
            {
                HolidayStatistics hs;
                if (itMonth > 1 && statisticsDictionary.TryGetValue(itMonth - 1, out hs))
                {
                    statisticsDictionary[itMonth].UsedHolidayCount += hs.UsedHolidayCount;
                }
            }

            return statisticsDictionary;
        }

        /// <summary>
        /// Zero-based paging over one relation's history, found by usr.BerAzon. The range runs from
        /// pageNumber*pageSize up to, but not including, (pageNumber+1)*pageSize. Example: pageSize
        /// 10 and pageNumber 2 return rows 20..29. With pageSize 0 the first row already reaches
        /// toIndex, so an empty list is returned.
        /// </summary>
        public virtual IList<HolidayHistory> GetHolidayHistoryList(
           User usr, int year, int pageSize, int pageNumber)
        {
            int fromIndex = pageNumber * pageSize;
            int toIndex = (pageNumber + 1) * pageSize;
            int i = 0;

            IList<HolidayHistory> retval = new List<HolidayHistory>();

            OpusJogviszonyber jogviszonyber = PortalDataManager.GetOpusJogviszonyberByBerazon(m_session, usr.BerAzon);

            IList<HwHolidayHistory> historyList =
                    PortalHolidayManager.GetHolidayHistoryList(m_session, jogviszonyber, year, 0, 0);

            if (historyList.Count > 0)
            {
                foreach (HwHolidayHistory historyData in historyList)
                {
                    if (i >= fromIndex && i < toIndex)
                    {
                        retval.Add(new HolidayHistory(m_session, m_culture, historyData));
                    }

                    i++;

                    // Once the last wanted index is passed, the method stops early instead of
                    // walking the rest of the list.
                    if (i >= toIndex)
                    {
                        return retval;
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Collects work-schedule days from every non-deleted schedule link (Torolt "0") whose
        /// validity overlaps [datumElso, datumUtolso]. An empty or single-space ErvVege2 counts as
        /// open-ended. Each link's range is clipped to the intersection before its rows are loaded.
        /// Dates are compared as strings, which orders correctly for the yyyyMMdd strings
        /// GetHolidayLists builds. SortedDictionary.Add throws if two links yield the same day.
        /// </summary>
        public IDictionary<DateTime, OpusMunkarend> GetActiveOpusMunkarendDictByJogviszonyber(
            OpusJogviszonyber jogviszonyber, string datumElso, string datumUtolso)
        {
            IDictionary<DateTime, OpusMunkarend> retval = new SortedDictionary<DateTime, OpusMunkarend>();

            foreach (OpusMKapcs kapcsolat in jogviszonyber.OpusMKapcsList)
            {
                if (kapcsolat.ErvKezd.CompareTo(datumUtolso) <= 0 && kapcsolat.Torolt.Equals("0"))
                {
                    if (string.IsNullOrEmpty(kapcsolat.ErvVege2) || kapcsolat.ErvVege2.Equals(" ")
                        || kapcsolat.ErvVege2.CompareTo(datumElso) >= 0)
                    {
                        // Later of the link start and the requested start.
                        string datumKezd
                            = Helper.ComputeOpusDBStringDateMax(kapcsolat.ErvKezd, datumElso);
                        // Earlier of the link end and the requested end.
                        string datumVege
                            = Helper.ComputeOpusDBStringDateMin(kapcsolat.ErvVege2, datumUtolso);

                        IList<OpusMunkarend> munkarendList =
                            PortalHolidayManager.GetMunkarendList(m_session, datumKezd, datumVege, kapcsolat);

                        foreach (OpusMunkarend munkarend in munkarendList)
                        {
                            retval.Add(Helper.StringToDate(munkarend.Datum), munkarend);
                        }
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Loads stored holiday rows for one relation in the range and keys them by parsed day, in
        /// date order. When several rows share a day, the first one returned is kept and the rest
        /// are ignored.
        /// </summary>
        public IDictionary<DateTime, HwHoliday> GetHolidayDictByJogviszonyber(
            OpusJogviszonyber jogviszonyber, string datumElso, string datumUtolso)
        {
            IList<HwHoliday> szabadsagDayJogviszonyberDictList
                = PortalHolidayManager.GetHolidayListByJogviszonyber(m_session, jogviszonyber, datumElso, datumUtolso);

            IDictionary<DateTime, HwHoliday> retval = new SortedDictionary<DateTime, HwHoliday>();

            foreach (HwHoliday szabadsagDayJogviszonyber in szabadsagDayJogviszonyberDictList)
            {
                DateTime day = Helper.StringToDate(szabadsagDayJogviszonyber.Day);

                if (!retval.ContainsKey(day))
                {
                    retval.Add(day, szabadsagDayJogviszonyber);
                }
            }

            return retval;
        }

        /// <summary>
        /// Batched form of GetApprovedHolidayDictByBerAzon, using a single query for all ids. Only
        /// rows in the Jovahagyva or Felhasznalva status are kept. An id missing from the query
        /// result gets no key, while an id whose rows are all filtered out gets an empty
        /// dictionary. A duplicate id in berAzonList makes Add throw.
        /// </summary>
        public IDictionary<int, IDictionary<DateTime, HwHoliday>> GetApprovedHolidayDictByBerAzonList(List<int> berAzonList, 
            string datumElso, string datumUtolso)
        {
            IDictionary<int, IList<HwHoliday>> szabadsagDayJogviszonyberDictOrig
                = PortalHolidayManager.GetHolidayListByJogviszonyberList(m_session, berAzonList, datumElso, datumUtolso);
            IDictionary<int, IDictionary<DateTime, HwHoliday>> retval = new Dictionary<int, IDictionary<DateTime, HwHoliday>>();
            foreach (int berAzon in berAzonList)
            {
                IList<HwHoliday> szabadsagDayJogviszonyberDictList = null;
                if (szabadsagDayJogviszonyberDictOrig.TryGetValue(berAzon, out szabadsagDayJogviszonyberDictList))
                {
                    IDictionary<DateTime, HwHoliday> resultItem = new SortedDictionary<DateTime, HwHoliday>();

                    foreach (HwHoliday szabadsagDayJogviszonyber in szabadsagDayJogviszonyberDictList)
                    {
                        if (szabadsagDayJogviszonyber.HolidayStatus != ((int)SzabadsagAllapotokEnum.Jovahagyva).ToString() &&
                            szabadsagDayJogviszonyber.HolidayStatus != ((int)SzabadsagAllapotokEnum.Felhasznalva).ToString()) continue;
                            
                        DateTime day = Helper.StringToDate(szabadsagDayJogviszonyber.Day);

                        if (!resultItem.ContainsKey(day))
                        {
                            resultItem.Add(day, szabadsagDayJogviszonyber);
                        }
                    }

                    retval.Add(berAzon, resultItem);
                }   
            }

            return retval;
        }

        /// <summary>
        /// Single-id counterpart of the batched method. It keeps only Jovahagyva and Felhasznalva
        /// rows, and the first row per day.
        /// </summary>
        public IDictionary<DateTime, HwHoliday> GetApprovedHolidayDictByBerAzon(int berAzon,
            string datumElso, string datumUtolso)
        {
            IList<HwHoliday> szabadsagDayJogviszonyberDictList
                = PortalHolidayManager.GetHolidayListByBerAzon(m_session, berAzon, datumElso, datumUtolso);

            IDictionary<DateTime, HwHoliday> retval = new SortedDictionary<DateTime, HwHoliday>();
            
            foreach (HwHoliday szabadsagDayJogviszonyber in szabadsagDayJogviszonyberDictList)
            {
                if (szabadsagDayJogviszonyber.HolidayStatus != ((int)SzabadsagAllapotokEnum.Jovahagyva).ToString() &&
                    szabadsagDayJogviszonyber.HolidayStatus != ((int)SzabadsagAllapotokEnum.Felhasznalva).ToString()) continue;

                DateTime day = Helper.StringToDate(szabadsagDayJogviszonyber.Day);

                if (!retval.ContainsKey(day))
                {
                    retval.Add(day, szabadsagDayJogviszonyber);
                }
            }

            return retval;
        }

        /// <summary>
        /// Expands each absence from HKezd to HVege into single days and keeps only days inside
        /// [datumElso, datumUtolso]. The first absence covering a day wins. Example: an absence
        /// 20230128-20230203 with range 20230201-20230228 yields Feb 1, 2 and 3. Unlike the loop in
        /// GetHolidayLists, Torolt is not checked here, and the result is unordered.
        /// </summary>
        public IDictionary<DateTime, OpusBerHianyzas> GetOpusHianyzasDictByJogviszonyber(
            ISession session, OpusJogviszonyber jogviszonyber, string datumElso, string datumUtolso)
        {
            IList<OpusBerHianyzas> hianyzasList
                = PortalHolidayManager.GetBerHianyzasListByJogviszonyber(session, jogviszonyber, datumElso, datumUtolso);

            IDictionary<DateTime, OpusBerHianyzas> retval = new Dictionary<DateTime, OpusBerHianyzas>();

            DateTime datumStart = Helper.StringToDate(datumElso);
            DateTime datumEnd = Helper.StringToDate(datumUtolso);

            foreach (OpusBerHianyzas hianyzas in hianyzasList)
            {
                DateTime hKezd = Helper.StringToDate(hianyzas.HKezd);
                DateTime hVege = Helper.StringToDate(hianyzas.HVege);

                for (; hKezd.CompareTo(hVege) <= 0; hKezd = hKezd.AddDays(1))
                {
                    if (hKezd.CompareTo(datumStart) >= 0 && hKezd.CompareTo(datumEnd) <= 0
                        && !retval.ContainsKey(hKezd))
                    {
                        retval.Add(hKezd, hianyzas);
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns a map with one entry, keyed by usr.BerAzon, that holds one Holiday per calendar
        /// day of the filter's month range.
        /// </summary>
        public IDictionary<int, IDictionary<DateTime, Holiday>> GetHolidayLists(
                    SearchFilterParams filter, User usr)
        {

            IDictionary<int, IDictionary<DateTime, Holiday>> ret
                = new Dictionary<int, IDictionary<DateTime, Holiday>>();

            string sKezdoDatum
                = string.Format("{0}{1:00}01", filter.SelectedEv, Convert.ToInt32(filter.SelectedTargyhonaptol));
            Helper.StringToDate(sKezdoDatum);

            // The end month is first turned into its first day and then moved to the last day
            // below. Example: year 2023, months 2 to 2 give 20230201 and 20230228.
            string sZaroDatum
                = string.Format("{0}{1:00}01", filter.SelectedEv, Convert.ToInt32(filter.SelectedTargyhonapig));  

            DateTime dVegeDatum
                = Helper.StringToDate(sZaroDatum);

            dVegeDatum = dVegeDatum.AddMonths(1);
            dVegeDatum = dVegeDatum.AddDays(-1.0);

            sZaroDatum = Helper.DateToString(dVegeDatum);

            Parameter parameter = new Parameter(m_session, m_culture);

            // First day of the target month, passed to every Holiday it builds.
            var aktDate = new DateTime(parameter.GetTargyev(), parameter.GetTargyho(), 1);

            // The calendar days decide which days appear in the result. An empty calendar raises
            // BLLException below, after plan values have already been fetched.
            IDictionary<DateTime, OpusNaptar> opusNaptarDict
                = PortalManager.GetOpusNaptarDict(m_session, sKezdoDatum, sZaroDatum);


            IDictionary<int, IDictionary<DateTime, int>> dateDictionary = new Dictionary<int, IDictionary<DateTime, int>>();

            List<User> userList = new List<User>();
            userList.Add(usr);

            // Plan values are requested for this single user over the whole range. dateDictionary
            // is passed by ref because the callee's signature requires it.
            IDictionary<User, IDictionary<DateTime, IList<PlanValue>>> planValueDict
                = WpRuleManager.GetFactPlanValueList(m_session, m_culture, userList,
                                                     Helper.StringToDate(sKezdoDatum), Helper.StringToDate(sZaroDatum),
                                                     false, ref dateDictionary, false, false, true,
                                                     Parameters.GetHolidayEntitlement());

            string errorMessage;
            if (opusNaptarDict == null || opusNaptarDict.Count == 0)
            {
                errorMessage =
                    String.Format(Resources.VTPortal.ResourceManager.GetString("ERROR_MESSAGE_HAVE_NO_DATA_OPUS_CALENDAR", m_culture),
                                  filter.SelectedEv);
                throw new BLLException(errorMessage);
            }

            IDictionary<DateTime, Holiday> holidayList
                = new SortedDictionary<DateTime, Holiday>();

            // The sorted day map is registered before it is filled; days added later are seen
            // through the same reference.
            ret.Add(usr.BerAzon, holidayList);

            OpusJogviszonyber jogviszonyber = PortalDataManager.GetOpusJogviszonyberByBerazon(m_session, usr.BerAzon);
            // Clips the range to the employment window: the later of the entry date and the range
            // start, and the earlier of the exit date and the range end. Example: entry 20230215
            // with range 20230201-20230228 gives 20230215..20230228.
            string szabadsagHianyzasDatumKezd
                = Helper.ComputeOpusDBStringDateMax(jogviszonyber.Belepes, sKezdoDatum);
            string szabadsagHianyzasDatumVege
                = Helper.ComputeOpusDBStringDateMin(jogviszonyber.Kilepes, sZaroDatum);

            IDictionary<DateTime, OpusBerHianyzas> hianyzasDict
                = new Dictionary<DateTime, OpusBerHianyzas>();

            IList<OpusBerHianyzas> hianyzasJogviszonyber
                = PortalHolidayManager.GetBerHianyzasListByJogviszonyber(
                    m_session, jogviszonyber, szabadsagHianyzasDatumKezd, szabadsagHianyzasDatumVege);

            // Inline expansion of absences into days, skipping deleted rows (Torolt other than
            // "0") and days outside the clipped window. The first absence covering a day wins.
            foreach (OpusBerHianyzas hianyzas in hianyzasJogviszonyber)
            {
                if (!hianyzas.Torolt.Equals("0"))
                    continue;

                DateTime datumStart = Helper.StringToDate(hianyzas.HKezd);
                DateTime datumVege = Helper.StringToDate(hianyzas.HVege);

                for (; datumStart.CompareTo(datumVege) <= 0;
                     datumStart = datumStart.AddDays(1))
                {
                    if (datumStart.CompareTo(Helper.StringToDate(szabadsagHianyzasDatumKezd)) < 0
                        || datumStart.CompareTo(Helper.StringToDate(szabadsagHianyzasDatumVege)) > 0)
                    {
                        continue;
                    }

                    if (!hianyzasDict.ContainsKey(datumStart))
                    {
                        hianyzasDict.Add(datumStart, hianyzas);
                    }
                }
            }

            IDictionary<DateTime, OpusMunkarend> munkarendActiveDict
                = GetActiveOpusMunkarendDictByJogviszonyber(jogviszonyber, szabadsagHianyzasDatumKezd, szabadsagHianyzasDatumVege);

            IDictionary<DateTime, HwHoliday> holidayDict
                = GetHolidayDictByJogviszonyber(jogviszonyber, szabadsagHianyzasDatumKezd, szabadsagHianyzasDatumVege);

            IDictionary<DateTime, HwAttendance> attendanceDict
                = PortalHolidayManager.GetAttendanceDictListByJogviszonyber(m_session, jogviszonyber, jogviszonyber.BerAzon, szabadsagHianyzasDatumKezd, szabadsagHianyzasDatumVege, false);
            // Attendance ids are gathered so the related rows for all days load in one batched
            // call instead of once per day.
            IList attendanceIdList = new List<Int32>(); ;
            foreach (var pair in attendanceDict)
            {
                attendanceIdList.Add(pair.Value.AttendanceId);
            }
            IDictionary<Int32, IList<OpusElofeldExt>> allElofeldIdList = AttendanceManager.GetElofeldExtByAttendanceIdList(m_session, attendanceIdList);


            foreach (DateTime opusNaptarDay in opusNaptarDict.Keys)
            {
                Holiday holiday = null;

                // BASE INFORMATION
                string szabadsagDayString = Helper.DateToString(opusNaptarDay);
                HwAttendance attendance = null;
                if (attendanceDict.ContainsKey(opusNaptarDay))
                { 
                    attendance = attendanceDict[opusNaptarDay];
                }

                // Days outside the employment window get a placeholder holiday in the Elozmenyek
                // state, built from a fresh HwHoliday and the calendar day's NapJellege.
                if (szabadsagDayString.CompareTo(szabadsagHianyzasDatumKezd) < 0
                    || szabadsagDayString.CompareTo(szabadsagHianyzasDatumVege) > 0)
                {
                    HwHoliday szabadsagDayJogviszonyber
                        = PortalHolidayManager.CreateHoliday(jogviszonyber, szabadsagDayString);

                    holiday = new Holiday(
                        m_session, opusNaptarDict[opusNaptarDay].NapJellege,
                        SzabadsagAllapotokEnum.Elozmenyek, szabadsagDayJogviszonyber, attendance);
                }
                else
                {
                    HwHoliday szabadsagDayJogviszonyber = null;
                    OpusBerHianyzas hianyzas = null;
                    OpusMunkarend munkarendActive = null;

                    munkarendActiveDict.TryGetValue(opusNaptarDay, out munkarendActive);
                    hianyzasDict.TryGetValue(opusNaptarDay, out hianyzas);

                    // With no stored holiday row, a new one is created. It is dated from the
                    // active schedule row when one exists, otherwise from the calendar day, and
                    // takes the calendar's Jelleg as its day type.
                    if (!holidayDict.TryGetValue(opusNaptarDay, out szabadsagDayJogviszonyber))
                    {
                        string holidayDateString = "";
                        if (munkarendActive != null)
                        {
                            holidayDateString = munkarendActive.Datum;
                        }
                        else
                        {
                            holidayDateString = Helper.DateToString(opusNaptarDay);
                        }
                        szabadsagDayJogviszonyber
                            = PortalHolidayManager.CreateHoliday(jogviszonyber, holidayDateString);
                        szabadsagDayJogviszonyber.DayType = opusNaptarDict[opusNaptarDay].Jelleg;
                    }

                    IList<PlanValue> PlanValues = null;
                    // Plan values are attached only when the fact-plan result holds an entry for
                    // this user and this exact day; otherwise null is passed.
                    if (usr != null && 
                        planValueDict != null && planValueDict.Count > 0 &&
                        planValueDict.ContainsKey(usr) &&
                        planValueDict[usr] != null && planValueDict[usr].ContainsKey(opusNaptarDay))
                    {
                        PlanValues = planValueDict[usr][opusNaptarDay];
                    }

                    IList<OpusElofeldExt> elofeldList = null;
                    if (allElofeldIdList != null && attendance != null && allElofeldIdList.ContainsKey(attendance.AttendanceId))
                    {
                        allElofeldIdList.TryGetValue(attendance.AttendanceId,out elofeldList);
                    }

                    try
                    {
                        holiday = new Holiday(
                          m_session, m_culture, opusNaptarDict[opusNaptarDay], munkarendActive,
                          PlanValues,
                          hianyzas, szabadsagDayJogviszonyber,
                          aktDate, parameter, attendance, elofeldList);
                    }
                    catch { throw; }
                }

                // Calendar keys are unique, so each day is added exactly once.
                holidayList.Add(opusNaptarDay, holiday);
            }
            return ret;
	    }


        /// <summary>
        /// Sums the history counts of every employment relation of the user, matching the relations
        /// that GetHolidayHistoryList(User, int) walks.
        /// </summary>
        public virtual int GetHolidayHistoryListCount(User user, int year)
        {
            int retval = 0;

            IList<OpusJogviszonyber> jogviszonyberList
                = user.GetDalUser().OpusTorzs.OpusJogviszonyberList;

            foreach (OpusJogviszonyber jogviszonyber in jogviszonyberList)
            {
                retval += PortalHolidayManager.GetHolidayHistoryListCount(
                          m_session, jogviszonyber, year);
            }

            return retval;
        }

        public virtual User GetUserById(int userID)
        {
            VtpUser user = PortalUserManager.GetUserById(m_session, userID);

            // Returns null when no user with that id exists.
            return user == null ? null : new User(user, m_session, m_culture);
        }
        /// <summary>
        /// Getter for the holiday of a certain day in the current session
        /// </summary>
        public HwHoliday GetHoliday(int berAzon, string day)
        {
            return GetHoliday(m_session, berAzon, day);
        }
        /// <summary>
        /// Getter for certain day holiday
        /// </summary>
        public HwHoliday GetHoliday(ISession session, int berAzon, string day)
        {
            // A single day is queried as a range whose start and end are both that day.
            return GetHoliday(session, berAzon, day, day);
        }
        /// <summary>
        /// Getter for holidays in a period
        /// </summary>
        public HwHoliday GetHoliday(ISession session, int berAzon, string sBegin, string sEnd)
        {
            // Returns the first row in the range, or null when the range has none.
            return GetHolidays(session, berAzon, sBegin, sEnd).FirstOrDefault();
        }

        internal List<HwHoliday> GetHolidays(ISession session, int berAzon, string sBegin, string sEnd)
        {
            // The cast throws InvalidCastException if the returned list is not a List<HwHoliday>.
            return (List<HwHoliday>)PortalHolidayManager.GetHolidayListByBerAzon(session, berAzon, sBegin, sEnd);
        }
    }
}
