/*
 * Wraps a stored log record for display. Id and Key1 pass straight through to the record, Date is
 * reformatted on read, and UserName turns the stored user id into a username with the session held
 * by the Localizable base. The three-argument constructor relies on that base to reject a null
 * session or culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VTPortal.BLL.Localization;
using VTPortal.BLL;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using NHibernate;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// The Logs Class
    /// </summary>
    [Serializable]
    public class Logs : Localizable
    {
        DAL.Entities.VtpLog m_vtpLog;
        List<DAL.Entities.VtpLogItem> m_vtpLogItem;

        VtpList<LogsItem> m_logItemList;
        IDictionary<string, LogsItem> m_logsItemDict;

        public Logs()
            : base(null, null)
        {
        }

        public Logs(ISession session, DAL.Entities.VtpLog vtpLog, VTPCultureInfo culture)
            : base(session, culture)
        {
            m_vtpLog = vtpLog;
            m_culture = culture;
        }

        // Id
        public virtual int Id
        {
            get { return m_vtpLog.Id; }
            set { m_vtpLog.Id = value; }
        }

        // Date
        public virtual string Date
        {
            // The getter parses the stored string and reformats it for display, but the setter
            // stores the raw value, so reading after a write may not return the same text.
            get { return Helper.DateTimeToStringDisplay(Helper.StringToDateTime(m_vtpLog.Date)); }
            set { m_vtpLog.Date = value; }
        }

        // Key1
        public virtual string Key1
        {
            get { return m_vtpLog.Key1; }
            set { m_vtpLog.Key1 = value; }
        }

        // UserId
        public virtual string UserName
        {
            get
            {
                // Convert.ToInt32 turns a null id into 0, and a non-numeric id throws a
                // FormatException.
                VtpUser user = PortalUserManager.GetUserById(m_session, Convert.ToInt32(m_vtpLog.UserId));

                if (user == null)
                {
                    // A single space stands in when no user matches the id.
                    return " ";
                }

                return user.Username;
            }
            // The value given is stored as the user id and not as a name; the getter later
            // resolves it into a username.
            set { m_vtpLog.UserId = value; }
        }

        // Get dal object
        public DAL.Entities.VtpLog GetDalLogs()
        {
            // This returns the wrapped record itself, so any change made to it shows through this
            // object's properties.
            return m_vtpLog;
        }
    }
}
