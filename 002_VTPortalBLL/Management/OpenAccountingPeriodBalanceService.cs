/*
 * Builds a per-user list of open accounting-period balances for one reference day.
 * GetOpenAccountingPeriodBalance derives that day and lets WpRuleManager fill a per-user, per-day
 * dictionary passed by ref. It then hands the dictionary to WpWorktimeInfoManager to get worktime
 * info with accounting periods. PrepareList turns that info into display rows sorted by user name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NHibernate;
using System.Data.OracleClient;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.BLL.Entities.Zalrefen.WorktimeInfo;

namespace VTPortal.BLL.Management
{
    public class OpenAccountingPeriodBalanceService
    {

        public OpenAccountingPeriodBalanceService()
        {
        }


        public List<OpenAccountingPeriodBalance> GetOpenAccountingPeriodBalance(List<User> userList, string selectedDate
            , VTPCultureInfo vTpCultureInfo, PortalManager portalManager, IList<string> csusztatasJogcimList)
        {
            // An unparsable or empty date falls back to the current time.
            DateTime selectedpDate = Helper.IsStringADate(selectedDate) ? Helper.StringToDate(selectedDate) : DateTime.Now;
            IDictionary<int, IDictionary<DateTime, int>> dictDataEntryByUserDayType = new Dictionary<int, IDictionary<DateTime, int>>();

            // The reference day is what GetPrevSunday returns for the day before the selection. It
            // serves as both the start and the end of the range for both queries below.
            DateTime dateFrom = WpPlanGenerationManager.GetPrevSunday(selectedpDate.AddDays(-1));
            selectedpDate = dateFrom;

            // This call fills dictDataEntryByUserDayType, so it must run before the worktime info
            // call, which reads the dictionary.
            WpRuleManager.GetFactPlanValueList(portalManager.ISession, vTpCultureInfo, userList, selectedpDate, selectedpDate,
                        false, ref dictDataEntryByUserDayType, false, false, true, portalManager.Parameters.GetHolidayEntitlement());
            //Biztosítunk minden szükséges paramétert
            IList<WorktimeInfoProperties> worktimeInfoList = WpWorktimeInfoManager.GetWorktimeInfoByUserList(portalManager.ISession,
                vTpCultureInfo, userList, Helper.DateToString(selectedpDate), Helper.DateToString(selectedpDate), dictDataEntryByUserDayType,
                new Dictionary<User, string>(), true, csusztatasJogcimList);

            return PrepareList(worktimeInfoList);
        }


        /// <summary>
        /// Emits at most one row per user: the first accounting period whose rounded weekly balance
        /// is non-zero, after which the inner loop breaks. Users with no periods, or with only zero
        /// balances, get no row.
        /// </summary>
        private List<OpenAccountingPeriodBalance> PrepareList(IList<WorktimeInfoProperties> infoList)
        {
            List<OpenAccountingPeriodBalance> balanceToReturn = new List<OpenAccountingPeriodBalance>();
            List<WorktimeInfoProperties> tempList = infoList.OrderBy(x => x.UserNameDisplay).ToList();

            foreach (var item in tempList)
            {
                IList<AccountingPeriodInfoProperties> accountingPeriodInfoList = item.AccountingPeriod;
                if (accountingPeriodInfoList != null)
                {
                    foreach (AccountingPeriodInfoProperties apitem in accountingPeriodInfoList)
                    {
                        double weekBalance = Math.Round(apitem.WeeklyBalance, 2);
                        // The balance is rounded to two places first, so 0.004 becomes 0 and is
                        // skipped, while -0.02 is kept.
                        if (Math.Abs(weekBalance) > 0.001)
                        {
                            // The end date shown is the week start plus PeriodTermWeek weeks; for
                            // example, 4 weeks adds 28 days.
                            OpenAccountingPeriodBalance accountPeriodBalanceItem = new OpenAccountingPeriodBalance(
                                item.UserNameDisplay,
                                item.UserTorzs,
                                apitem.WeekStartDate.ToShortDateString(),
                                Math.Round(apitem.WeekHoursByLaw, 2),
                                Math.Round(apitem.WeeklyDifference, 2),
                                Math.Round(apitem.WeekHoursAttendance, 2),
                                Helper.DateToStringDisplay(apitem.WeekStartDate.AddDays(apitem.PeriodTermWeek * 7)),//Weekdates
                                Math.Round(apitem.WeeklyBalance, 2)
                                );
                            balanceToReturn.Add(accountPeriodBalanceItem);
                            break;
                        }

                    }
                }
            }
            return balanceToReturn;
        }
    }
}
