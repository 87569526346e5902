/*
 * Wraps one documents-log record from the data layer in a business object. The constructor stores
 * an NHibernate session, the record and a culture. Every property reads and writes straight
 * through to the record. Save passes the same record and session to PortalDocumentManager together
 * with the id of the logged-in user. Nothing is validated or converted on the way, so values reach
 * the persistence call exactly as they were set.
 */
using System;
using System.Web;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    class DocumentsLog
    {
        #region members

        VTPCultureInfo m_culture;
        NHibernate.ISession m_session;
        HwDocumentsLog m_HwDocumentsLog;
        User m_User;

        #endregion

        #region properties


        #endregion

        #region public methods

        /// <summary>
        /// Leaves the session and the record null. Every property and Save dereference the record,
        /// so an instance built this way cannot be used until it has one, and only the
        /// three-argument constructor provides it.
        /// </summary>
        public DocumentsLog()
        {
        }

        public DocumentsLog(NHibernate.ISession session, HwDocumentsLog hwDocumentsLog, VTPCultureInfo culture)
        {
            m_culture = culture;
            m_session = session;
            m_HwDocumentsLog = hwDocumentsLog;

        }

        public int LogId
        {
            set
            {
                m_HwDocumentsLog.LogId = value;
            }
            get
            {
                return m_HwDocumentsLog.LogId;
            }
        }

        /// <summary>
        /// Date and time are kept as strings in whatever format the record stores; this class
        /// neither parses nor checks them.
        /// </summary>
        public string LogDate
        {
            set
            {
                m_HwDocumentsLog.LogDate = value;
            }
            get
            {
                return m_HwDocumentsLog.LogDate;
            }
        }

        public string LogTime
        {
            set
            {
                m_HwDocumentsLog.LogTime = value;
            }
            get
            {
                return m_HwDocumentsLog.LogTime;
            }
        }

        public int DocOwnerUserId
        {
            set
            {
                m_HwDocumentsLog.DocOwnerUserId = value;
            }
            get
            {
                return m_HwDocumentsLog.DocOwnerUserId;
            }
        }

        public int ModUserId
        {
            set
            {
                m_HwDocumentsLog.ModUserId = value;
            }
            get
            {
                return m_HwDocumentsLog.ModUserId;
            }
        }

        public string LogEvent
        {
            set
            {
                m_HwDocumentsLog.LogEvent = value;
            }
            get
            {
                return m_HwDocumentsLog.LogEvent;
            }
        }

        public string Filename
        {
            set
            {
                m_HwDocumentsLog.Filename = value;
            }
            get
            {
                return m_HwDocumentsLog.Filename;
            }
        }

        public int FileType
        {
            set
            {
                m_HwDocumentsLog.FileType = value;
            }
            get
            {
                return m_HwDocumentsLog.FileType;
            }
        }

        public NHibernate.ISession Session
        {
            get
            {
                return m_session;
            }
        }

        /// <summary>
        /// Returns true whenever SaveDocumentsLog returns. There is no false path, so a failed save
        /// can reach the caller only as an exception from that call.
        /// </summary>
        public bool Save(string loggedUserId)
        {
            PortalDocumentManager.SaveDocumentsLog(loggedUserId, m_session, m_HwDocumentsLog);
            return true;
        }

        #endregion
    }
}
