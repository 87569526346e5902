/*
 * Holds a list title and a column-list string for one VtpUserGroup, keyed by
 * UserGroupListColumnId. Equals and GetHashCode both key on that id alone.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// class VtpUserGroupListColumn
    /// </summary>
    [Serializable()]
    public class VtpUserGroupListColumn : EntityBase
    {
        #region Public Properties

        public virtual VtpUserGroup VtpUserGroup
        {
            get { return m_vtp_user_group; }
            set { m_vtp_user_group = value; }
        }

        public virtual String ListTitle
        {
            get { return m_list_title; }
            set { m_list_title = value; }
        }

        /// <summary>
        /// ListColumns is a single string; this class does not split or parse it.
        /// </summary>
        public virtual String ListColumns
        {
            get { return m_list_columns; }
            set { m_list_columns = value; }
        }

        public virtual int UserGroupListColumnId
        {
            get { return m_user_group_list_column_id; }
            set { m_user_group_list_column_id = value; }
        }

        #endregion

        #region Private Fields
        private VtpUserGroup m_vtp_user_group;
        private String m_list_title;
        private String m_list_columns;
        private int m_user_group_list_column_id;

        #endregion

        #region Constructor, Destructor

        public VtpUserGroupListColumn()
        {
            // A fresh VtpUserGroup, not null, is the default link; the full constructor replaces
            // it with its argument, which may be null.
            m_vtp_user_group = new VtpUserGroup();
            m_list_title = "";
            m_list_columns = "";
            m_user_group_list_column_id = 0;
        }

        public VtpUserGroupListColumn(VtpUserGroup user_group,
            string list_title,
            string list_columns,
            int user_group_list_column_id) : this()
        {
            m_vtp_user_group = user_group;
            m_list_title = list_title;
            m_list_columns = list_columns;
            m_user_group_list_column_id = user_group_list_column_id;
        }

        #endregion

        #region Equals Members

        /// <summary>
        /// Reference-equal objects match; otherwise both must share a runtime type and
        /// UserGroupListColumnId, so two new columns still at id 0 compare equal.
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

            VtpUserGroupListColumn vtpUserGroupListColumn = (VtpUserGroupListColumn)obj;
            return (vtpUserGroupListColumn != null) &&
                (m_user_group_list_column_id == vtpUserGroupListColumn.UserGroupListColumnId);
        }

        #endregion

        #region GetHashCode Members
        /// <summary>
        /// XORs the id with the fixed constant below: id 0 gives 374507658 and id 1 gives
        /// 374507659, since XOR with 1 flips the lowest bit. Only the id is read, consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return hash ^ m_user_group_list_column_id;
        }

        // A random number to bring uniqueness to the hashcodes
        private static readonly int hash = 374507658;
        #endregion
    }
}
