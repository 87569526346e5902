/*
 * Serializable property bag for one history record that references a WpLottery. It holds ids, a
 * phone string, four counts, validity and modification stamps kept as strings, and a deleted flag.
 * Each property is virtual and only reads or writes its backing field, with no checks.
 */
using System;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Serialization of an instance also serializes every field, so the referenced WpLottery must
    /// itself be serializable for an instance to serialize.
    /// </summary>
    [Serializable]
    public class WpLotteryHistory
    {
        #region Private fields

        /// <summary>
        /// Only a reference is kept; nothing here keeps it consistent with HistoryId or the other
        /// ids.
        /// </summary>
        private WpLottery m_wpLottery;
        private long m_HistoryId;
        private long m_LeaderLabourId;
        private string m_Phone;
        private int m_TerminalNumber;
        private int m_ShiftNumber;
        private int m_TraineeNumber;
        private int m_AdminNumber;
        /// <summary>
        /// Validity and modification stamps are plain strings; no format is checked or parsed here,
        /// so any text, null included, is accepted.
        /// </summary>
        private String m_ValidFrom;
        private String m_ValidTo;
        /// <summary>
        /// Deleted is only a stored flag; nothing in this class removes or hides a record when it
        /// is true.
        /// </summary>
        private Boolean m_Deleted;
        private long m_ModUserId;
        private String m_ModDate;
        private String m_ModTime;

        #endregion Private fields

        #region Public properties

        public virtual long HistoryId
        {
            get { return m_HistoryId; }
            set { m_HistoryId = value; }
        }

        public virtual WpLottery WpLottery
        {
            get { return m_wpLottery; }
            set { m_wpLottery = value; }
        }

        public virtual long LeaderLabourId
        {
            get { return m_LeaderLabourId; }
            set { m_LeaderLabourId = value; }
        }

        public virtual string Phone
        {
            get { return m_Phone; }
            set { m_Phone = value; }
        }

        public virtual int TerminalNumber
        {
            get { return m_TerminalNumber; }
            set { m_TerminalNumber = value; }
        }

        public virtual int ShiftNumber
        {
            get { return m_ShiftNumber; }
            set { m_ShiftNumber = value; }
        }

        public virtual int TraineeNumber
        {
            get { return m_TraineeNumber; }
            set { m_TraineeNumber = value; }
        }

        public virtual int AdminNumber
        {
            get { return m_AdminNumber; }
            set { m_AdminNumber = value; }
        }

        public virtual String ValidFrom
        {
            get { return m_ValidFrom; }
            set { m_ValidFrom = value; }
        }

        public virtual String ValidTo
        {
            get { return m_ValidTo; }
            set { m_ValidTo = value; }
        }

        public virtual Boolean Deleted
        {
            get { return m_Deleted; }
            set { m_Deleted = value; }
        }

        public virtual long ModUserId
        {
            get { return m_ModUserId; }
            set { m_ModUserId = value; }
        }

        public virtual String ModDate
        {
            get { return m_ModDate; }
            set { m_ModDate = value; }
        }

        public virtual String ModTime
        {
            get { return m_ModTime; }
            set { m_ModTime = value; }
        }

        #endregion Public properties

        #region Contructor

        /// <summary>
        /// Leaves every field at its default: the numbers are 0, Deleted is false, and the strings
        /// and WpLottery are null.
        /// </summary>
        public WpLotteryHistory()
        {

        }

        #endregion Contructor
    }
}
