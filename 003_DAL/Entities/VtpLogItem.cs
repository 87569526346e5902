using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// One field change within a log entry. Equality and hashing use LogId only.
    /// </summary>
    [Serializable]
    public class VtpLogItem : EntityBase
    {
        #region Private Members
        
        private string m_fieldName;
        private string m_change;

        private int m_logId;

        /// <summary>
        /// Seed for GetHashCode. XOR with a constant keeps distinct LogId values distinct.
        /// </summary>
        private static readonly int hash = 287606922;

        #endregion

        #region Public Members

        /// <summary>
        /// Constructor for VtpLogItem
        /// </summary>
        public VtpLogItem()
            : base()
        {
             // Both text fields start as a single space rather than empty or null.
             m_fieldName = " ";
			 m_change = " ";
			 m_logId = 0;
		}

        public VtpLogItem(string fieldName, string change, int logId)
            : this()
        {
			m_fieldName = fieldName;
			m_change = change;
			m_logId = logId;
		}

        /// <summary>
        /// This is the main property of the [FieldName] column
        /// of the class
        /// </summary>
        public virtual string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }
        /// <summary>
        /// This is the main property of the [Change] column
        /// of the class
        /// </summary>
        public virtual string Change
        {
            get { return m_change; }
            set { m_change = value; }
        }
        /// <summary>
        /// This is the main property of the [LogId] column
        /// of the class
        /// </summary>
        public virtual int LogId
        {
            get { return m_logId; }
            set { m_logId = value; }
        }
        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null || (obj.GetType() != this.GetType()))
                return false;

            VtpLogItem castObj = (VtpLogItem)obj;
            // Since hash ^ LogId is one-to-one, this tests equality of LogId. Two items with the
            // same LogId but different FieldName values compare equal.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return hash ^ m_logId;
        }
        #endregion
    }
}
