/*
 * Holds one log entry: an integer id, a date and user id kept as strings, and a single key value.
 * Both constructors leave the strings non-null and the item list empty. Equals and GetHashCode
 * rest on Id alone.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
	/// VtpLog entity.
	/// </summary>
	[Serializable]
    public class VtpLog : EntityBase
    {
        #region Constants
        public const string COLUMN_ASSIGNMENT_NAME = "Name";
        #endregion
        #region Members

        //LogId
        private int m_id;

        //Date
        private string m_date;

        //UserId
        private string m_userId;

        //Key1
        private string m_key1;

        private System.Collections.Generic.IList<VTPortal.DAL.Entities.VtpLogItem> m_logItemList;
        #endregion
        #region Constructors
        public VtpLog()
        {
            //LogId
            m_id = 0;

            //date
            m_date = " ";

            //userId
            m_userId = " ";

            //key1
            m_key1 = " ";

            // logitems
            m_logItemList =  new System.Collections.Generic.List<VTPortal.DAL.Entities.VtpLogItem>();

        }

        /// <summary>
        /// Runs the default constructor, then stores the four values as given, null strings
        /// included.
        /// </summary>
        public VtpLog(int id, string date, string userId, string key1)
            : this()
        {
            m_id = id;
            m_date = date;
            m_userId = userId;
            m_key1 = key1;
            m_logItemList = new System.Collections.Generic.List<VTPortal.DAL.Entities.VtpLogItem>();
        }
        #endregion
        #region Properties

        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public virtual string Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        public virtual string UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }

        public virtual string Key1
        {
            get { return m_key1; }
            set { m_key1 = value; }
        }
        #endregion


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

            VtpLog vtpLog = (VtpLog)obj;
            // Any two logs with the same Id are equal, including two new ones both at Id 0. The
            // assignment and attendance entities, by contrast, reject a zero id.
            return (vtpLog.Id == this.Id);
        }

        public override int GetHashCode()
        {
            // Uses the id alone, matching Equals. Changing Id while the log is in a hash set or
            // used as a dictionary key leaves it under the old hash.
            return m_id.GetHashCode();
        }
    }
}
