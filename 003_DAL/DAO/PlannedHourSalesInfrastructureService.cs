/*
 * Reads planned-hours estimate data with NHibernate criteria queries on one injected session,
 * covering monthly header rows (WpEstimatedReturns) and daily rows (WpEstimatedDailyReturns). The
 * header queries all pass through the list-based GetEstimatedHeaderData overload, which adds each
 * filter only when its argument is set. The report method loads approved daily rows for one
 * DimCode in a date range. It then walks the range day by day to build per-day strings, totals and
 * flag maps. Nothing is written or committed here, and months and days are matched as strings.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.DAL.DAO
{
	/// <summary>
	/// Summary description for PlannedHourSalesInfrastructureService.
	/// </summary>
	public class PlannedHourSalesInfrastructureService
	{
		/// <summary>
		/// Supplied by the caller and used by every query; this class never opens, flushes or
		/// closes it.
		/// </summary>
		private readonly ISession _session;
        
        public PlannedHourSalesInfrastructureService(ISession session)
		{
            _session = session;
        }

        /// <summary>
        /// Visszaadja a paraméterként kapott év-hóra vonatkozó becslési fejlécadatokat
        /// </summary>
        public IList<WpEstimatedReturns> GetWpEstimatedReturns(string yearMonth)
        {
            ICriteria criteria = _session.CreateCriteria(typeof(WpEstimatedReturns))
                .Add(Restrictions.Eq("EstimatedMonth", yearMonth));
            return criteria.List<WpEstimatedReturns>();
        }

        /// <summary>
        /// Visszaadja a megadott év-hó és bolt azonosítóhoz létező tervezési fejlécadatokat
        /// </summary>
        public IList<WpEstimatedReturns> GetEstimatedHeaderData(string yearMonth, string shopCode)
        {
            // A null status here leads to an empty status list, so no Status restriction is
            // applied.
            return GetEstimatedHeaderData(yearMonth, shopCode, (PlannedHourDbStatusEnum?)null);
        }

        /// <summary>
        /// Visszaadja a megadott év-hó, bolt és státusz szerint a tervezési fejlécadatokat
        /// </summary>
        public IList<WpEstimatedReturns> GetEstimatedHeaderData(string yearMonth, string shopCode, PlannedHourDbStatusEnum? status)
        {
            List<PlannedHourDbStatusEnum> statusList = new List<PlannedHourDbStatusEnum>();
            // A null status leaves the list empty, which the list overload treats as any status.
            if (status != null)
                statusList.Add((PlannedHourDbStatusEnum)status);

            return GetEstimatedHeaderData(yearMonth, shopCode, statusList);
        }

        /// <summary>
        /// Visszaadja a megadott év-hó, bolt és státusz szerint a tervezési fejlécadatokat
        /// </summary>
        public IList<WpEstimatedReturns> GetEstimatedHeaderData(string yearMonth, string shopCode, List<PlannedHourDbStatusEnum> status)
        {
            ICriteria criteria = _session.CreateCriteria(typeof(WpEstimatedReturns));
            // A null or empty yearMonth or shopCode skips that filter; with both empty and no
            // status, every header row is returned.
            if (!string.IsNullOrEmpty(yearMonth))
                criteria.Add(Restrictions.Eq("EstimatedMonth", yearMonth));
            if (!string.IsNullOrEmpty(shopCode))
                criteria.Add(Restrictions.Eq("DimCode", shopCode));
            // status itself must not be null, because Count is read directly; an empty list means
            // no status filter.
            if (status.Count > 0)
                criteria.Add(Restrictions.In("Status", ConvertPlannedHourDbStatusEnumToDouble(status)));

            return criteria.List<WpEstimatedReturns>();

        }

        /// <summary>
        /// Konvertálja a PlannedHourDbStatusEnum típusú paramétert double típusúra
        /// </summary>
        public static List<double> ConvertPlannedHourDbStatusEnumToDouble(List<PlannedHourDbStatusEnum> status)
        {
            List<double> statusList = new List<double>();
            foreach (PlannedHourDbStatusEnum s in status)
            {
                // Each value is cast to its int value and widened to double, to match the double
                // Status values used in the criteria; a member with underlying value 2 becomes
                // 2.0.
                statusList.Add((int)s);
            }

            return statusList;
        }

        /// <summary>
        /// Visszaadja a paraméterként kapott hónap napjaira vonatkozó estimateddailyreturns rekordokat
        /// </summary>
        public IList<WpEstimatedDailyReturns> GetWpEstimatedDailyReturns(string yearMonth)
        {
            // yearMonth is expected as a six-character year and month, so appending "01" names the
            // first day, e.g. "201502" gives "20150201".
            DateTime firstDay = Helper.StringToDate(yearMonth + "01");
            int lastdayOfmonth = DateTime.DaysInMonth(firstDay.Year, firstDay.Month);
            string beginDate = yearMonth + "01";
            // DaysInMonth is always 28 to 31, so the end string stays eight characters; for
            // "201502" in a non-leap year the range is "20150201" to "20150228", with both ends
            // included.
            string endDate = yearMonth + lastdayOfmonth;
            ICriteria criteria = _session.CreateCriteria(typeof(WpEstimatedDailyReturns))            
                .Add(Expression.Between("EstimatedDay", beginDate, endDate));
            return criteria.List<WpEstimatedDailyReturns>();
        }

        /// <summary>
        /// Visszaadja a paraméterként kapott dátumok közötti napokra és boltokra vonatkozó becslés adatait
        /// </summary>
        public EstimatedDailyReturnsForReport GetWpEstimatedDailyReturnsForReport(DateTime begin, DateTime end, string companyCode)
        { 
            double sumModifiedDailyHours = 0;
            double sumModifiedReturn = 0;
            Dictionary<DateTime, int> holidayFlags = new Dictionary<DateTime, int>();
            Dictionary<DateTime, int> campignFlags = new Dictionary<DateTime, int>();
            Dictionary<DateTime, int> salaryFlags = new Dictionary<DateTime, int>();
            Dictionary<string, string> modifiedDailyHours = new Dictionary<string, string>();
            Dictionary<string, string> modifiedReturn = new Dictionary<string, string>();

            // Days are compared in the string form produced by Helper.DateToString, inclusive at
            // both ends.
            ICriteria criteria = _session.CreateCriteria(typeof(WpEstimatedDailyReturns)).Add(Expression.Between("EstimatedDay", Helper.DateToString(begin), Helper.DateToString(end)));

            // Registers the join to the parent header rows under the alias used by the
            // restrictions below, only if it is not already there.
            if (criteria.GetCriteriaByAlias("WpEstimatedReturns") == null)
            {
                criteria.CreateAlias("WpEstimatedReturns", "WpEstimatedReturns");
            }
            // Only daily rows whose header is Approved and belongs to companyCode are kept.
            criteria.Add(Restrictions.Eq("WpEstimatedReturns.Status", (double)PlannedHourDbStatusEnum.Approved)).Add(Restrictions.Eq("WpEstimatedReturns.DimCode", companyCode));

            List<WpEstimatedDailyReturns> returns = criteria.List<WpEstimatedDailyReturns>() as List<WpEstimatedDailyReturns>;

            // When begin is after end, the per-day dictionaries stay empty and both sums stay 0.
            if (begin.CompareTo(end) <= 0)
            {
                // begin is a local copy of the argument, so advancing it does not change the
                // caller's value.
                while (begin.CompareTo(end) <= 0)
                {
                    // If several rows share a day, FindLast takes the last one in list order for
                    // the strings and the sums.
                    WpEstimatedDailyReturns current = returns.FindLast(node => node.EstimatedDay == Helper.DateToString(begin));
                    if (current == null)
                    {
                        // Days with no approved row get "-" in both maps and add nothing to the
                        // sums.
                        modifiedDailyHours.Add(Helper.DateToString(begin), "-");
                        modifiedReturn.Add(Helper.DateToString(begin), "-");
                    }
                    else
                    {
                        // Sums cover only the walked days; e.g. revised hours 8 and 6 on two days,
                        // with a third day missing, give 14.
                        sumModifiedDailyHours += current.RevisedDailyHours;
                        modifiedDailyHours.Add(Helper.DateToString(begin), current.RevisedDailyHours.ToString());
                        sumModifiedReturn += current.RevisedDailyReturn;
                        modifiedReturn.Add(Helper.DateToString(begin), current.RevisedDailyReturn.ToString());
                    }
                    begin = begin.AddDays(1);
                }
            }

            // Flag maps are keyed by the day of every returned row; Dictionary.Add throws if two
            // rows parse to the same day.
            foreach (WpEstimatedDailyReturns row in returns)
            {
                DateTime eDay = Helper.StringToDate(row.EstimatedDay);
                holidayFlags.Add(eDay, row.HolidayFlag);
                campignFlags.Add(eDay, row.CamapignFlag);
                salaryFlags.Add(eDay, row.SalaryFlag);
            }
                return new EstimatedDailyReturnsForReport(sumModifiedDailyHours, sumModifiedReturn, modifiedDailyHours, modifiedReturn, holidayFlags, campignFlags, salaryFlags);

        }
	}
}
