using System;
using VTPortal.BLL.Entities;
using TADTO = VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using NHibernate;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Every manager opens its own session in the constructor; managers built from a PortalManager
    /// close it and use that manager's session instead.
    /// </summary>
    public abstract class ManagerBase
    {
        
        protected bool m_initialized;
        protected bool m_errorOccured;
        protected bool fu;
        protected String m_loggedUserID = "-1";
        protected User m_loggedUser = null;
        protected ISession m_session = null;
        protected VTPCultureInfo m_culture = null;
        protected object m_syncLock = new object();
        /// <summary>
        /// Static and shared by all managers: loaded once by the first manager that gets a session,
        /// and the parameter cache is cleared at that moment.
        /// </summary>
        public static TADTO.VtpSettings PortalSettings = null;
        private Parameter m_parameter = null;


        public ManagerBase()
        {
            m_session = Configurator.CreateSession();
            if (PortalSettings == null)
            {
                if (m_session != null)
                {
                    PortalSettings = PortalDataManager.GetPortalSettings(m_session);
                    ParameterManager.ClearCache();
                }
            }
        }
        public static void SetupNHibernate(string configFileName)
        {
            Configurator.SetConfigFileName(configFileName);
        }

        public abstract void Initialize();

        /// <summary>
        /// Zwraca parameter loggedUserId. Jeżeli obiekt user jest już ustawiony to tego parametru
        /// używa, jeżeli user jest null to zwraca wartość pola loggedUserId.
        /// </summary>
        public virtual String LoggedUseId
        {
            get
            {
                // The getter also copies the user's id into m_loggedUserID, so once read with a
                // user set, that id stays after LoggedUser becomes null.
                return m_loggedUser != null ? (m_loggedUserID = m_loggedUser.UserId.ToString()) : m_loggedUserID;
            }
            set
            {
                m_loggedUserID = value;
            }
        }
        /// <summary>
        /// Ustawia lub zwraca usera który się aktualnie zalogował
        /// </summary>
        public virtual User LoggedUser
        {
            get
            {
                return m_loggedUser;
            }
            set
            {
                m_loggedUser = value;
            }
        }
        /// <summary>
        /// Ustawia lub zwraca obiekt z ustawieniami regionalnymi
        /// </summary>
        public virtual VTPCultureInfo Culture
        {
            get { return m_culture; }
            // null is ignored and the previous culture kept; the ISession setter behaves the same
            // way.
            set { if (value != null) m_culture = value; }
        }
        /// <summary>
        /// Ustawia lub zwraca obiekt sesji, która jest używana do bazy danych
        /// </summary>
        public virtual ISession ISession
        {
            get
            {
                return m_session != null ? m_session : (m_session = Configurator.GetSessionFactory().OpenSession());
            }
            set
            {
                if (value != null) m_session = value;
            }
        }

        public virtual Parameter Parameters
        {
            get
            {
                // Built once on first access with the session and culture of that moment; later
                // changes to either do not reach it.
                return m_parameter != null ? m_parameter : m_parameter = new Parameter(m_session, m_culture);
            }
        }


        /// <summary>
        /// Wymusza ponowną inicjalizację managera
        /// </summary>
        public void ForceReInitialize()
        {
            lock (m_syncLock)
            {
                m_initialized = false;
            }
        }

        /// <summary>
        /// Zwraca informację o tym, czy pojawił się jakiś błąd w trakcie wykonania
        /// poprzedniego polecenia
        /// </summary>
        public bool ErrorOccured { get { return m_errorOccured; } }



    }
}
