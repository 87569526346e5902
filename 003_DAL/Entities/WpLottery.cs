/*
 * Serializable lottery entity with a long id, a code, a name, an address, the modifying user's id,
 * the modification date and time as separate strings, and two child lists of WpLotteryCalendar and
 * WpLotteryHistory entries. The constructor starts both lists empty through their properties, and
 * every scalar keeps its default until assigned.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class WpLottery: EntityBase
    {
        /// <summary>
        /// Both this id and the modifying user's id are long, unlike the int ids in most sibling
        /// entities.
        /// </summary>
        private long m_lotteryId;
        private string m_code;
        private string m_name;
        private string m_address;
        private long m_modUserId;
        /// <summary>
        /// Date and time are stored as separate strings; no format is checked here.
        /// </summary>
        private string m_modDate;
        private string m_modTime;
        private IList<WpLotteryCalendar> m_wpLotteryCalendar;
        private IList<WpLotteryHistory> m_wpLotteryHistory;

        public WpLottery()
        {
            // Assigned through the virtual properties, so a subclass overriding those setters
            // takes part in construction.
            WpLotteryCalendar = new List<WpLotteryCalendar>();
            WpLotteryHistory = new List<WpLotteryHistory>();
        }

        public virtual long LotteryId
        {
            get { return m_lotteryId; }
            set { m_lotteryId = value; }
        }
        public virtual string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }
        public virtual string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public virtual string Address
        {
            get { return m_address; }
            set { m_address = value; }
        }
        public virtual long ModUserId
        {
            get { return m_modUserId; }
            set { m_modUserId = value; }
        }
        public virtual string ModDate
        {
            get { return m_modDate; }
            set { m_modDate = value; }
        }
        public virtual string ModTime
        {
            get { return m_modTime; }
            set { m_modTime = value; }
        }

        /// <summary>
        /// The setter replaces the whole list, so a caller can drop all calendar entries at once or
        /// set the list to null.
        /// </summary>
        public virtual IList<WpLotteryCalendar> WpLotteryCalendar
        {
            get { return m_wpLotteryCalendar; }
            set { m_wpLotteryCalendar = value; }
        }
        public virtual IList<WpLotteryHistory> WpLotteryHistory
        {
            get { return m_wpLotteryHistory; }
            set { m_wpLotteryHistory = value; }
        }
    }
}
