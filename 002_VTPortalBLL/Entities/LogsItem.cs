/*
 * Turns one change-log item into display text. The constructor derives a resource key from the
 * item's dotted field name, FieldName returns the localized label for that key, and Change
 * rewrites arrival and leaving time changes for display. Writes go straight to the underlying log
 * item.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.BLL.Management;
using VTPortal.Common.Extensions;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class LogsItem
    {
        #region members

        VTPCultureInfo m_culture;
        NHibernate.ISession m_session;
        VtpLogItem m_vtpLogItem;
        string m_key = string.Empty;

        #endregion

        #region constructors

        /// <summary>
        /// Default public constructor
        /// </summary>
        public LogsItem()
        {
        }
       
        public LogsItem(NHibernate.ISession session, VtpLogItem vtpLogItem, VTPCultureInfo culture)
        {
            this.m_culture = culture;
            this.m_session = session;
            this.m_vtpLogItem = vtpLogItem;
            // A name with exactly two dot-separated parts yields a key built from the upper-cased
            // second part; for example, "x.arriving_time" gives
            // ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVING_TIME. Any other shape leaves the key empty.
            string[] arr = m_vtpLogItem.FieldName.Split(new char[] { '.' });
            if (arr.Length == 2)
            {
                m_key = "ATTENDANCE_REGISTER_DETAIL_LBL_" + arr[1].ToUpper();
            }
        }

        #endregion

        #region properties

        public virtual string FieldName
        {
            // Setting a new name does not recompute the key, so the label still follows the name
            // given at construction.
            set
            {
                m_vtpLogItem.FieldName = value;
            }
            get
            {
                return GetTextByField();
            }
        }

        public virtual string Change
        {
            get
            {
                return SetUserFriendlyChange(m_vtpLogItem.Change);
            }
            set
            {
                m_vtpLogItem.Change = value;
            }
        }

        public NHibernate.ISession Session
        {
            get
            {
                return m_session;
            }
        }
        #endregion

        #region wrapping
        /// <summary>
        /// Returns underlying data access object instance
        /// </summary>
        public VtpLogItem GetDalAssignmentItem()
        {
            return m_vtpLogItem;
        }

        #endregion //wrapping

        private string GetTextByField()
        {
            if (m_vtpLogItem.FieldName != null && m_vtpLogItem.FieldName.Trim() != string.Empty && m_key != string.Empty)
                return Resources.VTPortal.ResourceManager.GetString(m_key, m_culture);
            // A single space, not an empty string, is returned when there is no name or no derived
            // key.
            return " ";
        }

        private string SetUserFriendlyChange(string change)
        {
            // Only the four arrival and leaving keys are reformatted. A 14-character value holds
            // two six-character times, at positions 0 to 5 and 8 to 13, with the arrow at
            // positions 6 and 7. A value starting with the arrow has only a leaving time, at 2 to
            // 7. A value ending with it has only an arrival time, at 0 to 5. Each time found is
            // parsed and formatted for display, and the pair is rebuilt around "->".
            if (m_key == "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVING_TIME" || m_key == "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVING_TIME" || m_key == "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE_PLANNED" || m_key == "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE_PLANNED")
            {
                change = change.Trim();
                string arrive = string.Empty;
                string leave = string.Empty;
                if (change.Length == 14)
                {
                    arrive = change.Substring(0, 6);
                    leave = change.Substring(8, 6);
                }
                if (change.StartsWith("->"))
                    leave = change.Substring(2, 6);
                if (change.EndsWith("->"))
                    arrive = change.Substring(0, 6);
                if (arrive != string.Empty)
                    arrive = Helper.TimeToStringDisplay(Helper.StringToTime(arrive));
                if (leave != string.Empty)
                    leave = Helper.TimeToStringDisplay(Helper.StringToTime(leave));
                change = arrive +  "->" +  leave;
            }
            // For every key, each "-1" in the text is replaced by a space.
            return change.Replace("-1", " ");
        }
    }
}
