using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Entity for WP_LOTTERY_CALENDAR
    /// </summary>
    [Serializable]
    public class WpLotteryCalendar: EntityBase
    {
        #region public properties
        /// <summary>
        /// No constructor is declared, so a new instance has both long ids at 0 and every reference
        /// and string property null.
        /// </summary>
        private long m_calendarId;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual long CalendarId
        {
            get { return m_calendarId; }
            set { m_calendarId = value; }
        }

        private WpLottery m_wpLottery;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual WpLottery WpLottery
        {
            get { return m_wpLottery; }
            set { m_wpLottery = value; }
        }

        /// <summary>
        /// Day, opening, closing and charity bounds are all held as strings. This class neither
        /// parses them nor checks that Open precedes Close or CharityBegin precedes CharityFinish.
        /// </summary>
        private string m_day;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string Day
        {
            get { return m_day; }
            set { m_day = value; }
        }

        private string m_open;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string Open
        {
            get { return m_open; }
            set { m_open = value; }
        }

        private string m_close;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string Close
        {
            get { return m_close; }
            set { m_close = value; }
        }

        private string m_cit;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string Cit
        {
            get { return m_cit; }
            set { m_cit = value; }
        }

        private string m_charityBegin;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string CharityBegin
        {
            get { return m_charityBegin; }
            set { m_charityBegin = value; }
        }

        private string m_charityFinish;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string CharityFinish
        {
            get { return m_charityFinish; }
            set { m_charityFinish = value; }
        }

        private long m_modUserId;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual long ModUserId
        {
            get { return m_modUserId; }
            set { m_modUserId = value; }
        }

        /// <summary>
        /// ModDate and ModTime are separate strings, and nothing in this class fills them in, so
        /// whoever saves the row must set them.
        /// </summary>
        private string m_modDate;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string ModDate
        {
            get { return m_modDate; }
            set { m_modDate = value; }
        }

        private string m_modTime;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string ModTime
        {
            get { return m_modTime; }
            set { m_modTime = value; }
        }

        #endregion public properties

    } // end class WpLotteryCalendar
} // end namespace DAL
