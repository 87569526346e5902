/*
 * Maps a row of HW.HW_HOLIDAY_PASS and holds two child collections, HwHolidayPassPrintList and
 * HwHolidayList, beside its scalar issue and revoke fields. Both constructors leave the lists as
 * empty List instances. The full constructor chains to the parameterless one, so the lists exist
 * before the scalar fields are overwritten. Identity in Equals and GetHashCode rests only on
 * m_pass_id.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// HwHolidayPass object for NHibernate mapped table 'HW.HW_HOLIDAY_PASS'.
    /// </summary>
    [Serializable]
    public class HwHolidayPass : EntityBase
    {
        #region Member Variables

        private int m_pass_id;
        private int m_ber_azon;
        private int m_issue_user_id;
        /// <summary>
        /// Issue and revoke dates and times are kept as strings, not DateTime, and their format is
        /// not checked here.
        /// </summary>
        private string m_issue_date;
        private string m_issue_time;
        private int m_revoke_user_id;
        private string m_revoke_date;
        private string m_revoke_time;

        /// <summary>
        /// Both lists start as empty List objects, so children can be added with Add without a null
        /// check. The setters accept any IList, including null, and readers would then have to
        /// handle that.
        /// </summary>
        private IList<HwHolidayPassPrint> m_HW_HOLIDAY_PASS_PRINT;
        private IList<HwHoliday> m_HW_HOLIDAY;


        #endregion

        #region Constructors

        /// <summary>
        /// Sets the key and all ids to 0 and every date and time string to string.Empty.
        /// </summary>
        public HwHolidayPass() 
        {
            m_pass_id = 0;
            m_HW_HOLIDAY_PASS_PRINT = new List<HwHolidayPassPrint>();
            m_HW_HOLIDAY = new List<HwHoliday>();

            m_ber_azon = 0;
            m_issue_user_id = 0;
            m_issue_date = string.Empty;
            m_issue_time = string.Empty;
            m_revoke_user_id = 0;
            m_revoke_date = string.Empty;
            m_revoke_time = string.Empty;
        }

        /// <summary>
        /// Sets only the eight scalar fields; the two lists stay as the empty ones made by this(),
        /// so children must be added afterwards.
        /// </summary>
        public HwHolidayPass(int pass_id, int ber_azon, int issue_user_id, string issue_date, string issue_time, int revoke_user_id, string revoke_date, string revoke_time) : this()
        {
            m_pass_id = pass_id;
            m_ber_azon = ber_azon;
            m_issue_user_id = issue_user_id;
            m_issue_date = issue_date;
            m_issue_time = issue_time;
            m_revoke_user_id = revoke_user_id;
            m_revoke_date = revoke_date;
            m_revoke_time = revoke_time; 
        }

        #endregion

        #region Public Properties

        public virtual int PassId
        {
            get { return m_pass_id; }
            set { m_pass_id = value; }
        }

        public virtual IList<HwHolidayPassPrint> HwHolidayPassPrintList
        {
            get { return m_HW_HOLIDAY_PASS_PRINT; }
            set { m_HW_HOLIDAY_PASS_PRINT = value; }
        }

        public virtual IList<HwHoliday> HwHolidayList
        {
            get { return m_HW_HOLIDAY; }
            set { m_HW_HOLIDAY = value; }
        }


        public virtual int BerAzon
        {
            get { return m_ber_azon; }
            set { m_ber_azon = value; }
        }

        public virtual int IssueUserId
        {
            get { return m_issue_user_id; }
            set { m_issue_user_id = value; }
        }

        public virtual string IssueDate
        {
            get { return m_issue_date; }
            set { m_issue_date = value; }
        }

        public virtual string IssueTime
        {
            get { return m_issue_time; }
            set { m_issue_time = value; }
        }

        public virtual int RevokeUserId
        {
            get { return m_revoke_user_id; }
            set { m_revoke_user_id = value; }
        }

        public virtual string RevokeDate
        {
            get { return m_revoke_date; }
            set { m_revoke_date = value; }
        }

        public virtual string RevokeTime
        {
            get { return m_revoke_time; }
            set { m_revoke_time = value; }
        }

        #endregion

        #region Object member methods

        /// <summary>
        /// Equal only to an object of exactly the same runtime type with the same PassId; the lists
        /// and the issue and revoke data are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            HwHolidayPass local = (HwHolidayPass)obj;
            return
                (local != null) &&
                (this.m_pass_id == local.PassId);
        }

        /// <summary>
        /// Gives 1539 times the pass id, so PassId 4 hashes to 6156, and a pass with PassId 0
        /// hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * m_pass_id.GetHashCode();
            return result;
        }

        #endregion


    }
}
