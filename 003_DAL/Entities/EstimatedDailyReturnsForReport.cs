/*
 * Carries the totals and day-keyed lists that a report on estimated daily returns needs: two
 * summed doubles, holiday, campaign and salary dictionaries keyed by DateTime, and revised hour
 * and return dictionaries keyed by string. Each value is set once in the constructor and is
 * exposed only through getter properties.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    public class EstimatedDailyReturnsForReport
    {
        private readonly double _sumHour;
        private readonly double _sumDailyReturn;
        private readonly Dictionary<DateTime, int> _holidayList;
        private readonly Dictionary<DateTime, int> _salaryList;
        private readonly Dictionary<DateTime, int> _campaignList;
        private readonly Dictionary<string, string> _revisedDailyHourList;
        private readonly Dictionary<string, string> _revisedDailyReturnList;

        /// <summary>
        /// The parameters come in a different order from the fields: the string-keyed revised lists
        /// come before the date-keyed ones, and campaign comes before salary. Each dictionary is
        /// kept as the reference passed in, with no copy or null check, so later edits by either
        /// side show through the properties.
        /// </summary>
        public EstimatedDailyReturnsForReport(double sumHour, double sumDailyReturn,
            Dictionary<string, string> revisedDailyHourList, 
            Dictionary<string, string> revisedDailyReturnList, 
            Dictionary<DateTime, int> holidayList,
            Dictionary<DateTime, int> campaignList, 
            Dictionary<DateTime, int> salaryList)
        {
            _sumHour = sumHour;
            _sumDailyReturn = sumDailyReturn;
            _holidayList = holidayList;
            _campaignList = campaignList;
            _salaryList = salaryList;
            _revisedDailyHourList = revisedDailyHourList;
            _revisedDailyReturnList = revisedDailyReturnList;
        }

        public double SumHour
        {
            get { return _sumHour; }
        }

        public double SumDailyReturn
        {
            get { return _sumDailyReturn; }
        }

        public Dictionary<DateTime, int> HolidayList
        {
            get { return _holidayList; }
        }

        public Dictionary<DateTime, int> CampaignList
        {
            get { return _campaignList; }
        }

        public Dictionary<DateTime, int> SalaryList
        {
            get { return _salaryList; }
        }

        public Dictionary<string, string> RevisedDailyReturnList
        {
            get { return _revisedDailyReturnList; }
        }

        public Dictionary<string, string> RevisedDailyHourList
        {
            get { return _revisedDailyHourList; }
        }
    }
}
