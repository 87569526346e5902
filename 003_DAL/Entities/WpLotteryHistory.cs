/*
 * Records one history entry of a lottery: a typed value with string validity dates, a deleted
 * flag, and the modifying user's id. The modification date and time are kept as separate strings.
 */
using System;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class WpLotteryHistory : EntityBase
    {
        #region Constructors

        /// <summary>
        /// Every string starts empty rather than null, the numbers start at 0, Deleted starts false
        /// and the lottery link starts null.
        /// </summary>
        public WpLotteryHistory()
        {
            m_historyId = 0;
            m_wpLottery = null;
            m_historyType = 0;
            m_historyValue = "";            
            m_validFrom = "";
            m_validTo = "";
            m_deleted = false;
            m_modUserId = 0;
            m_modDate = "";
            m_modTime = "";
        }        

        /// <summary>
        /// This constructor does not chain to the default one, but it assigns every field itself.
        /// historyValue comes before historyType, the reverse of the property order, so positional
        /// calls must pass the string first.
        /// </summary>
        public WpLotteryHistory(long historyId, WpLottery wpLottery, string historyValue, int historyType,
            string validFrom, string validTo, bool deleted, long modUserId, string modDate, string modTime)
        {
            m_historyId = historyId;
            m_wpLottery = wpLottery;            
            m_historyValue = historyValue;            
            m_historyType = historyType;
            m_validFrom = validFrom;
            m_validTo = validTo;
            m_deleted = deleted;
            m_modUserId = modUserId;
            m_modDate = modDate;
            m_modTime = modTime;
        }
        #endregion

        #region Public properties

        public virtual long HistoryId
        {
            get { return this.m_historyId; }
            set { m_historyId = value; }
        }

        public virtual WpLottery WpLottery
        {
            get { return this.m_wpLottery; }
            set { m_wpLottery = value; }
        }

        public virtual int HistoryType
        {
            get { return this.m_historyType; }
            set { m_historyType = value; }
        }
      
        public virtual string HistoryValue
        {
            get { return this.m_historyValue; }
            set { m_historyValue = value; }
        }        

        public virtual string ValidFrom
        {
            get { return this.m_validFrom; }
            set { m_validFrom = value; }
        }

        public virtual string ValidTo
        {
            get { return this.m_validTo; }
            set { m_validTo = value; }
        }

        /// <summary>
        /// Deleted is a plain bool stored on the entry; nothing in this class filters deleted
        /// entries out.
        /// </summary>
        public virtual bool Deleted
        {
            get { return this.m_deleted; }
            set { m_deleted = value; }
        }

        public virtual long ModUserId
        {
            get { return this.m_modUserId; }
            set { m_modUserId = value; }
        }

        public virtual string ModDate
        {
            get { return this.m_modDate; }
            set { m_modDate = value; }
        }

        public virtual string ModTime
        {
            get { return this.m_modTime; }
            set { m_modTime = value; }
        }
        #endregion

        #region Private fields

        private long m_historyId;
        private WpLottery m_wpLottery;
        private string m_historyValue;
        private int m_historyType;
        private string m_validFrom;
        private string m_validTo;
        private bool m_deleted;
        private long m_modUserId;
        private string m_modDate;
        private string m_modTime;
        #endregion

    }
}
