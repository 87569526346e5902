/*
 * Holds one history entry for an HwHoliday: a day, previous and current status strings, a veto
 * string, a remark, and the modifying user id with modification date and time kept as strings. The
 * full constructor chains to the default one, and Equals and GetHashCode key on HistoryId alone.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable()]
    public class HwHolidayHistory : EntityBase
    {
        #region Public Properties

        public virtual int HistoryId
        {
            get { return m_history_id; }
            set { m_history_id = value; }
        }

        /// <summary>
        /// Linked HwHoliday; null after the default constructor until set.
        /// </summary>
        public virtual HwHoliday HwHoliday
        {
            get { return m_holiday; }
            set { m_holiday = value; }
        }

        public virtual string Day
        {
            get { return m_day; }
            set { m_day = value; }
        }

        public virtual string PrevStatus
        {
            get { return m_prev_status; }
            set { m_prev_status = value; }
        }

        public virtual string ActStatus
        {
            get { return m_act_status; }
            set { m_act_status = value; }
        }

        public virtual string HolidayVeto
        {
            get { return m_holiday_veto; }
            set { m_holiday_veto = value; }
        }

        public virtual int ModUserId
        {
            get { return m_mod_user_id; }
            set { m_mod_user_id = value; }
        }

        public virtual string ModDate
        {
            get { return m_mod_date; }
            set { m_mod_date = value; }
        }

        public virtual string ModTime
        {
            get { return m_mod_time; }
            set { m_mod_time = value; }
        }

        public virtual string Remark
        {
            get { return m_remark; }
            set { m_remark = value; }
        }

        #endregion

        #region Private Fields

        private int m_history_id;
        private string m_day;
        private string m_prev_status;
        private string m_act_status;
        private string m_holiday_veto;
        private int m_mod_user_id;
        private string m_mod_date;
        private string m_mod_time;
        private string m_remark;
        private HwHoliday m_holiday;


        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Strings start empty, not null, and the HwHoliday link starts null.
        /// </summary>
        public HwHolidayHistory()
        {
            m_history_id = 0;
            m_holiday = null;
            m_day = string.Empty;
            m_prev_status = string.Empty;
            m_act_status = string.Empty;
            m_holiday_veto = string.Empty;
            m_mod_user_id = 0;
            m_mod_date = string.Empty;
            m_mod_time = string.Empty;
            m_remark = string.Empty;

        }

        /// <summary>
        /// The holiday_id parameter takes the HwHoliday object itself, not a numeric key; every
        /// argument, null included, overwrites the defaults set by this().
        /// </summary>
        public HwHolidayHistory(int history_id,
            HwHoliday holiday_id,
            string day,
            string prev_status,
            string act_status,
            string holiday_veto,
            int mod_user_id,
            string mod_date,
            string mod_time,
            string remark) : this()
        {
            m_history_id = history_id;
            m_holiday = holiday_id;
            m_day = day;
            m_prev_status = prev_status;
            m_act_status = act_status;
            m_holiday_veto = holiday_veto;
            m_mod_user_id = mod_user_id;
            m_mod_date = mod_date;
            m_mod_time = mod_time;
            m_remark = remark;
        }

        #endregion

        #region Equals Members

        /// <summary>
        /// Reference-equal objects match; null or a different runtime type, including a subclass,
        /// never does. Otherwise only HistoryId is compared, so two new entries still at HistoryId
        /// 0 count as equal.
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

            HwHolidayHistory hwHolidayHistory = (HwHolidayHistory)obj;
            return (hwHolidayHistory != null) &&
                (m_history_id == hwHolidayHistory.HistoryId);
        }

        #endregion

        #region GetHashCode Members
        /// <summary>
        /// Returns 1539 * HistoryId (27 * 57, with an int hashing to itself): HistoryId 5 gives
        /// 7695. Reads only HistoryId, matching Equals, so HistoryId must not change while the
        /// entry sits in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 57;

            hashCode = 27 * hashCode * m_history_id.GetHashCode();
            return hashCode;
        }
        #endregion
    }
}
