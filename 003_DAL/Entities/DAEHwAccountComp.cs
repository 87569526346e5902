/*
 * Holds one record linked to an OpusJogviszonyber: integer balance fields, three double values
 * each paired with a string field, transfer and modification stamps, a user id and a status. All
 * dates and times are kept as strings, not DateTime values. The full constructor chains to the
 * default one, so every field starts from a known value before the arguments overwrite it.
 * Identity is the Id alone: Equals and GetHashCode read only m_id, so two objects with the same Id
 * count as the same record whatever their other fields hold.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable()]
    public class HwAccountComp : EntityBase
    {
        #region Public Properties

        /// <summary>
        /// Key read by Equals and GetHashCode; changing it after the object is placed in a hash set
        /// or dictionary leaves it filed under its old hash.
        /// </summary>
        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Linked OpusJogviszonyber; null after the default constructor until assigned.
        /// </summary>
        public virtual OpusJogviszonyber OpusJogviszonyber
        {
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value; }
        }

        public virtual int FramePeriodId
        {
            get { return m_FramePeriodId; }
            set { m_FramePeriodId = value; }
        }

        public virtual int AccountBalanceLimit
        {
            get { return m_AccountBalanceLimit; }
            set { m_AccountBalanceLimit = value; }
        }

        public virtual int AccountBalance
        {
            get { return m_AccountBalance; }
            set { m_AccountBalance = value; }
        }

        public virtual int AccountBalanceComp
        {
            get { return m_AccountBalanceComp; }
            set { m_AccountBalanceComp = value; }
        }

        public virtual string AccountOpenWeek
        {
            get { return m_AccountOpenWeek; }
            set { m_AccountOpenWeek = value; }
        }

        public virtual double AccountRestDay50
        {
            get { return m_AccountRestDay50; }
            set { m_AccountRestDay50 = value; }
        }

        public virtual string AccountRestDay50JC
        {
            get { return m_AccountRestDay50JC; }
            set { m_AccountRestDay50JC = value; }
        }

        public virtual double AccountRestDay100
        {
            get { return m_AccountRestDay100; }
            set { m_AccountRestDay100 = value; }
        }

        public virtual string AccountRestDay100JC
        {
            get { return m_AccountRestDay100JC; }
            set { m_AccountRestDay100JC = value; }
        }

        public virtual double AccountWorkDay50
        {
            get { return m_AccountWorkDay50; }
            set { m_AccountWorkDay50 = value; }
        }

        public virtual string AccountWorkDay50JC
        {
            get { return m_AccountWorkDay50JC; }
            set { m_AccountWorkDay50JC = value; }
        }

        public virtual int Transmitted
        {
            get { return m_Transmitted; }
            set { m_Transmitted = value; }
        }

        /// <summary>
        /// TranDate and TranTime, like ModDate and ModTime, are free strings; nothing here checks
        /// their format, and the default constructor leaves them empty.
        /// </summary>
        public virtual string TranDate
        {
            get { return m_TranDate; }
            set { m_TranDate = value; }
        }
        
        public virtual string TranTime
        {
            get { return m_TranTime; }
            set { m_TranTime = value; }
        }

        public virtual int Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        public virtual string ModDate
        {
            get { return m_ModDate; }
            set { m_ModDate = value; }
        }

        public virtual string ModTime
        {
            get { return m_ModTime; }
            set { m_ModTime = value; }
        }

        public virtual int ModUserId
        {
            get { return m_ModUserId; }
            set { m_ModUserId = value; }
        }

        #endregion

        #region Private Fields

        private int m_id;
        private OpusJogviszonyber m_OpusJogviszonyber;
        private int m_Status;
        private int m_FramePeriodId;
        private int m_AccountBalanceLimit;
        private int m_AccountBalance;
        private int m_AccountBalanceComp;
        private string m_AccountOpenWeek;
        private double m_AccountRestDay50;
        private string m_AccountRestDay50JC;
        private double m_AccountRestDay100;
        private string m_AccountRestDay100JC;
        private double m_AccountWorkDay50;
        private string m_AccountWorkDay50JC;
        private string m_ModDate;
        private string m_ModTime;
        private int m_ModUserId;
        private int m_Transmitted;
        private string m_TranDate;
        private string m_TranTime;

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Sets numbers to 0, strings to empty rather than null, and the OpusJogviszonyber
        /// reference to null, so string properties of a new instance can be read without a null
        /// check.
        /// </summary>
        public HwAccountComp()
        {
            m_id = 0;
            m_OpusJogviszonyber = null;
            m_Status = 0;
            m_FramePeriodId = 0;
            m_AccountBalanceLimit = 0;
            m_AccountBalance = 0;
            m_AccountBalanceComp = 0;
            m_AccountOpenWeek = string.Empty;
            m_AccountRestDay50 = 0;
            m_AccountRestDay50JC = string.Empty;
            m_AccountRestDay100 = 0;
            m_AccountRestDay100JC = string.Empty;
            m_AccountWorkDay50 = 0;
            m_AccountWorkDay50JC = string.Empty;
            m_ModDate = string.Empty;
            m_ModTime = string.Empty;
            m_ModUserId = 0;
            m_Transmitted = 0;
            m_TranDate = string.Empty;
            m_TranTime = string.Empty;
        }

        public HwAccountComp(int accountCompId,
            OpusJogviszonyber OpusJogviszonyber,
            int Status,
            int FramePeriodId,
            int AccountBalanceLimit,
            int AccountBalance,
            int AccountBalanceComp,
            string AccountOpenWeek,
            double AccountRestDay50,
            string AccountRestDay50JC,
            double AccountRestDay100,
            string AccountRestDay100JC,
            double AccountWorkDay50,
            string AccountWorkDay50JC,
            string ModDate,
            string ModTime,
            int ModUserId,
            int Transmitted,
            string TranDate,
            string TranTime) : this()
        {
            // Runs after the default constructor, so any null string passed in replaces the empty
            // default; accountCompId becomes Id.
            m_id = accountCompId;
            m_OpusJogviszonyber = OpusJogviszonyber;
            m_Status = Status;
            m_FramePeriodId = FramePeriodId;
            m_AccountBalanceLimit = AccountBalanceLimit;
            m_AccountBalance = AccountBalance;
            m_AccountBalanceComp = AccountBalanceComp;
            m_AccountOpenWeek = AccountOpenWeek;
            m_AccountRestDay50 = AccountRestDay50;
            m_AccountRestDay50JC = AccountRestDay50JC;
            m_AccountRestDay100 = AccountRestDay100;
            m_AccountRestDay100JC = AccountRestDay100JC;
            m_AccountWorkDay50 = AccountWorkDay50;
            m_AccountWorkDay50JC = AccountWorkDay50JC;
            m_ModDate = ModDate;
            m_ModTime = ModTime;
            m_ModUserId = ModUserId;
            m_Transmitted = Transmitted;
            m_TranDate = TranDate;
            m_TranTime = TranTime;
        }
        #endregion

        #region Equals Members

        /// <summary>
        /// Reference-equal objects match at once; null, or an object whose runtime type differs
        /// from this one (a subclass included), never matches. Otherwise only the Ids are compared,
        /// so two unsaved instances both still at Id 0 count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if ((obj == null) || (obj.GetType() != this.GetType()))
            {
                return false;
            }

            HwAccountComp vtpParameter = (HwAccountComp)obj;
            return (vtpParameter != null) &&
                (m_id == vtpParameter.Id); 
        }

        #endregion

        #region GetHashCode Members
        /// <summary>
        /// Yields 27 * 57 * m_id, that is 1539 times the Id, since an int hashes to itself: Id 2
        /// gives 3078 and Id 0 gives 0. Large Ids make the product wrap in the default unchecked
        /// context. Reads only the Id, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 57;
            hashCode = 27 * hashCode * m_id.GetHashCode();
            return hashCode;
        }
        #endregion
    }
}
