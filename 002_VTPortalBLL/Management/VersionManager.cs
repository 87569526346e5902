/*
 * Works out whether the portal database must be installed or upgraded by comparing the newest
 * stored version with the version string the caller supplies. DatabaseUpdateNeeded reads that
 * version through the session opened by the base constructor and keeps both the read version and
 * the chosen action in fields, so Version and PerformAction show the result of the latest check.
 */
using System;
using NHibernate;
using VTPortal.BLL.Entities;
using TADTO = VTPortal.DAL.Entities;
using NHibernate.Criterion;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Management
{
    [Serializable]
    public class VersionManager : ManagerBase
    {
        public enum Actions { Nothing, Install, Upgrade }
        private Actions m_performAction;
        private DBVersion m_version;

        public VersionManager()
        {
        }

        public override void Initialize()
        {
            
        }

        /// <summary>
        /// Akcja do wykonania
        /// </summary>
        public Actions PerformAction { get { return m_performAction; } set { m_performAction = value; } }
        public DBVersion Version { get { return m_version; } set { m_version = value; } }

        public virtual DBVersion GetLastVersion()
        {
            TADTO.VtpVersion versionDto = PortalVersionManager.GetLastVersion(m_session);
            if (versionDto == null)
                return null;

            return new DBVersion(m_session, versionDto);
        }

        public virtual bool DatabaseUpdateNeeded(string portalVersion)
        {
            // Reset first so an action from an earlier check does not survive a matching version.
            m_performAction = Actions.Nothing;

            //odczyt wersji z bazy danych
            m_version = GetLastVersion();

            // A row with an empty version string counts as a fresh database, just like no row at
            // all.
            if (m_version == null || m_version.Version == "")
            {
                m_performAction = Actions.Install;
            }
            else if (m_version.Version != portalVersion)
            {
                // Plain string inequality decides this: stored "1.2" against "1.3" gives Upgrade,
                // while "1.2" against "1.2" leaves Nothing.
                m_performAction = Actions.Upgrade;
            }

            return m_performAction != Actions.Nothing;
        }

        public virtual bool DatabaseUpdate(Actions performAction)
        {
            return true;
        }

        public virtual bool IsConnectionError()
        {
            // Reads a static flag held by PortalVersionManager, so it reflects that class's state
            // rather than this instance.
            return PortalVersionManager.ConnectionError;
            
        }
    }
}
