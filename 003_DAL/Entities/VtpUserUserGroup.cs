/*
 * Joins a VtpUser to a VtpUserGroup with ValidFrom and ValidTo strings, keeping both the
 * referenced objects and their integer ids. The full constructor copies the ids from the objects.
 * The setters keep no link between ids and objects, so setting User later does not update UserId.
 * Identity is the pair of ids.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// VtpUserUserGroup object for NHibernate.
    /// </summary>
    [Serializable]
    public class VtpUserUserGroup : EntityBase
    {
        private int m_user_id;
        private int m_user_group_id;
        private string m_erv_kezd;
        private string m_erv_vege;

        private VtpUser m_user;
        private VtpUserGroup m_user_group;

        /// <summary>
        /// Leaves User and UserGroup null and both ids 0.
        /// </summary>
        public VtpUserUserGroup()
        {
            m_user_id = 0;
            m_user_group_id = 0;

            m_erv_kezd = string.Empty;
            m_erv_vege = string.Empty;
        }

        /// <summary>
        /// Reads user.UserId and user_group.UserGroupId, so a null user or group throws
        /// NullReferenceException before anything is stored. The validity strings are stored as
        /// given.
        /// </summary>
        public VtpUserUserGroup(VtpUser user, VtpUserGroup user_group, string erv_kezd, string erv_vege) : this()
        {
	        m_user_id = user.UserId;
	        m_user = user;
	        m_user_group = user_group;
	        m_user_group_id = user_group.UserGroupId;
	        m_erv_kezd = erv_kezd;
	        m_erv_vege = erv_vege;
        }

        public virtual int UserId
        {
            get { return m_user_id; }
            set { m_user_id = value; }
        }

        public virtual int UserGroupId
        {
            get { return m_user_group_id; }
            set { m_user_group_id = value; }
        }

        public virtual string ValidFrom
        {
            get { return m_erv_kezd; }
            set { m_erv_kezd = value; }
        }

        public virtual string ValidTo
        {
            get { return m_erv_vege; }
            set { m_erv_vege = value; }
        }

        public virtual VtpUser User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        public virtual VtpUserGroup UserGroup
        {
            get { return m_user_group; }
            set { m_user_group = value; }
        }

        /// <summary>
        /// Needs both UserId and UserGroupId to match, and exactly the same runtime type; the
        /// validity strings and the object references are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            VtpUserUserGroup local = (VtpUserUserGroup)obj;
            return
                (local != null) &&
                (this.m_user_id == local.UserId) &&
                (this.m_user_group_id == local.UserGroupId);
        }

        /// <summary>
        /// Hashes only the user id, so every membership of one user gets the same hash. This still
        /// agrees with Equals, since equal pairs share a user id. User 3 gives 4617 whatever the
        /// group.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * m_user_id.GetHashCode();
            return result;
        }
    }
}
