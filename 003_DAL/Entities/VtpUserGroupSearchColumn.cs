using System;

using VTPortal.DAL;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Object representation for table VTP_USER_GROUP_SEARCH_COLUMN.
	/// </summary>
    [Serializable]
	public class VtpUserGroupSearchColumn : EntityBase
	{
		#region Variables
		
		private VtpUserGroup m_vtp_user_group;
		private string m_search_title;
		private string m_search_columns;
		private int m_user_group_search_column_id;

	    #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public VtpUserGroupSearchColumn()
		{
			// The group starts as a fresh VtpUserGroup rather than null, so the property is
			// non-null after default construction. The minimal constructor builds this group and
			// then replaces it.
			m_vtp_user_group = new VtpUserGroup();
			m_search_title = "";
			m_search_columns = "";
			m_user_group_search_column_id = 0;
		}

		/// <summary>
		/// Minimal constructor
		/// </summary>
		public VtpUserGroupSearchColumn(VtpUserGroup user_group, string search_title, string search_columns, int user_group_search_column_id) : this()
		{
			// The group is stored as passed, including null, and no check is made here.
			m_vtp_user_group = user_group;
			m_search_title = search_title;
			m_search_columns = search_columns;
			m_user_group_search_column_id = user_group_search_column_id;
		}

        #region Properties
				
		
		/// <summary>
		/// user_group_id
		/// </summary>
		public virtual VtpUserGroup VtpUserGroup
		{
			get { return m_vtp_user_group; }
			set { m_vtp_user_group = value; }
		}
				/// <summary>
		/// search_title
		/// </summary>
		public virtual string SearchTitle
		{
			get { return m_search_title; }
			set { m_search_title = value; }
		}
				/// <summary>
		/// search_columns
		/// </summary>
		public virtual string SearchColumns
		{
			get { return m_search_columns; }
			set { m_search_columns = value; }
		}
				/// <summary>
		/// user_group_search_column_id
		/// </summary>
		public virtual int UserGroupSearchColumnId
		{
			get { return m_user_group_search_column_id; }
			set { m_user_group_search_column_id = value; }
		}
		#endregion

        #region Equals and GetHashCode implementation

        /// <summary>
        /// Local implementation of Equals based on unique value members
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
              VtpUserGroupSearchColumn castObj = (VtpUserGroupSearchColumn)obj; 
              // Identity is UserGroupSearchColumnId alone. The group, title and column text do not
              // take part.
              return (castObj != null) &&
                (this.UserGroupSearchColumnId == castObj.UserGroupSearchColumnId);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// integer / A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            // Equal ids give equal hashes. Id 0 yields the constant 374507658 itself.
            return hash ^ m_user_group_search_column_id;
        }
        private static readonly int hash = 374507658;
        #endregion
    }
}
