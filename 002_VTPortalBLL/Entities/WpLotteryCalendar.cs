/*
 * Wraps a data-layer calendar record so that business-layer callers read and write its fields
 * through this object. Every property except WpLottery forwards straight to the wrapped record, so
 * a change made here shows up in that record at once. The WpLottery link is held only in this
 * wrapper. The class is marked Serializable.
 */
namespace VTPortal.BLL.Entities
{
    using System;

    [Serializable]
    public class WpLotteryCalendar
    {
        /// <summary>
        /// Kept only in this wrapper and never copied into the wrapped record; stays null until the
        /// WpLottery property is set.
        /// </summary>
        private WpLottery m_wpLottery;
        /// <summary>
        /// The record every forwarding property reads and writes.
        /// </summary>
        private VTPortal.DAL.Entities.WpLotteryCalendar m_wpLotteryCalendar;

        /// <summary>
        /// Stores the given reference as is, with no null check; if it is null, each forwarding
        /// property throws NullReferenceException when used.
        /// </summary>
        public WpLotteryCalendar(VTPortal.DAL.Entities.WpLotteryCalendar wpLotteryCalendar)
        {
            m_wpLotteryCalendar = wpLotteryCalendar;
        }

        public virtual long CalendarId
        {
            get { return m_wpLotteryCalendar.CalendarId; }
            set { m_wpLotteryCalendar.CalendarId = value; }
        }

        public virtual WpLottery WpLottery
        {
            get { return m_wpLottery; }
            set { m_wpLottery = value; }
        }

        public virtual string Day
        {
            get { return m_wpLotteryCalendar.Day; }
            set { m_wpLotteryCalendar.Day = value; }
        }

        public virtual string Open
        {
            get { return m_wpLotteryCalendar.Open; }
            set { m_wpLotteryCalendar.Open = value; }
        }

        public virtual string Close
        {
            get { return m_wpLotteryCalendar.Close; }
            set { m_wpLotteryCalendar.Close = value; }
        }

        public virtual string Cit
        {
            get { return m_wpLotteryCalendar.Cit; }
            set { m_wpLotteryCalendar.Cit = value; }
        }

        public virtual string CharityBegin
        {
            get { return m_wpLotteryCalendar.CharityBegin; }
            set { m_wpLotteryCalendar.CharityBegin = value; }
        }

        public virtual string CharityFinish
        {
            get { return m_wpLotteryCalendar.CharityFinish; }
            set { m_wpLotteryCalendar.CharityFinish = value; }
        }

        public virtual long ModUserId
        {
            get { return m_wpLotteryCalendar.ModUserId; }
            set { m_wpLotteryCalendar.ModUserId = value; }
        }

        /// <summary>
        /// ModDate and ModTime pass through as the record's strings, with no parsing or format
        /// check here.
        /// </summary>
        public virtual string ModDate
        {
            get { return m_wpLotteryCalendar.ModDate; }
            set { m_wpLotteryCalendar.ModDate = value; }
        }

        public virtual string ModTime
        {
            get { return m_wpLotteryCalendar.ModTime; }
            set { m_wpLotteryCalendar.ModTime = value; }
        }
    }
}
