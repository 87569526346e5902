/*
 * Holds a pair of dates that cannot be changed after construction, built either from DateTime
 * values or from strings converted by Helper, and reads them back either as DateTime or as
 * Helper-formatted strings.
 */
using Helper = VTPortal.Helper;
namespace VTPortal.Common.DataTypes
{
    using System;

    public class Interval
    {
        private DateTime m_DateFrom;
        private DateTime m_DateTo;

        /// <summary>
        /// Both strings are converted once here, so later reads of DateFrom and DateTo do no
        /// conversion.
        /// </summary>
        public Interval(string dateFrom, string dateTo)
        {
            this.m_DateFrom = Helper.StringToDate(dateFrom);
            this.m_DateTo = Helper.StringToDate(dateTo);
        }

        public Interval(DateTime dateFrom, DateTime dateTo)
        {
            this.m_DateFrom = dateFrom;
            this.m_DateTo = dateTo;
        }

        public DateTime DateFrom
        {
            get
            {
                return this.m_DateFrom;
            }
        }

        public DateTime DateTo
        {
            get
            {
                return this.m_DateTo;
            }
        }

        /// <summary>
        /// The string is rebuilt from the stored date on every read rather than cached.
        /// </summary>
        public string StrDateFrom
        {
            get
            {
                return Helper.DateToString(this.m_DateFrom);
            }
        }

        public string StrDateTo
        {
            get
            {
                return Helper.DateToString(this.m_DateTo);
            }
        }
    }
}
