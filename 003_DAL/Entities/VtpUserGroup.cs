/*
 * Describes a user group. It holds the group id and description, integer settings such as
 * Administrator, Role, Shift, Approval and the two correction rights, and planned working-time
 * strings. Five child lists hold the member users, module permissions, texts, list columns and
 * search columns. The constructor creates all five lists, and the string fields start empty rather
 * than null. The group id alone is the identity for Equals and GetHashCode, and ToInfoString
 * formats the id and description into a one-line summary.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpUserGroup : EntityBase
    {
        /// <summary>
        /// Placeholder 0 takes the group id and placeholder 1 the description; ToInfoString uses
        /// this one shared string for every instance.
        /// </summary>
        private static readonly string formatString = "VTP_USER_GROUP - Id: {0}; Description: {1};";

        /// <summary>
        /// Holds the same text as the name of the UserGroupId property.
        /// </summary>
        public const string COLUMN_USER_GROUP_ID = "UserGroupId";
        private int m_user_group_id;
        /// <summary>
        /// The string fields start as empty strings, so reading them on a new instance never gives
        /// null; the int settings start at 0.
        /// </summary>
        private string m_description = "";
        private int m_administrator;
        private int m_role;
        private string m_start_time = "";
        private string m_end_time = "";
        private int m_work_time_break;
        private string m_arrive_planned = "";
        private string m_leave_planned = "";
        private int m_Shift;
        private int m_approval;
        private int m_correctionAttendance;
        private int m_correctionHoliday;
        private int m_approvalOwn = 0;

        private IList<VtpUser> m_VTP_USER;
        private IList<VtpUserGroupHasModule> m_VTP_USER_GROUP_HAS_MODULE;
        private IList<VtpUserGroupText> m_VTP_USER_GROUP_TEXT;
        private IList<VtpUserGroupListColumn> m_VTP_USER_GROUP_LIST_COLUMN;
        private IList<VtpUserGroupSearchColumn> m_VTP_USER_GROUP_SEARCH_COLUMN;

        /// <summary>
        /// Creates the five child lists so members can be added to a new group without null checks;
        /// the setters may later swap in other lists.
        /// </summary>
        public VtpUserGroup()
        {
            m_user_group_id = 0;
            m_VTP_USER = new List<VtpUser>();
            m_VTP_USER_GROUP_HAS_MODULE = new List<VtpUserGroupHasModule>();
            m_VTP_USER_GROUP_TEXT = new List<VtpUserGroupText>();
            m_VTP_USER_GROUP_LIST_COLUMN = new List<VtpUserGroupListColumn>();
            m_VTP_USER_GROUP_SEARCH_COLUMN = new List<VtpUserGroupSearchColumn>();
            m_description = String.Empty;
        }

        /// <summary>
        /// Chains to the default constructor so the lists exist, then sets the id; every other
        /// field keeps its default.
        /// </summary>
        public VtpUserGroup(int user_group_id)
            : this()
        {
            m_user_group_id = user_group_id;
            m_description = String.Empty;
        }

        /// <summary>
        /// Felhasználói csoport azonosító
        /// </summary>
        public virtual int UserGroupId
        {
            get { return m_user_group_id; }
            set { m_user_group_id = value; }
        }

        /// <summary>
        /// Felhasználók, akik ebbe a csoportba tartoznak
        /// </summary>
        public virtual IList<VtpUser> VtpUsers
        {
            get { return m_VTP_USER; }
            set { m_VTP_USER = value; }
        }

        /// <summary>
        /// A csoportra vonatkozó modul engedélyek
        /// </summary>
        public virtual IList<VtpUserGroupHasModule> VtpUserGroupHasModules
        {
            get { return m_VTP_USER_GROUP_HAS_MODULE; }
            set { m_VTP_USER_GROUP_HAS_MODULE = value; }
        }

        /// <summary>
        /// A csoporthoz rendelt oszloplista
        /// </summary>
        public virtual IList<VtpUserGroupListColumn> VtpUserGroupListColumns
        {
            get { return m_VTP_USER_GROUP_LIST_COLUMN; }
            set { m_VTP_USER_GROUP_LIST_COLUMN = value; }
        }

        /// <summary>
        /// A csoporthoz rendelt keresőszűrő
        /// </summary>
        public virtual IList<VtpUserGroupSearchColumn> VtpUserGroupSearchColumns
        {
            get { return m_VTP_USER_GROUP_SEARCH_COLUMN; }
            set { m_VTP_USER_GROUP_SEARCH_COLUMN = value; }
        }

        /// <summary>
        /// A csoporthoz rendelt nyelvi bejegyzések
        /// </summary>
        public virtual IList<VtpUserGroupText> VtpUserGroupTexts
        {
            get { return m_VTP_USER_GROUP_TEXT; }
            set { m_VTP_USER_GROUP_TEXT = value; }
        }

        /// <summary>
        /// Csoport megnevezés
        /// </summary>
        public virtual string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// Ezzel különítjük el a fej/vezető/admin jogosultságokat
        /// </summary>
        public virtual int Administrator
        {
            get { return m_administrator; }
            set { m_administrator = value; }
        }

        /// <summary>
        /// Szerepkör
        /// </summary>
        public virtual int Role
        {
            get { return m_role; }
            set { m_role = value; }
        }

        /// <summary>
        /// Munkaidő kezdete
        /// </summary> 
        public virtual string StartTime
        {
            get { return m_start_time; }
            set { m_start_time = value; }
        }

        /// <summary>
        /// Munkaidő vége
        /// </summary> 
        public virtual string EndTime
        {
            get { return m_end_time; }
            set { m_end_time = value; }
        }

        /// <summary>
        /// Pihenőidő
        /// </summary> 
        public virtual int WorkTimeBreak
        {
            get { return m_work_time_break; }
            set { m_work_time_break = value; }
        }

        /// <summary>
        /// Tervezett érkezés
        /// </summary> 
        public virtual string ArrivePlanned
        {
            get { return m_arrive_planned; }
            set { m_arrive_planned = value; }
        }

        /// <summary>
        /// Tervezett távozás
        /// </summary> 
        public virtual string LeavePlanned
        {
            get { return m_leave_planned; }
            set { m_leave_planned = value; }
        }

        /// <summary>
        /// Műszakos
        /// </summary> 
        public virtual int Shift
        {
            get { return m_Shift; }
            set { m_Shift = value; }
        }

        /// <summary>
        /// Jóváhagyás
        /// </summary> 
        public virtual int Approval
        {
            get { return m_approval; }
            set { m_approval = value; }
        }

        /// <summary>
        /// Saját jóváhagyás
        /// </summary> 
        public virtual int ApprovalOwn
        {
            get { return m_approvalOwn; }
            set { m_approvalOwn = value; }
        }

        /// <summary>
        /// Jelenlét javítása
        /// </summary> 
        public virtual int CorrectionAttendance
        {
            get { return m_correctionAttendance; }
            set { m_correctionAttendance = value; }
        }

        /// <summary>
        /// Távollét javítása
        /// </summary> 
        public virtual int CorrectionHoliday
        {
            get { return m_correctionHoliday; }
            set { m_correctionHoliday = value; }

        }

        #region Equals and GetHashCode implementation
        public override bool Equals(Object obj)
        {
            if (this == obj)
                return true;

            // The runtime types must match exactly, so a subclass instance is never equal to a
            // plain VtpUserGroup.
            if ((obj == null) || (obj.GetType() != GetType())) return false;

            VtpUserGroup tmp = (VtpUserGroup)obj;

            // Only the group id is compared; the description, settings and child lists are
            // ignored, and two new groups with id 0 compare equal.
            return (tmp != null)
                && (this.m_user_group_id == tmp.UserGroupId);
        }

        public override int GetHashCode()
        {
            // Gives 1539 * group id: id 1 yields 1539 and id 0 yields 0. Overflow wraps around in
            // the default unchecked context.
            int hash = 57;
            hash = 27 * hash * m_user_group_id.GetHashCode();
            return hash;
        }
        #endregion

        public virtual string ToInfoString()
        {
            // Id 4 with description Admins produces "VTP_USER_GROUP - Id: 4; Description:
            // Admins;". A null description prints as empty text, because String.Format writes null
            // arguments as empty.
            return String.Format(formatString
            , m_user_group_id
            , m_description
            );
        }
    }
}
