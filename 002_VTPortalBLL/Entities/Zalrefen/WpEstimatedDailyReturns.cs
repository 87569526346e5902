/*
 * Wraps one row of estimated daily returns: a day string, basic and revised figures for
 * distribution, return and hours, several flags, and audit fields. All properties except
 * WpEstimatedReturns pass straight through to the row. That parent link lives only in this wrapper
 * and is never written to the row. Save hands the row to the NHibernate session directly, and
 * equality and hashing depend only on the row's id.
 */
using VTPortal.BLL.Exceptions;
using NHibernate;
using Resources;
using VTPortal.DAL.DAO;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace VTPortal.BLL.Entities.Zalrefen
{
    #region WpEstimatedDailyReturns

    public class WpEstimatedDailyReturns
    {
        #region members

        /// <summary>
        /// Each pass-through property reads this row, so it must not be null.
        /// </summary>
        private VTPortal.DAL.Entities.WpEstimatedDailyReturns m_WpEstimatedDailyReturns;
        /// <summary>
        /// Set only through the WpEstimatedReturns property; the row's own fields are not touched,
        /// so saving does not store this link.
        /// </summary>
        private WpEstimatedReturns m_WpEstimatedReturns;

        #endregion members

        #region constructors
       
        /// <summary>
        /// Konstruktor
        /// </summary>
        public WpEstimatedDailyReturns(VTPortal.DAL.Entities.WpEstimatedDailyReturns wpEstimatedDailyReturns)
        {
            // The row is stored as given, without a null check.
            m_WpEstimatedDailyReturns = wpEstimatedDailyReturns;
        }
         #endregion constructors
        
        #region public properties
        public virtual int EstimatedDailyReturnsId
        {
            get { return m_WpEstimatedDailyReturns.EstimatedDailyReturnsId; }
            set { m_WpEstimatedDailyReturns.EstimatedDailyReturnsId = value; }
        }
        public virtual WpEstimatedReturns WpEstimatedReturns
        {
            get { return m_WpEstimatedReturns; }
            set { m_WpEstimatedReturns = value; }
        }
        /// <summary>
        /// The day is kept as a string, like ModDate and ModTime, not as a DateTime.
        /// </summary>
        public virtual string EstimatedDay
        {
            get { return m_WpEstimatedDailyReturns.EstimatedDay; }
            set { m_WpEstimatedDailyReturns.EstimatedDay = value; }
        }
        /// <summary>
        /// Basic and revised figures are kept apart: distribution as float, return as long, hours
        /// as int.
        /// </summary>
        public virtual float BasicDailyDist
        {
            get { return m_WpEstimatedDailyReturns.BasicDailyDist; }
            set { m_WpEstimatedDailyReturns.BasicDailyDist = value; }
        }
        /// <summary>
        /// The flags are plain ints; nothing here limits them to 0 or 1.
        /// </summary>
        public virtual int SalaryFlag
        {
            get { return m_WpEstimatedDailyReturns.SalaryFlag; }
            set { m_WpEstimatedDailyReturns.SalaryFlag = value; }
        }
        public virtual int ActionFlag
        {
            get { return m_WpEstimatedDailyReturns.ActionFlag; }
            set { m_WpEstimatedDailyReturns.ActionFlag = value; }
        }
        public virtual int CamapignFlag
        {
            get { return m_WpEstimatedDailyReturns.CamapignFlag; }
            set { m_WpEstimatedDailyReturns.CamapignFlag = value; }
        }
        public virtual int HolidayFlag
        {
            get { return m_WpEstimatedDailyReturns.HolidayFlag; }
            set { m_WpEstimatedDailyReturns.HolidayFlag = value; }
        }
        public virtual long BasicDailyReturn
        {
            get { return m_WpEstimatedDailyReturns.BasicDailyReturn; }
            set { m_WpEstimatedDailyReturns.BasicDailyReturn = value; }
        }
        public virtual long RevisedDailyReturn
        {
            get { return m_WpEstimatedDailyReturns.RevisedDailyReturn; }
            set { m_WpEstimatedDailyReturns.RevisedDailyReturn = value; }
        }
        public virtual float RevisedDailyDist
        {
            get { return m_WpEstimatedDailyReturns.RevisedDailyDist; }
            set { m_WpEstimatedDailyReturns.RevisedDailyDist = value; }
        }
        public virtual int BasicDailyHours
        {
            get { return m_WpEstimatedDailyReturns.BasicDailyHours; }
            set { m_WpEstimatedDailyReturns.BasicDailyHours = value; }
        }
        public virtual int RevisedDailyHours
        {
            get { return m_WpEstimatedDailyReturns.RevisedDailyHours; }
            set { m_WpEstimatedDailyReturns.RevisedDailyHours = value; }
        }
        public virtual string ModDate
        {
            get { return m_WpEstimatedDailyReturns.ModDate; }
            set { m_WpEstimatedDailyReturns.ModDate = value; }
        }
        public virtual string ModTime
        {
            get { return m_WpEstimatedDailyReturns.ModTime; }
            set { m_WpEstimatedDailyReturns.ModTime = value; }
        }
        /// <summary>
        /// The modifying user id is a double here, unlike the int ids elsewhere.
        /// </summary>
        public virtual double ModUserId
        {
            get { return m_WpEstimatedDailyReturns.ModUserId; }
            set { m_WpEstimatedDailyReturns.ModUserId = value; }
        }

        #endregion public properties


        #region public methods

        public VTPortal.DAL.Entities.WpEstimatedDailyReturns GetDalObject()
        {
            return this.m_WpEstimatedDailyReturns;
        }

        public void Save(ISession session)
        {
            // SaveOrUpdate inserts or updates depending on whether NHibernate sees the row as new;
            // the write reaches the database when the caller's session flushes or its transaction
            // commits.
            session.SaveOrUpdate(m_WpEstimatedDailyReturns);
        }

        public override bool Equals(object obj)
        {
            // The same reference is equal at once, before any type or id check.
            if (this == obj)
            {
                return true;
            }
            // The types must match exactly, so an instance of a derived class never equals an
            // instance of this class.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            WpEstimatedDailyReturns other = (WpEstimatedDailyReturns)obj;

            // Only the id is compared, so two instances whose id is still 0 count as equal.
            return (other != null) && (this.EstimatedDailyReturnsId == other.EstimatedDailyReturnsId);
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // int.GetHashCode gives the value itself, so the hash is 27 × 57 × id = 1539 × id; for
            // example id 2 gives 3078 and id 0 gives 0. Large ids wrap in unchecked arithmetic.
            // Equal ids give equal hashes, matching Equals.
            hash = 27 * hash * EstimatedDailyReturnsId.GetHashCode();
            return hash;
        }

        #endregion public methods

    }

    #endregion WpEstimatedDailyReturns
}
