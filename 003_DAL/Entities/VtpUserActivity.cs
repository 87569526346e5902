using System;

using VTPortal.DAL;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Object representation for table VTP_USER_ACTIVITY.
	/// </summary>
	[Serializable]
	public class VtpUserActivity : EntityBase
	{
		#region Variables
		private int m_id;
		private int m_user_id;
		private int m_attempt_type;
		private int m_result;
		private string m_user_ip;
		private string m_mod_date;
		private string m_user_name;
		private string m_mod_user_name;
		#endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public VtpUserActivity()
        {
            // ModUserName and ModDate are left null by this constructor. Only the overloads below
            // set ModUserName, and ModDate is never set by any constructor.
            m_id = 0;
            m_user_id = 0;
            m_user_name = string.Empty;
            m_attempt_type = 0;
            m_result = 0;
            m_user_ip = string.Empty;
        }

        /// <summary>
        /// Minimal constructor
        /// </summary>
        public VtpUserActivity(int id, int user_id, string user_name, int attempt_type, int result, string user_ip) : this()
        {
            m_id = id;
            m_user_id = user_id;
            m_user_name = user_name;
            m_attempt_type = attempt_type;
            m_result = result;
            m_user_ip = user_ip;
            // Without a separate modifier name, the acting user is recorded as their own modifier.
            m_mod_user_name = user_name;
        }

        /// <summary>
        /// Minimal constructor
        /// </summary>
        public VtpUserActivity(int id, int user_id, string user_name, int attempt_type, int result, string user_ip,string mod_user_name) : this()
        {
            m_id = id;
            m_user_id = user_id;
            m_user_name = user_name;
            m_attempt_type = attempt_type;
            m_result = result;
            m_user_ip = user_ip;
            // This overload differs only in taking the modifier name explicitly. The two overloads
            // must stay in step if a field is added.
            m_mod_user_name = mod_user_name;
        }

        #region Properties
				
		
		/// <summary>
		/// id
		/// </summary>
		public virtual int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
				/// <summary>
		/// user_id
		/// </summary>
		public virtual int UserId
		{
			get { return m_user_id; }
			set { m_user_id = value; }
		}
		/// <summary>
		/// user_name
		/// </summary>
		public virtual string UserName
		{
			get { return m_user_name; }
			set { m_user_name = value; }
		}
				/// <summary>
		/// attempt_type
		/// </summary>
		public virtual int AttemptType
		{
			get { return m_attempt_type; }
			set { m_attempt_type = value; }
		}
				/// <summary>
		/// result
		/// </summary>
		public virtual int Result
		{
			get { return m_result; }
			set { m_result = value; }
		}
				/// <summary>
		/// user_ip
		/// </summary>
		public virtual string UserIp
		{
			get { return m_user_ip; }
			set { m_user_ip = value; }
		}
		/// <summary>
		/// mod_user_name
		/// </summary>
		public virtual string ModUserName
		{
			get { return m_mod_user_name; }
			set { m_mod_user_name = value; }
		}
				/// <summary>
		/// mod_date
		/// </summary>
		public virtual string ModDate
		{
			get { return m_mod_date; }
			set { m_mod_date = value; }
		}
		#endregion

        #region Equals and GetHashCode implementation

        /// <summary>
        /// Local implementation of Equals based on unique value members
        /// </summary>
        public override bool Equals(object obj)
        {
            // Reference equality is checked first, then an exact runtime type match.
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
              VtpUserActivity castObj = (VtpUserActivity)obj; 
              // Identity is Id alone. Two unsaved records both at 0 compare equal.
              return (castObj != null) &&
                (this.Id == castObj.Id);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// integer / A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            int hash = 57;
              // This reduces to 1539 * Id, since int.GetHashCode returns the value itself. For
              // example, Id 2 gives 3078 and Id 0 gives 0. Large ids wrap around in the default
              // unchecked context, and equal Ids still hash alike.
              hash = 27 * hash * this.Id.GetHashCode();
              return hash;
        }
        #endregion
    }
}
