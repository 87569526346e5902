/*
 * Reads and writes holiday, absence, attendance, work-schedule and holiday-pass records through
 * NHibernate Criteria queries. Every method is static and works on an ISession that the caller
 * supplies and owns; only GetAttendanceListByJogviszonyber, and
 * GetAttendanceDictListByJogviszonyber through it, can open a session of its own. Date bounds are
 * passed as strings and compared as strings in Between, Lt, Ge and similar restrictions, so they
 * order correctly only when every value uses one fixed-width layout. Many multi-key queries group
 * their results into dictionaries keyed by OpusJogviszonyber.BerAzon. Each write method opens a
 * transaction, traces the entity through EntityTrace, persists it and commits, and on any
 * exception rolls back and rethrows.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.DAL.DALHelper;
using VTP.DAL.DataAccessEntities.PyAbsence;


namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Holds no instance state; it has only static methods and string constants.
    /// </summary>
    public class PortalHolidayManager
    {
        /// <summary>
        /// COLUMN_OPUS_NAPTAR_DATUM, COLUMN_OPUS_NAPTAR_JELLEGE and COLUMN_OPUS_MUNKAREND_DATUM are
        /// passed to the Criteria API as property names, which NHibernate resolves through the
        /// entity mapping. They must therefore match mapped properties, not table columns.
        /// </summary>
        private const string COLUMN_OPUS_NAPTAR_DATUM = "Datum";
        private const string COLUMN_OPUS_NAPTAR_JELLEGE = "Jelleg";
        private const string COLUMN_OPUS_MUNKAREND_DATUM = "Datum";
        private const string COLUMN_OPUS_JOGVISZONY_BERAZON = "Datum";
        private const string COLUMN_OPUS_JOGVISZONY_TOL = "JogvTol";
        private const string COLUMN_OPUS_JOGVISZONY_IG = "JogvIg";
        private const string COLUMN_OPUS_MITERV_NAP = "Nap";

        /// <summary>
        /// Returns OpusNaptar rows whose Datum lies between elsoNap and utolsoNap, ascending.
        /// Between includes both ends, and both the range test and the ordering are string
        /// comparisons.
        /// </summary>
        public static IList<OpusNaptar> GetNaptarList(ISession session, string elsoNap, string utolsoNap)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusNaptar));
            criteria.AddOrder(Order.Asc(COLUMN_OPUS_NAPTAR_DATUM));
            criteria.Add(Restrictions.Between(COLUMN_OPUS_NAPTAR_DATUM, elsoNap, utolsoNap));
            return criteria.List<OpusNaptar>();
        }

        /// <summary>
        /// Indexes the GetNaptarList result by Helper.StringToDate(Datum). Dictionary.Add throws
        /// ArgumentException if two rows produce the same DateTime, so the range must hold at most
        /// one row per date.
        /// </summary>
        public static IDictionary<DateTime, OpusNaptar> GetNaptarListDict(ISession session, string elsoNap, string utolsoNap)
        {
            IDictionary<DateTime, OpusNaptar> toReturn = new Dictionary<DateTime, OpusNaptar>();
            IList<OpusNaptar> naptarList = GetNaptarList(session, elsoNap, utolsoNap);
            foreach (OpusNaptar naptarItem in naptarList)
            {
                toReturn.Add(Helper.StringToDate(naptarItem.Datum), naptarItem);
            }
            return toReturn;
        }
        /// <summary>
        /// Finds the max-th OpusNaptar row before nap whose Jelleg is "MU", counting backwards from
        /// nap. Rows strictly earlier than nap are sorted newest first and cut to max. For example,
        /// with max = 3 and matching rows one, two and three days earlier, the row three days
        /// earlier is returned.
        /// </summary>
        public static DateTime? GetWorkDayNaptar(ISession session, string nap, int max)
        {
            // A limit of zero would make the index max - 1 negative, so zero is answered with null
            // before any query runs.
            if (max == 0)
            {
                return null;
            }
            ICriteria criteria;
            criteria = session.CreateCriteria(typeof(OpusNaptar));
            criteria.AddOrder(Order.Desc(COLUMN_OPUS_NAPTAR_DATUM));
            criteria.Add(Restrictions.Lt(COLUMN_OPUS_NAPTAR_DATUM, nap));
            criteria.Add(Restrictions.Eq(COLUMN_OPUS_NAPTAR_JELLEGE, "MU"));
            criteria = (criteria.SetMaxResults(max));
            IList<OpusNaptar> naptarList = criteria.List<OpusNaptar>();
            // Getting exactly max rows proves the max-th match exists, and index max - 1 is the
            // oldest row fetched. Fewer rows mean there are not enough earlier matching days, and
            // the result is null.
            if (naptarList != null && naptarList.Count == max)
            {
                return Helper.StringToDate(naptarList[max - 1].Datum);
            }
            return null;
        }

        /// <summary>
        /// Returns non-deleted (Torolt "0") OpusMunkarend rows in [elsoNap, utolsoNap] whose
        /// OpusMNev equals opusMKapcs.OpusMNev, ascending by Datum. opusMKapcs is dereferenced
        /// before the query, so it cannot be null.
        /// </summary>
        public static IList<OpusMunkarend> GetMunkarendList(ISession session, string elsoNap, string utolsoNap, OpusMKapcs opusMKapcs)
        {
            ICriteria criteria;
            criteria = session.CreateCriteria(typeof(OpusMunkarend));
            criteria.AddOrder(Order.Asc(COLUMN_OPUS_MUNKAREND_DATUM));
            criteria.Add(Restrictions.Eq("Torolt", "0"));
            criteria.Add(Restrictions.Eq("OpusMNev", opusMKapcs.OpusMNev));
            criteria.Add(Restrictions.Between(COLUMN_OPUS_MUNKAREND_DATUM, elsoNap, utolsoNap));
            return criteria.List<OpusMunkarend>();
        }

        /// <summary>
        /// Selects OpusMunkarend rows in the date range by walking OpusMNev and then OpusMKapcs. It
        /// keeps only link rows with Torolt "0" that belong to opusJogviszonyber, whose ErvKezd is
        /// before utolsoNap and whose validity has not ended by elsoNap. Unlike GetMunkarendList,
        /// rows reached through several links can be returned, and no order is set.
        /// </summary>
        public static IList<OpusMunkarend> GetMunkarendList2_(ISession session, string elsoNap, string utolsoNap, OpusJogviszonyber opusJogviszonyber)
        {
            // An ErvVege that is null, empty, a single space or later than elsoNap counts as still
            // valid at the range start. The comparisons are strict: a link ending exactly on
            // elsoNap or starting exactly on utolsoNap is left out.
            Junction disjunction = new Disjunction();
            disjunction
                .Add(Restrictions.IsNull("ErvVege"))
                .Add(Restrictions.Eq("ErvVege", string.Empty))
                .Add(Restrictions.Eq("ErvVege", " "))
                .Add(Restrictions.Gt("ErvVege", elsoNap));

            // Each CreateCriteria call moves into a subcriteria on that association. The Torolt,
            // OpusJogviszonyber, ErvKezd and ErvVege restrictions after it therefore apply to
            // OpusMKapcs, not to OpusMunkarend.
            ICriteria criteria = session.CreateCriteria(typeof(OpusMunkarend))
                .Add(Restrictions.Between("Datum", elsoNap, utolsoNap))
                .CreateCriteria("OpusMNev")
                .CreateCriteria("OpusMKapcs")
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Eq("OpusJogviszonyber", opusJogviszonyber))
                .Add(Restrictions.Lt("ErvKezd", utolsoNap))
                .Add(disjunction);

            return criteria.List<OpusMunkarend>();
        }

        /// <summary>
        /// Returns the OpusFolyJar rows with the given JogcimKod that are in force on nap for the
        /// relation found by berAzon. A row qualifies if it is not deleted, started on or before
        /// nap, and ends on or after nap or has no end.
        /// </summary>
        public static IList<OpusFolyJar> GetPotlekToltFolyJar(ISession session, string nap, int berAzon, string jogcimkod)
        {
            // The entity is loaded first because the criteria compare against the
            // OpusJogviszonyber association, not against the raw berAzon value.
            OpusJogviszonyber jogviszonyber = PortalDataManager.GetOpusJogviszonyberByBerazon(session, berAzon);

            // A null, empty or single-space JogcimVege is treated as open-ended. Ge makes a row
            // that ends exactly on nap still count.
            Junction disjunction = new Disjunction();
            disjunction
                .Add(Restrictions.IsNull("JogcimVege"))
                .Add(Restrictions.Eq("JogcimVege", string.Empty))
                .Add(Restrictions.Eq("JogcimVege", " "))
                .Add(Restrictions.Ge("JogcimVege", nap));

            ICriteria criteria = session.CreateCriteria(typeof(OpusFolyJar))
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Le("JogcimKezdete", nap))
                .Add(Restrictions.Eq("JogcimKod", jogcimkod))
                .Add(Restrictions.Eq("OpusJogviszonyber", jogviszonyber))
                .Add(disjunction);

            return criteria.List<OpusFolyJar>();
        }

        /// <summary>
        /// Builds an unsaved HwHoliday for one day, with status EditedDBOnly stored as its integer
        /// in text form; this is the same encoding ToStatusStringList produces for queries. It
        /// returns null instead of throwing when the relation is missing or datum is not exactly
        /// eight characters. The content of datum is not checked further.
        /// </summary>
        public static HwHoliday CreateHoliday(OpusJogviszonyber opusJogviszonyber, string datum)
        {
            if (opusJogviszonyber == null || String.IsNullOrEmpty(datum) || datum.Length != 8)
            {
                return null;
            }
            return new HwHoliday() { OpusJogviszonyber = opusJogviszonyber, Day = datum, HolidayStatus = ((int)SzabadsagAllapotokEnum.EditedDBOnly).ToString() };
        }

        /// <summary>
        /// Copies the holiday's Day and HolidayStatus into a new unsaved history row linked to that
        /// holiday, so the history records the status at the moment of the call. A null holiday
        /// gives null. SaveHoliday persists the holiday and its history together.
        /// </summary>
        public static HwHolidayHistory CreateHolidayHistory(HwHoliday holiday)
        {
            if (holiday == null)
            {
                return null;
            }
            HwHolidayHistory holidayHistory = new HwHolidayHistory();
            holidayHistory.HwHoliday = holiday;
            holidayHistory.Day = holiday.Day;
            holidayHistory.ActStatus = holiday.HolidayStatus;
            holidayHistory.Day = holiday.Day;
            return holidayHistory;

        }

        /// <summary>
        /// Writes the holiday and then the history row that references it, in one transaction.
        /// Flush runs only after a successful commit. The method returns true whenever it returns
        /// at all; failures surface as the rethrown exception.
        /// </summary>
        public static bool SaveHoliday(string userId, ISession session, HwHoliday holiday, HwHolidayHistory holidayHistory)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "SaveOrUpdate", holiday);
                session.SaveOrUpdate(holiday);
                VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "SaveOrUpdate", holidayHistory);
                session.SaveOrUpdate(holidayHistory);
                transaction.Commit();
            }
            catch
            {
                // Rolling back undoes both SaveOrUpdate calls, so a failure does not commit one
                // row without the other. The original exception then propagates unchanged.
                transaction.Rollback();
                throw;
            }
            session.Flush();
            return true;
        }

        /// <summary>
        /// Counts the relation's history rows whose Day falls in one calendar year. A year y gives
        /// the bounds "y0101" and "y1231", which bracket every eight-character day string of that
        /// year under string comparison. A RowCount projection returns only the number.
        /// </summary>
        public static int GetHolidayHistoryListCount(ISession session, OpusJogviszonyber opusJogviszonyber, int year)
        {
            string date1 = String.Format("{0}0101", year);
            string date2 = String.Format("{0}1231", year);

            // The HwHoliday subcriteria makes the relation filter apply to the parent holiday,
            // because a history row reaches the relation only through its holiday.
            ICriteria criteria = session.CreateCriteria(typeof(HwHolidayHistory))
                .Add(Restrictions.Between("Day", date1, date2))
                .CreateCriteria("HwHoliday")
                    .Add(Restrictions.Eq("OpusJogviszonyber", opusJogviszonyber));
            criteria.SetProjection(Projections.RowCount());

            return criteria.UniqueResult<int>();
        }

        /// <summary>
        /// Uses the same filter as GetHolidayHistoryListCount, so that count can size the pages.
        /// Rows are ordered by Day, then ModDate, then ModTime, which fixes the order across pages.
        /// </summary>
        public static IList<HwHolidayHistory> GetHolidayHistoryList(ISession session, OpusJogviszonyber opusJogviszonyber, int year, int pageSize, int pageNumber)
        {
            string date1 = String.Format("{0}0101", year);
            string date2 = String.Format("{0}1231", year);

            ICriteria criteria = session.CreateCriteria(typeof(HwHolidayHistory))
                .AddOrder(Order.Asc("Day"))
                .AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("ModTime"))
                .Add(Restrictions.Between("Day", date1, date2))
                .CreateCriteria("HwHoliday")
                    .Add(Restrictions.Eq("OpusJogviszonyber", opusJogviszonyber));

            // Paging applies only when both values are positive, and pageNumber is 1-based. For
            // example, pageSize 20 and pageNumber 3 skip 40 rows and return up to 20. Zero or a
            // negative value in either returns every row.
            if (pageSize > 0 && pageNumber > 0)
            {
                criteria = criteria.SetMaxResults(pageSize).SetFirstResult(pageSize * (pageNumber - 1));
            }
            return criteria.List<HwHolidayHistory>();
        }

        /// <summary>
        /// Returns all history rows whose holiday's OpusMNev points at opusMKapcs, with no date
        /// limit, ordered by Day.
        /// </summary>
        public static IList<HwHolidayHistory> GetHolidayHistoryList(ISession session, OpusMKapcs opusMKapcs)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwHolidayHistory))
                .AddOrder(Order.Asc("Day"))
                .CreateCriteria("HwHoliday")
                .CreateCriteria("OpusMNev")
                .Add(Restrictions.Eq("OpusMKapcs", opusMKapcs));

            return criteria.List<HwHolidayHistory>();
        }

        /// <summary>
        /// Returns every history row of one holiday, ordered by Day.
        /// </summary>
        public static IList<HwHolidayHistory> GetHolidayHistoryList(ISession session, HwHoliday hwHoliday)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwHolidayHistory))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Eq("HwHoliday", hwHoliday));

            return criteria.List<HwHolidayHistory>();
        }

        /// <summary>
        /// Selects one calendar year of history rows whose ActStatus equals szabadsagTipus, for the
        /// relation with this BerAzon, ordered by ModDate then Day. ActStatus is copied from
        /// HolidayStatus, which CreateHoliday stores as an integer in text form, so szabadsagTipus
        /// is compared in that text form.
        /// </summary>
        public static IList<HwHolidayHistory> GetHolidayHistoryListByJogviszonyber(ISession session, int berAzon, int year, string szabadsagTipus)
        {            
            string date1 = String.Format("{0}0101", year);
            string date2 = String.Format("{0}1231", year);

            ICriteria criteria = session.CreateCriteria(typeof(HwHolidayHistory))
                .AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Eq("ActStatus", szabadsagTipus))
                .Add(Restrictions.Between("Day", date1, date2))
                .CreateCriteria("HwHoliday")
                .CreateCriteria("OpusJogviszonyber")
                .Add(Restrictions.Eq("BerAzon", berAzon));

            return criteria.List<HwHolidayHistory>();
        }

        /// <summary>
        /// Returns the relation's holidays with Day in [date1, date2], ascending.
        /// </summary>
        public static IList<HwHoliday> GetHolidayListByJogviszonyber(ISession session, OpusJogviszonyber opusJogviszonyber, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwHoliday))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2))
                .Add(Restrictions.Eq("OpusJogviszonyber", opusJogviszonyber));

            return criteria.List<HwHoliday>();
        }

        /// <summary>
        /// Same result as GetHolidayListByJogviszonyber, but it filters on BerAzon through a dotted
        /// property path. The caller therefore needs only the key, not a loaded relation entity.
        /// </summary>
        public static IList<HwHoliday> GetHolidayListByBerAzon(ISession session, int berAzon, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwHoliday))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2))
                .Add(Restrictions.Eq("OpusJogviszonyber.BerAzon", berAzon));

            return criteria.List<HwHoliday>();
        }

        /// <summary>
        /// Loads holidays for many relations in one query and groups them by BerAzon; each list
        /// keeps the query's ascending Day order. A key with no holidays in the range is absent
        /// from the result rather than mapped to an empty list.
        /// </summary>
        public static IDictionary<int, IList<HwHoliday>> GetHolidayListByJogviszonyberList(ISession session, List<int> opusJogviszonyberList, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwHoliday))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2));
            // The key-list restriction is built by CriteriaHelper on the dotted BerAzon path.
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "OpusJogviszonyber.BerAzon", opusJogviszonyberList, false);
            IList<HwHoliday> holidayList = criteria.List<HwHoliday>();
            IDictionary<int, IList<HwHoliday>> toReturn = new Dictionary<int, IList<HwHoliday>>();
            // A null result list yields an empty dictionary instead of an exception.
            if (holidayList == null)
                return toReturn;

            foreach (HwHoliday entity in holidayList)
            {
                // BerAzon is read through each row's OpusJogviszonyber association, so every
                // holiday must have that association set.
                if (toReturn.ContainsKey(entity.OpusJogviszonyber.BerAzon))
                {
                    toReturn[entity.OpusJogviszonyber.BerAzon].Add(entity);
                }
                else
                {
                    IList<HwHoliday> holidays = new List<HwHoliday>();
                    holidays.Add(entity);
                    toReturn.Add(entity.OpusJogviszonyber.BerAzon, holidays);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Returns the relation's absences with Torolt "0", ordered by HKezd. The date window is
        /// applied to the HKezd/HVege pair by CriteriaHelper.GenerateOverlappingCriteria, and the
        /// criteria it returns replaces the local one.
        /// </summary>
        public static IList<OpusBerHianyzas> GetBerHianyzasListByJogviszonyber(ISession session, OpusJogviszonyber opusJogviszonyber, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusBerHianyzas))
                .AddOrder(Order.Asc("HKezd"))
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Eq("OpusJogviszonyber", opusJogviszonyber));
            criteria = CriteriaHelper.GenerateOverlappingCriteria(criteria, typeof(OpusBerHianyzas), session, "HKezd", "HVege", date1, date2);
            return criteria.List<OpusBerHianyzas>();
        }

        /// <summary>
        /// Multi-relation form of GetBerHianyzasListByJogviszonyber. The key list goes through
        /// CriteriaHelper on the BerAzon property of OpusBerHianyzas. The result is grouped by the
        /// BerAzon of each row's OpusJogviszonyber, keeping HKezd order.
        /// </summary>
        public static IDictionary<int, IList<OpusBerHianyzas>> GetBerHianyzasListByJogviszonyberList(ISession session, List<int> opusJogviszonyberList, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusBerHianyzas))
                .AddOrder(Order.Asc("HKezd"))
                .Add(Restrictions.Eq("Torolt", "0"));
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "BerAzon", opusJogviszonyberList, false);
            criteria = CriteriaHelper.GenerateOverlappingCriteria(criteria, typeof(OpusBerHianyzas), session, "HKezd", "HVege", date1, date2);
            IList<OpusBerHianyzas> holidayList = criteria.List<OpusBerHianyzas>();
            IDictionary<int, IList<OpusBerHianyzas>> toReturn = new Dictionary<int, IList<OpusBerHianyzas>>();
            if (holidayList == null)
                return toReturn;

            foreach (OpusBerHianyzas entity in holidayList)
            {
                if (toReturn.ContainsKey(entity.OpusJogviszonyber.BerAzon))
                {
                    toReturn[entity.OpusJogviszonyber.BerAzon].Add(entity);
                }
                else
                {
                    IList<OpusBerHianyzas> absences = new List<OpusBerHianyzas>();
                    absences.Add(entity);
                    toReturn.Add(entity.OpusJogviszonyber.BerAzon, absences);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// date1 es date2 kezdeti és befejezo pontja a listának. A szabadságok ezzel az idoszakkal metszodnek
        /// </summary>
        public static IDictionary<int, IDictionary<int, int>> GetHolidayCountByJogviszonyberList(ISession session, List<int> opusJogviszonyberList, DateTime date1, DateTime date2, string holidayEntitlement)
        {
            // Counts days per BerAzon and per month for non-deleted absences whose HiOka equals
            // holidayEntitlement, limited to [date1, date2]. Each absence is walked day by day
            // from HKezd to HVege inclusive. For example, an absence covering the last two days of
            // one month and the first three of the next adds 3 to the next month's key when the
            // window starts on the first of that month.
            string date1string = Helper.DateToString(date1);
            string date2string = Helper.DateToString(date2);

            ICriteria criteria = session.CreateCriteria(typeof(OpusBerHianyzas))
                .AddOrder(Order.Asc("HKezd"))
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Eq("HiOka", holidayEntitlement));
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "BerAzon", opusJogviszonyberList, false);
            // This call passes DateTime bounds to GenerateOverlappingCriteria, where the other
            // callers pass strings. The per-day check below limits counting to the window, however
            // wide the query result is.
            criteria = CriteriaHelper.GenerateOverlappingCriteria(criteria, typeof(OpusBerHianyzas), session, "HKezd", "HVege", date1, date2);
            IDictionary<int, IDictionary<int, int>> toReturn = new Dictionary<int, IDictionary<int, int>>();
            IList<OpusBerHianyzas> overlappingHolidays = criteria.List<OpusBerHianyzas>();
            foreach (OpusBerHianyzas overlappingItem in overlappingHolidays)
            {
                // Only rows whose Torolt is "0" contribute, matching the query filter.
                if (overlappingItem.Torolt.Equals("0"))
                {
                    DateTime startDate = Helper.StringToDate(overlappingItem.HKezd);
                    DateTime endDate = Helper.StringToDate(overlappingItem.HVege);
                    // processDate advances one day at a time and the end test is inclusive. An
                    // absence whose HKezd equals its HVege therefore still contributes one day.
                    for (DateTime processDate = startDate; processDate.CompareTo(endDate) <= 0; processDate = processDate.AddDays(1))
                    {
                        if (processDate.CompareTo(date1) >= 0 && processDate.CompareTo(date2) <= 0)
                        {
                            // Month keys are 1 to 12 and carry no year. The inner dictionary is
                            // created on the first counted day of a BerAzon, and later days
                            // increment the existing month entry or add a new one.
                            if (toReturn.ContainsKey(overlappingItem.OpusJogviszonyber.BerAzon))
                            {
                                if (toReturn[overlappingItem.OpusJogviszonyber.BerAzon].ContainsKey(processDate.Month))
                                {
                                    toReturn[overlappingItem.OpusJogviszonyber.BerAzon][processDate.Month]++;
                                }
                                else
                                {
                                    toReturn[overlappingItem.OpusJogviszonyber.BerAzon].Add(processDate.Month, 1);
                                }
                            }
                            else
                            {
                                IDictionary<int, int> newDict = new Dictionary<int, int>();
                                newDict.Add(processDate.Month, 1);
                                toReturn.Add(overlappingItem.OpusJogviszonyber.BerAzon, newDict);
                            }
                        }
                    }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Returns all non-deleted absences, across every relation, that start on or after date1,
        /// in HKezd order. There is no upper date bound.
        /// </summary>
        public static IList<OpusBerHianyzas> GetBerHianyzasList(ISession session, string date1)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusBerHianyzas))
                .AddOrder(Order.Asc("HKezd"))
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Ge("HKezd", date1));
            return criteria.List<OpusBerHianyzas>();
        }


        /// <summary>
        /// Runs the same query as GetBerHianyzasList against the DAEBerHianyzas entity.
        /// </summary>
        public static IList<DAEBerHianyzas> GetDAEBerHianyzasList(ISession session, string date1)
        {
            ICriteria criteria = session.CreateCriteria(typeof(DAEBerHianyzas))
                .AddOrder(Order.Asc("HKezd"))
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Ge("HKezd", date1));
            return criteria.List<DAEBerHianyzas>();
        }

        /// <summary>
        /// Returns the relation's non-deleted OpusFolyJar rows with JogcimKod "401" that relate to
        /// [date1, date2], ascending by JogcimKezdete. Every row must start no later than date2.
        /// The nested disjunction also accepts any row whose JogcimVege is on or after date1, null
        /// or a single space, so open-ended rows are included.
        /// </summary>
        public static IList<OpusFolyJar> GetFolyJarListByJogviszonyber(ISession session, OpusJogviszonyber opusJogviszonyber, string date1, string date2)
        {
            Junction disjunction = new Disjunction();
            disjunction
                .Add(Restrictions.Ge("JogcimVege", date1))
                .Add(Restrictions.IsNull("JogcimVege"))
                .Add(Restrictions.Eq("JogcimVege", " "));

            ICriteria criteria = session.CreateCriteria(typeof(OpusFolyJar))
                .AddOrder(Order.Asc("JogcimKezdete"))
                .Add(Restrictions.Eq("JogcimKod", "401"))
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Eq("OpusJogviszonyber", opusJogviszonyber))
                .Add(Restrictions.Le("JogcimKezdete", date2))
                .Add(Restrictions.Disjunction()
                    .Add(Restrictions.And(Restrictions.Le("JogcimKezdete", date1), Restrictions.Ge("JogcimVege", date1)))
                    .Add(Restrictions.And(Restrictions.Le("JogcimKezdete", date1), Restrictions.Ge("JogcimVege", date2)))
                    .Add(Restrictions.And(Restrictions.Ge("JogcimKezdete", date1), Restrictions.Le("JogcimVege", date2)))
                    .Add(Restrictions.And(Restrictions.Ge("JogcimKezdete", date1), Restrictions.Ge("JogcimVege", date2)))
                    .Add(disjunction)
                );
            return criteria.List<OpusFolyJar>();
        }
        /// <summary>
        /// Multi-relation form of GetFolyJarListByJogviszonyber, with the same "401" and date
        /// conditions. The key list is applied through CriteriaHelper before the other
        /// restrictions, and the result is grouped by BerAzon in JogcimKezdete order.
        /// </summary>
        public static IDictionary<int, IList<OpusFolyJar>> GetFolyJarListByUserList(ISession session, List<int> jogviszonyberList, string date1, string date2)
        {
            Junction disjunction = new Disjunction();
            disjunction
                .Add(Restrictions.Ge("JogcimVege", date1))
                .Add(Restrictions.IsNull("JogcimVege"))
                .Add(Restrictions.Eq("JogcimVege", " "));

            ICriteria criteria = session.CreateCriteria(typeof(OpusFolyJar));
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "OpusJogviszonyber.BerAzon", jogviszonyberList, false);
            criteria.AddOrder(Order.Asc("JogcimKezdete"))
                .Add(Restrictions.Eq("JogcimKod", "401"))
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Le("JogcimKezdete", date2))
                .Add(Restrictions.Disjunction()
                    .Add(Restrictions.And(Restrictions.Le("JogcimKezdete", date1), Restrictions.Ge("JogcimVege", date1)))
                    .Add(Restrictions.And(Restrictions.Le("JogcimKezdete", date1), Restrictions.Ge("JogcimVege", date2)))
                    .Add(Restrictions.And(Restrictions.Ge("JogcimKezdete", date1), Restrictions.Le("JogcimVege", date2)))
                    .Add(Restrictions.And(Restrictions.Ge("JogcimKezdete", date1), Restrictions.Ge("JogcimVege", date2)))
                    .Add(disjunction)
                );
            // An empty dictionary is returned when the query yields null.
            IList<OpusFolyJar> FolyJarList = criteria.List<OpusFolyJar>();
            IDictionary<int, IList<OpusFolyJar>> toReturn = new Dictionary<int, IList<OpusFolyJar>>();
            if (FolyJarList == null)
                return toReturn;

            foreach (OpusFolyJar entity in FolyJarList)
            {
                if (toReturn.ContainsKey(entity.OpusJogviszonyber.BerAzon))
                {
                    toReturn[entity.OpusJogviszonyber.BerAzon].Add(entity);
                }
                else
                {
                    IList<OpusFolyJar> folyJars = new List<OpusFolyJar>();
                    folyJars.Add(entity);
                    toReturn.Add(entity.OpusJogviszonyber.BerAzon, folyJars);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Returns one user's group memberships that can touch [date1, date2], ordered by
        /// ValidFrom. A membership must have a ValidFrom no later than date2. Its ValidTo must be
        /// on or after date1, null or a single space, or it must match one of the listed start/end
        /// combinations.
        /// </summary>
        public static IList<VtpUserUserGroup> GetVtpUserUserGroupListByUser(ISession session, VtpUser user, string date1, string date2)
        {
            Junction disjunction = new Disjunction();
            disjunction
                .Add(Restrictions.Ge("ValidTo", date1))
                .Add(Restrictions.IsNull("ValidTo"))
                .Add(Restrictions.Eq("ValidTo", " "));

            ICriteria criteria = session.CreateCriteria(typeof(VtpUserUserGroup))
                .AddOrder(Order.Asc("ValidFrom"))
                .Add(Restrictions.Eq("User", user))
                .Add(Restrictions.Le("ValidFrom", date2))
                .Add(Restrictions.Disjunction()
                    .Add(Restrictions.And(Restrictions.Le("ValidFrom", date1), Restrictions.Ge("ValidTo", date1)))
                    .Add(Restrictions.And(Restrictions.Le("ValidFrom", date1), Restrictions.Ge("ValidTo", date2)))
                    .Add(Restrictions.And(Restrictions.Ge("ValidFrom", date1), Restrictions.Le("ValidTo", date2)))
                    .Add(Restrictions.And(Restrictions.Ge("ValidFrom", date1), Restrictions.Ge("ValidTo", date2)))
                    .Add(disjunction)
                );
            return criteria.List<VtpUserUserGroup>();
        }

        /// <summary>
        /// Returns one relation's attendance rows with Day in range, ordered by ModDate then Day.
        /// When createNewSession is true, the passed session is replaced by a fresh one from
        /// Configurator.CreateSession and closed after the query. The returned entities are then no
        /// longer attached to any open session.
        /// </summary>
        public static IList<HwAttendance> GetAttendanceListByJogviszonyber(ISession session, OpusJogviszonyber opusJogviszonyber, int berAzon, string date1, string date2, bool createNewSession)
        {
            if (createNewSession)
                session = VTPortal.DAL.DAO.Configurator.CreateSession();
            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance))
                .AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2))
                .Add(Restrictions.Eq("OpusJogviszonyber", opusJogviszonyber));

            IList<HwAttendance> attendanceList = criteria.List<HwAttendance>();
            if (createNewSession)
                session.Close();
            return attendanceList;
        }


        /// <summary>
        /// Export variant of GetAttendanceListByJogviszonyber with an extra Transmitted filter.
        /// Normally only NOT_TRANSMITTED rows are returned; with isTest, every row whose
        /// Transmitted is below 3 is returned.
        /// </summary>
        public static IList<HwAttendance> GetAttendanceListByJogviszonyberExport(ISession session, OpusJogviszonyber opusJogviszonyber,
    string date1, string date2, bool isTest)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance))
                .AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2))
                .Add(Restrictions.Eq("OpusJogviszonyber", opusJogviszonyber));
            if (!isTest)
                criteria.Add(Restrictions.Eq("Transmitted", (int)TransmittedEnum.NOT_TRANSMITTED));
            else
                criteria.Add(Restrictions.Lt("Transmitted", 3));

            return criteria.List<HwAttendance>();
        }

        /// <summary>
        /// Returns attendance for many relations grouped by BerAzon; each list keeps
        /// ModDate-then-Day order. Keys with no rows are absent.
        /// </summary>
        public static IDictionary<int, IList<HwAttendance>> GetAttendanceListByJogviszonyberList(ISession session, List<int> opusJogviszonyber, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance));
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "OpusJogviszonyber.BerAzon", opusJogviszonyber, false);
            criteria
                .AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2));
            IList<HwAttendance> attendanceList = criteria.List<HwAttendance>();
            IDictionary<int, IList<HwAttendance>> toReturn = new Dictionary<int, IList<HwAttendance>>();
            if (attendanceList == null)
                return toReturn;

            foreach (HwAttendance entity in attendanceList)
            {
                if (toReturn.ContainsKey(entity.OpusJogviszonyber.BerAzon))
                {
                    toReturn[entity.OpusJogviszonyber.BerAzon].Add(entity);
                }
                else
                {
                    IList<HwAttendance> attendances = new List<HwAttendance>();
                    attendances.Add(entity);
                    toReturn.Add(entity.OpusJogviszonyber.BerAzon, attendances);
                }
            }
            return toReturn;
        }
        /// <summary>
        /// Flat-list counterpart. It can keep only Status "1" rows, then applies the same
        /// Transmitted rule as the export query: NOT_TRANSMITTED normally, or below 3 when isTest
        /// is set.
        /// </summary>
        public static IList<HwAttendance> GetApprovedAttendanceListByJogviszonyberList(ISession session, List<int> opusJogviszonyber,
    string date1, string date2, bool getOnlyApproved, bool isTest)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance));
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "OpusJogviszonyber.BerAzon", opusJogviszonyber, false);
            criteria.AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2));
            if (getOnlyApproved)
                criteria.Add(Restrictions.Eq("Status", "1"));

            if (!isTest)
                criteria.Add(Restrictions.Eq("Transmitted", (int)TransmittedEnum.NOT_TRANSMITTED));
            else
                criteria.Add(Restrictions.Lt("Transmitted", 3));
            
            return criteria.List<HwAttendance>();
        }

        /// <summary>
        /// Uses the same filters as GetApprovedAttendanceListByJogviszonyberList. The relation keys
        /// go directly into Restrictions.In on the dotted BerAzon path instead of through
        /// CriteriaHelper. Results are grouped by AttendanceId rather than BerAzon, keeping
        /// ModDate-then-Day order within each key.
        /// </summary>
        public static IDictionary<int, IList<HwAttendance>> GetApprovedAttendanceList(ISession session, List<int> opusJogviszonyber,
            string date1, string date2, bool getOnlyApproved, bool isTest)
        {
            IDictionary<int, IList<HwAttendance>> hwAttendanceDictonary = new Dictionary<int, IList<HwAttendance>>();

            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance))                
                .AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2));
            if (getOnlyApproved)
                criteria.Add(Restrictions.Eq("Status", "1"));

            if (!isTest)
                criteria.Add(Restrictions.Eq("Transmitted", (int)TransmittedEnum.NOT_TRANSMITTED));
            else
                criteria.Add(Restrictions.Lt("Transmitted", 3));

            criteria.Add(Restrictions.In("OpusJogviszonyber.BerAzon", opusJogviszonyber));
   
            IList<HwAttendance> toReturn = criteria.List<HwAttendance>();
            foreach (HwAttendance attendance in toReturn)
            {
                if (hwAttendanceDictonary.ContainsKey(attendance.AttendanceId))
                {
                    hwAttendanceDictonary[attendance.AttendanceId].Add(attendance);
                }
                else
                {
                    hwAttendanceDictonary[attendance.AttendanceId] = new List<HwAttendance>();
                    hwAttendanceDictonary[attendance.AttendanceId].Add(attendance);
                }
            }
            return hwAttendanceDictonary;

        }



        /// <summary>
        /// Returns all attendance rows with Day in range, for every relation, ordered by ModDate
        /// then Day.
        /// </summary>
        public static IList<HwAttendance> GetAttendanceList(ISession session, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance))                
                .AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2));
            return criteria.List<HwAttendance>();
        }

        /// <summary>
        /// Returns attendance across all relations, with the optional Status "1" filter and the
        /// Transmitted rule. An egysegKod of "-1" means no unit filter; any other value keeps only
        /// rows whose relation has that EgysegKod.
        /// </summary>
        public static IList<HwAttendance> GetApprovedAttendanceList(ISession session, string date1, string date2, bool isTest, string egysegKod,            
            bool getOnlyApproved)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance))                
                .AddOrder(Order.Asc("ModDate"))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2));
            if (getOnlyApproved)
                criteria.Add(Restrictions.Eq("Status", "1"));

            if (!isTest)
                criteria.Add(Restrictions.Eq("Transmitted", (int)TransmittedEnum.NOT_TRANSMITTED));
            else
                criteria.Add(Restrictions.Lt("Transmitted", 3));
            if (egysegKod != "-1")
            {
                // The alias is created only inside this branch, so the join to OpusJogviszonyber
                // is added only when the unit filter is in use.
                criteria.CreateAlias("OpusJogviszonyber", "OpusJogviszonyber")
                    .Add(Restrictions.Eq("OpusJogviszonyber.EgysegKod", egysegKod));
            }            
            
            return criteria.List<HwAttendance>();
        }
        
        /// <summary>
        /// Indexes one relation's attendance by day in a SortedDictionary, so iteration runs in
        /// date order. When several rows share a Day, the first one in the list wins. Because the
        /// list is ordered by ModDate first, two rows for the same day modified at times A &lt; B
        /// keep the row modified at A. berAzon and createNewSession pass through unchanged.
        /// </summary>
        public static IDictionary<DateTime, HwAttendance> GetAttendanceDictListByJogviszonyber(ISession session, OpusJogviszonyber opusJogviszonyber,
            int berAzon, string date1, string date2, bool createNewSession)
        {
            IList<HwAttendance> attendanceList = GetAttendanceListByJogviszonyber(session, opusJogviszonyber, berAzon, date1, date2, createNewSession);
            IDictionary<DateTime, HwAttendance> toReturn = new SortedDictionary<DateTime, HwAttendance>();
            foreach (HwAttendance attendance in attendanceList)
            {
                if (!toReturn.ContainsKey(Helper.StringToDate(attendance.Day)))
                {
                    toReturn.Add(Helper.StringToDate(attendance.Day), attendance);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Counts the attendance rows in range for the relation with this BerAzon, filtering
        /// through a subcriteria on OpusJogviszonyber.
        /// </summary>
        public static int GetAttendanceListByJogviszonyberCount(ISession session, int berAzon, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance))
                .Add(Restrictions.Between("Day", date1, date2))
                .CreateCriteria("OpusJogviszonyber").Add(Restrictions.Eq("BerAzon", berAzon));
            criteria.SetProjection(Projections.RowCount());

            return criteria.UniqueResult<int>();
        }

        /// <summary>
        /// Counts the relation's attendance rows in range whose AbsenceType equals
        /// holidayEntitlement, one per row.
        /// </summary>
        public static int GetHolidayCountFromAttendance(ISession session, OpusJogviszonyber jb, string holidayEntitlement, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwAttendance))
                .Add(Restrictions.Eq("OpusJogviszonyber", jb))
                .Add(Restrictions.Between("Day", date1, date2))
                .Add(Restrictions.Eq("AbsenceType", holidayEntitlement));
            criteria.SetProjection(Projections.RowCount());

            return criteria.UniqueResult<int>();
        }

        /// <summary>
        /// Returns the entry movements for one BerAzon, ordered by Day. The BerAzon filter sits on
        /// the OpusJogviszonyber subcriteria.
        /// </summary>
        public static IList<HwEntryMovement> GetEntryMovementListByJogviszonyber(ISession session, int berAzon, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwEntryMovement))                
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2))
                .CreateCriteria("OpusJogviszonyber")
                .Add(Restrictions.Eq("BerAzon", berAzon));

            return criteria.List<HwEntryMovement>();
        }

        /// <summary>
        /// The key list is applied after moving into the OpusJogviszonyber subcriteria, so
        /// "BerAzon" resolves on that entity. Results are grouped by BerAzon in Day order.
        /// </summary>
        public static IDictionary<int, IList<HwEntryMovement>> GetEntryMovementListByJogviszonyberList(ISession session, List<int> berAzonList, string date1, string date2)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwEntryMovement))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2))
                .CreateCriteria("OpusJogviszonyber");
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "BerAzon", berAzonList, false);
            IList<HwEntryMovement> EntryMovementList = criteria.List<HwEntryMovement>();
            IDictionary<int, IList<HwEntryMovement>> toReturn = new Dictionary<int, IList<HwEntryMovement>>();
            if (EntryMovementList == null)
                return toReturn;

            foreach (HwEntryMovement entity in EntryMovementList)
            {
                if (toReturn.ContainsKey(entity.OpusJogviszonyber.BerAzon))
                {
                    toReturn[entity.OpusJogviszonyber.BerAzon].Add(entity);
                }
                else
                {
                    IList<HwEntryMovement> movements = new List<HwEntryMovement>();
                    movements.Add(entity);
                    toReturn.Add(entity.OpusJogviszonyber.BerAzon, movements);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Derives AbsenceTypeFlag and CostCentreTypeFlag from the attendance's hour entries,
        /// normalises blank strings, and then saves or updates the attendance in a transaction. The
        /// flags are recalculated only when HwAttendanceHourList has entries; with a null or empty
        /// list the existing flags are kept.
        /// </summary>
        public static void SaveAttendance(string userId, ISession session, HwAttendance attendance, bool isAbsenceWithAllowance)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                if (attendance.HwAttendanceHourList != null && attendance.HwAttendanceHourList.Count > 0)
                {
                    // Hour entries are tallied by AttendanceHourTypeFlag. Entries with any other
                    // flag count towards neither total.
                    int absenceHourCount = 0;
                    int costCentreHourCount = 0;
                    foreach (HwAttendanceHour ah in attendance.HwAttendanceHourList)
                    {
                        if (ah.AttendanceHourTypeFlag == Convert.ToInt32(AttendanceHourTypeFlag.Absence))
                        {
                            absenceHourCount += 1;
                        }
                        else if (ah.AttendanceHourTypeFlag == Convert.ToInt32(AttendanceHourTypeFlag.CostCentre))
                        {
                            costCentreHourCount += 1;
                        }
                    }

                    // AbsenceType "-1" with no absence hours gives OnlyWork. A real AbsenceType
                    // with no absence hours picks between two flags on isAbsenceWithAllowance. Any
                    // absence hour at all gives WorkAndAbsence, whatever AbsenceType holds.
                    if (absenceHourCount == 0 && attendance.AbsenceType == "-1")
                    {
                        attendance.AbsenceTypeFlag = Convert.ToInt32(AttendanceTypeFlag.OnlyWork);
                    }
                    else if (absenceHourCount == 0 && attendance.AbsenceType != "-1")
                    {
                        if (isAbsenceWithAllowance)
                        {
                            attendance.AbsenceTypeFlag = Convert.ToInt32(AttendanceTypeFlag.OnlyAbsenceWithoutAllowance);
                        }
                        else
                        {
                            attendance.AbsenceTypeFlag = Convert.ToInt32(AttendanceTypeFlag.OnlyAbsence);
                        }
                    }
                    else
                    {
                        attendance.AbsenceTypeFlag = Convert.ToInt32(AttendanceTypeFlag.WorkAndAbsence);
                    }

                    // The cost-centre flag follows the same three-way pattern, with "0" as the
                    // no-cost-centre value. Trace for a null CostCentre with no cost-centre hours:
                    // null is not "0", so the second branch runs, but the check below then
                    // overrides its result.
                    if (costCentreHourCount == 0 && attendance.CostCentre == "0")
                    {
                        attendance.CostCentreTypeFlag = Convert.ToInt32(AttendanceTypeFlag.OnlyWork);
                    }
                    else if (costCentreHourCount == 0 && attendance.CostCentre != "0")
                    {
                        attendance.CostCentreTypeFlag = Convert.ToInt32(AttendanceTypeFlag.OnlyAbsence);
                    }
                    else
                    {
                        attendance.CostCentreTypeFlag = Convert.ToInt32(AttendanceTypeFlag.WorkAndAbsence);
                    }
                    // Runs after the three-way choice, so it takes precedence. A null or empty
                    // CostCentre always ends as OnlyWork with a single space stored, even when
                    // cost-centre hours exist.
                    if (attendance.CostCentre == null || attendance.CostCentre == "")
                    {
                        attendance.CostCentreTypeFlag = Convert.ToInt32(AttendanceTypeFlag.OnlyWork);
                        attendance.CostCentre = " ";
                    }
                }

                // Applies whether or not the flags were just recalculated: an AbsenceTypeFlag of 1
                // or 3 forces WorktimeBreak to 0.
                if (attendance.AbsenceTypeFlag == 1 || attendance.AbsenceTypeFlag == 3)
                {
                    if (attendance.WorktimeBreak != 0)
                    {
                        attendance.WorktimeBreak = 0;
                    }
                }

                // The trace is taken before the AbsenceType substitution below, so it records a
                // null or empty AbsenceType as it was.
                VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "SaveOrUpdate", attendance);
                // A null or empty AbsenceType is stored as a single space, the same substitution
                // used for CostCentre above.
                if (attendance.AbsenceType == null || attendance.AbsenceType == "")
                {
                    attendance.AbsenceType = " ";
                }
                session.SaveOrUpdate(attendance);
                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Returns the non-deleted OpusElofeldExt rows attached to one attendance id.
        /// </summary>
        public static IList<OpusElofeldExt> GetElofeldExt(ISession session, int attendanceID)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusElofeldExt))                
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.Eq("AttendanceId", attendanceID));
            return criteria.List<OpusElofeldExt>();
        }        
        /// <summary>
        /// Batch form: one In query over the given ids, grouped by AttendanceId. Ids with no
        /// matching rows are absent from the dictionary. The parameter is the non-generic IList
        /// that Restrictions.In accepts.
        /// </summary>
        public static IDictionary<int,IList<OpusElofeldExt>> GetElofeldExtByAttendanceIdListCrit(ISession session, System.Collections.IList attendanceIdList)
        {
            IDictionary<int, IList<OpusElofeldExt>> toReturn = new Dictionary<int, IList<OpusElofeldExt>>();
            ICriteria criteria = session.CreateCriteria(typeof(OpusElofeldExt))                
                .Add(Restrictions.Eq("Torolt", "0"))
                .Add(Restrictions.In("AttendanceId", attendanceIdList));
            IList<OpusElofeldExt>  resultlist = criteria.List<OpusElofeldExt>();

            foreach (OpusElofeldExt elofeldext in resultlist)
            {
                if (toReturn.ContainsKey(elofeldext.AttendanceId))
                {
                    toReturn[elofeldext.AttendanceId].Add(elofeldext);
                }
                else
                {
                    toReturn[elofeldext.AttendanceId] = new List<OpusElofeldExt>();
                    toReturn[elofeldext.AttendanceId].Add(elofeldext);
                }
            }
            return toReturn;

        }
        /// <summary>
        /// Updates an OpusElofeldExt in a transaction. ISession.Update reattaches an entity that
        /// already has an identifier; it does not insert a new row.
        /// </summary>
        public static void SaveElofeldExt(string userId, ISession session, OpusElofeldExt elofeldExt)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "Update", elofeldExt);
                session.Update(elofeldExt);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Uses the same update-only transaction pattern for an OpusMunkarend row.
        /// </summary>
        public static void SaveOpusMunkarend(string userId, ISession session, OpusMunkarend munkarend)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "Update", munkarend);
                session.Update(munkarend);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Returns holidays in range for the given BerAzon keys whose HolidayStatus is one of the
        /// listed states. A holiday qualifies if it has no pass, or if the joined pass has a
        /// RevokeUserId above 0. The left outer join keeps holidays without any pass row; for
        /// those, PassId is null.
        /// </summary>
        public static IList<HwHoliday> GetHolidayPassListByBerazon(ISession session, List<int> berAzonList, string date1, string date2, List<VTPortal.Enums.SzabadsagAllapotokEnum> szabadsagAllapotokList)
        {
            Junction disjunction = new Disjunction();
            disjunction
                .Add(Restrictions.IsNull("HwHolidayPassList.PassId"))
                .Add(Restrictions.Gt("HwHolidayPassList.RevokeUserId", 0));

            ICriteria criteria = session.CreateCriteria(typeof(HwHoliday))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2))
                .Add(Restrictions.In("HolidayStatus", ToStatusStringList(szabadsagAllapotokList)))
                .CreateAlias("HwHolidayPassList", "HwHolidayPassList", JoinType.LeftOuterJoin)
                .CreateAlias("OpusJogviszonyber", "OpusJogviszonyber")
                .Add(Restrictions.In("OpusJogviszonyber.BerAzon",berAzonList))
                .Add(disjunction);
            return criteria.List<HwHoliday>();
        }

        /// <summary>
        /// Counterpart of GetHolidayPassListByBerazon. The inner join drops holidays without a
        /// pass, and only passes whose RevokeUserId equals 0 are kept.
        /// </summary>
        public static IList<HwHoliday> GetHolidayRevokeListByBerazon(ISession session, List<int> berAzonList, string date1, string date2, List<VTPortal.Enums.SzabadsagAllapotokEnum> szabadsagAllapotokList)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwHoliday))
                .AddOrder(Order.Asc("Day"))
                .Add(Restrictions.Between("Day", date1, date2))
                .Add(Restrictions.In("HolidayStatus", ToStatusStringList(szabadsagAllapotokList)))
                .CreateAlias("HwHolidayPassList", "HwHolidayPassList")
                .CreateAlias("OpusJogviszonyber", "OpusJogviszonyber")
                .Add(Restrictions.In("OpusJogviszonyber.BerAzon", berAzonList))
                .Add(Restrictions.IsNotNull("HwHolidayPassList"))
                .Add(Restrictions.Eq("HwHolidayPassList.RevokeUserId", 0));
            return criteria.List<HwHoliday>();
        }

        /// <summary>
        /// Maps each state to its integer value as text; for example, a member with value 2 becomes
        /// "2". An empty input list gives an empty list.
        /// </summary>
        private static List<string> ToStatusStringList(List<VTPortal.Enums.SzabadsagAllapotokEnum> szabadsagAllapotokList)
        {
            List<string> toReturn = new List<string>();
            foreach (VTPortal.Enums.SzabadsagAllapotokEnum item in szabadsagAllapotokList)
            {
                toReturn.Add(((int)item).ToString());
            }
            return toReturn;
        }

        /// <summary>
        /// Returns one BerAzon's passes with RevokeUserId 0 that contain at least one holiday with
        /// Day in range, ordered by IssueDate then PassId. The join to HwHolidayList yields one row
        /// per matching holiday, so DistinctRootEntity collapses them to one entry per pass.
        /// </summary>
        public static IList<HwHolidayPass> GetHolidayPassRevokeListByBerazon(ISession session, int berAzon, string date1, string date2, List<VTPortal.Enums.SzabadsagAllapotokEnum> szabadsagAllapotokList)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwHolidayPass))
                .SetResultTransformer(NHibernate.Criterion.CriteriaSpecification.DistinctRootEntity)
                .Add(Restrictions.Eq("BerAzon", berAzon))
                .Add(Restrictions.Eq("RevokeUserId", 0))
                .AddOrder(Order.Asc("IssueDate"))
                .AddOrder(Order.Asc("PassId"))
                .CreateCriteria("HwHolidayList")
                .Add(Restrictions.Between("Day", date1, date2));
            return criteria.List<HwHolidayPass>();
        }

        /// <summary>
        /// Inserts the pass with Save or updates it with Update, depending on update, inside a
        /// transaction. It then flushes and reloads every holiday in the pass's HwHolidayList from
        /// the database, so those in-session instances show the stored state rather than what was
        /// held in memory.
        /// </summary>
        public static void SaveHolidayPass(string userId, ISession session, HwHolidayPass hwHolidayPass, bool update)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                if (update)
                {
                    VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "Update", hwHolidayPass);
                    session.Update(hwHolidayPass);
                }
                else
                {
                    VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "Save", hwHolidayPass);
                    session.Save(hwHolidayPass);
                }
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            // Flush and Refresh run only after a successful commit; a failure leaves through the
            // rethrow before reaching them.
            session.Flush();
            foreach (HwHoliday hwHoliday in hwHolidayPass.HwHolidayList)
            {
                session.Refresh(hwHoliday);
            }
        }

        /// <summary>
        /// Inserts a new HwHolidayPassPrint record in a transaction, tracing it under the "Save"
        /// label.
        /// </summary>
        public static void SaveHolidayPassPrint(string loggedUserId, ISession session, HwHolidayPassPrint hwHolidayPassPrint)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                VTPortal.DAL.Trace.EntityTrace.DumpData(loggedUserId, "Save", hwHolidayPassPrint);
                session.Save(hwHolidayPassPrint);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Loads a pass by primary key. ISession.Get returns null when no row has that id.
        /// </summary>
        public static HwHolidayPass GetHolidayPassById(ISession session, int passId)
        {
            return session.Get<HwHolidayPass>(passId);
        }
        /// <summary>
        /// Returns a new, unsaved HwAttendanceHour with default values.
        /// </summary>
        public static HwAttendanceHour CreateHwAttendanceHour()
        {
            return new HwAttendanceHour();
        }
        /// <summary>
        /// Deletes one hour entry in its own transaction, tracing it first under the "Delete"
        /// label.
        /// </summary>
        public static void DeleteHwAttendanceHour(string userId, ISession session, HwAttendanceHour obj)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "Delete", obj);
                session.Delete(obj);
                transaction.Commit();
            }
            catch 
            {
                transaction.Rollback();
                throw;
            }
        }
    }
}
