/*
 * Holds one weekday's entry of a lottery template calendar: the day plus five strings named Open,
 * Close, MoneyTrans, CharBegin and CharClose. All values are set once by the constructor, and the
 * private setters block changes from outside.
 */
using System;

namespace VTPortal.BLL.Entities
{
    public class WpLotteryTemplateCalendar
    {
        #region properties
        public DayOfWeek Day { get; private set; }

        public string Open { get; private set; }

        public string Close { get; private set; }

        public string MoneyTrans { get; private set; }

        public string CharBegin { get; private set; }

        public string CharClose { get; private set; }

        #endregion

        #region public method

        /// <summary>
        /// The strings are stored as given, with no parsing or null checks.
        /// </summary>
        public WpLotteryTemplateCalendar(DayOfWeek day, string open, string close, string moneyTrans,
                                        string charBegin, string charClose)
        {
            CharClose = charClose; CharBegin = charBegin;
            MoneyTrans = moneyTrans; Close = close;
            Open = open; Day = day;
        }

        #endregion
    }
}
