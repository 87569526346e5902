/*
 * Builds a per-user balance list for one day. GetWorkTimeFrameBalance sets the period start and
 * end to the same date and lets WpRuleManager fill a fact/plan value dictionary. It passes that
 * dictionary to WpWorktimeInfoManager to get worktime info for the users, and PrepareList turns
 * those entries into WorkTimeFrameBalance objects sorted by display name. The whole sequence runs
 * under one static lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NHibernate.Criterion;
using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Entities.Zalrefen.WorktimeInfo;
using VTPortal.BLL.Entities.Zalrefen;

namespace VTPortal.BLL.Management
{
    public class WorkTimeFrameBalanceService
    {
        /// <summary>
        /// Static, so calls on every instance of the service are serialized, not just calls on one
        /// instance.
        /// </summary>
        private static object lockObject = new object();

        public WorkTimeFrameBalanceService()
        {

        }

        public List<WorkTimeFrameBalance> GetWorkTimeFrameBalance(List<User> userList, string selectedDate, VTPCultureInfo vTpCultureInfo, PortalManager portalManager, IList<string> csusztatasJogcimList)

        {
            lock (lockObject)
            {
                // A selectedDate that Helper.IsStringADate rejects falls back to the current time.
                DateTime periodStart = Helper.IsStringADate(selectedDate) ? Helper.StringToDate(selectedDate) : DateTime.Now;

                IDictionary<Int32, IDictionary<DateTime, Int32>> factPlanValueList = new Dictionary<Int32, IDictionary<DateTime, Int32>>();
                DateTime periodEnd = periodStart;
                WpRuleManager.GetFactPlanValueList(portalManager.ISession, vTpCultureInfo, userList, periodStart, periodEnd, false, ref factPlanValueList, false, false, true, portalManager.Parameters.GetHolidayEntitlement());

                IList <WorktimeInfoProperties> infoList = WpWorktimeInfoManager.GetWorktimeInfoByUserList(portalManager.ISession, vTpCultureInfo, userList, Helper.DateToString(periodStart), Helper.DateToString(periodEnd), factPlanValueList, new Dictionary<VTPortal.BLL.Entities.User, string>(), true, csusztatasJogcimList);

                return PrepareList(infoList);
            }
        }

        private List<WorkTimeFrameBalance> PrepareList(IList <WorktimeInfoProperties> infoList)
        {
            List<WorkTimeFrameBalance> returnValue = new List<WorkTimeFrameBalance>();

            List<WorktimeInfoProperties> sortWorktimeInfoList = infoList.OrderBy(x => x.UserNameDisplay).ToList();

            foreach (WorktimeInfoProperties item in sortWorktimeInfoList)
            {
                // The working-hours balance is rounded to two decimals, so 7.456 becomes 7.46; the
                // rest-day balance is passed unchanged.
                WorkTimeFrameBalance temp = new WorkTimeFrameBalance(item.UserNameDisplay, item.UserTorzs, item.UserEgyseg, Math.Round(item.WorkingHoursAttendanceBalance, 2), item.RestdayAttendanceBalance);
                returnValue.Add(temp);
            }

            return returnValue;
        }
    }
}
