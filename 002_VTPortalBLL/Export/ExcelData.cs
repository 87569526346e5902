/*
 * DataTable that also carries the target year and month, a planned-hour DB status, an ExcelStatus
 * and a flag. GivenYearMonth joins the year and month into one compact key.
 */
using System.Data;
using VTPortal.Enums;

namespace VTPortal.BLL.Export
{
    public class ExcelData : System.Data.DataTable
    {
        int year;

        public int Year
        {
            get { return year; }
            set { year = value; }
        }
        int month;

        public int Month
        {
            get { return month; }
            set { month = value; }
        }

        public string GivenYearMonth
        {
            get 
            { 
                // Month is zero-padded to two digits, e.g. year 1999 and month 7 give "199907",
                // while month 12 gives "199912". Values outside 1–12 are not checked, so month 0
                // gives "199900".
                return string.Format("{0}{1}", year, (month < 10)?("0"+ month):month.ToString()); 
            }
        }

        public PlannedHourDbStatusEnum DbStatus { get; set; }

        /// <summary>
        /// Starts as a new instance, so Status is non-null unless a caller assigns null.
        /// </summary>
        private ExcelStatus _status = new ExcelStatus();

        public ExcelStatus Status 
        { 
            get { return _status; }
            set { _status = value; }
        }

        public bool SetYearMonth { get; set; }
    }
}
