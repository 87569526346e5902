/*
 * Wraps one stored holiday history record (HwHolidayHistory) and exposes its fields for display.
 * Helper turns the stored date and time strings into DateTime values or "yyyy.MM.dd" text, and
 * status codes become localized resource strings. The setters write straight through to the
 * wrapped entity object. The session given at construction is used only to look up the modifying
 * user's name, and it does so on every read of ModUserName.
 */
using System;
using System.Text;

using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.Enums;
using VTPortal.Common.Extensions;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class HolidayHistory
    {
        /// <summary>
        /// Read only by ModUserName for the user lookup; stays null with the parameterless
        /// constructor.
        /// </summary>
        private ISession m_session;
        private VTPCultureInfo m_culture;
        private HwHolidayHistory m_hwHolidayHistory;

        /// <summary>
        /// Leaves every field null; the properties all dereference the wrapped record, so on an
        /// instance made this way they throw NullReferenceException.
        /// </summary>
        public HolidayHistory()
        {
        }

        public HolidayHistory(ISession session, VTPCultureInfo culture, HwHolidayHistory hwHolidayHistory)
        {
            m_session = session;
            m_hwHolidayHistory = hwHolidayHistory;
            m_culture = culture;
        }

        public string Day
        {
            get { return m_hwHolidayHistory.Day; }
            set { m_hwHolidayHistory.Day = value; }
        }

        public string DisplayDay
        {
            get
            {
                // The dots in the format are literal, so the result is the four-digit year,
                // two-digit month and two-digit day joined by dots.
                return Helper.StringToDate(m_hwHolidayHistory.Day).ToString("yyyy.MM.dd");

            }
        }

        public string ActStatus
        {
            get { return m_hwHolidayHistory.ActStatus; }
            set { m_hwHolidayHistory.ActStatus = value; }
        }

        public string ActStatusLocalized
        {
            get
            {
                // Starts from the enum value -1 (0xFFFFFFFF reinterpreted as int), which an empty
                // status keeps; only "" is tested, so a null status passes, Convert.ToInt32 turns
                // it into 0, and non-numeric text throws FormatException.
                SzabadsagAllapotokEnum ssaa = (SzabadsagAllapotokEnum)unchecked((int)0xFFFFFFFF);
                if (m_hwHolidayHistory.ActStatus != "")
                {
                    ssaa = (SzabadsagAllapotokEnum)Convert.ToInt32(m_hwHolidayHistory.ActStatus);
                }
                // The enum name, or its number as text when the value is not a defined member, is
                // the resource key; GetString returns null when no resource has that key.
                return global::Resources.VTPortal.ResourceManager.GetString(ssaa.ToString());
            }
        }

        public string PrevStatusLocalized
        {
            get
            {
                SzabadsagAllapotokEnum ssaa = (SzabadsagAllapotokEnum)unchecked((int)0xFFFFFFFF);
                if (m_hwHolidayHistory.PrevStatus != "")
                {
                    // Same decoding as ActStatusLocalized, applied to the previous status.
                    ssaa = (SzabadsagAllapotokEnum)Convert.ToInt32(m_hwHolidayHistory.PrevStatus);
                }
                return global::Resources.VTPortal.ResourceManager.GetString(ssaa.ToString());
            }
        }

        public string VetoLocalized
        {
            get
            {
                // Only the exact text "1" counts as a veto; any other value, null included, yields
                // a single space rather than an empty string.
                if (m_hwHolidayHistory.HolidayVeto == "1")
                    return Resources.VTPortal.ResourceManager.GetString("YES");

                return " ";
            }
        }

        public string PrevStatus
        {
            get { return m_hwHolidayHistory.PrevStatus; }
            set { m_hwHolidayHistory.PrevStatus = value; }
        }

        public DateTime ModDate
        {
            get { return Helper.StringToDate(m_hwHolidayHistory.ModDate); }
            set { m_hwHolidayHistory.ModDate = Helper.DateToString(value); }
        }

        public string DisplayModDate
        {
            get
            {
                return Helper.StringToDate(m_hwHolidayHistory.ModDate).ToString("yyyy.MM.dd");

            }
        }

        public DateTime ModTime
        {
            get { return Helper.StringToTime(m_hwHolidayHistory.ModTime); }
            set { m_hwHolidayHistory.ModTime = Helper.TimeToString6(value); }
        }

        public int ModUserId
        {
            get { return m_hwHolidayHistory.ModUserId; }
        }

        public string ModUserName
        {
            get
            {
                // Queries the user through the session on every read, so a list of records bound
                // to a grid costs one lookup per row; a missing user and a null username both give
                // an empty string.
                VtpUser vuser =
                    PortalUserManager.GetUserById(m_session, m_hwHolidayHistory.ModUserId);
                if (vuser == null)
                {
                    return string.Empty;
                }
                else
                {
                    var username = vuser.Username;
                    return (username == null) ? string.Empty : username;
                }
            }
        }

        public string Remark
        {
            get { return m_hwHolidayHistory.Remark; }
            set { m_hwHolidayHistory.Remark = value; }
        }

        public int HistoryId
        {
            get { return m_hwHolidayHistory.HistoryId; }
        }

        public HwHoliday HwHoliday
        {
            get { return m_hwHolidayHistory.HwHoliday; }
            set { m_hwHolidayHistory.HwHoliday = value; }
        }

        public int BerAzon
        {
            get
            {
                // Walks from the history record through its holiday to the related
                // OpusJogviszonyber; a null at either step throws NullReferenceException.
                return m_hwHolidayHistory.HwHoliday.OpusJogviszonyber.BerAzon;
            }
        }
    }
}
