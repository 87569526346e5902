using System;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.BLL.Exceptions;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Az <c>VtpVersion</c> adatobjektumhoz tartozó business reteg objektum
    /// </summary>
    [Serializable]
    public class DBVersion
    {



        #region Privates
        /// <summary>
        /// A peremeterként megkapott <c>ISession</c> objektumot eltarolja a code Behind modon felhasznalhato modon
        /// </summary>
        private ISession m_session;

        /// <summary>
        /// Az entity object reference
        /// </summary>
        private VtpVersion m_version;
        #endregion

        #region Constructors
        /// <summary>
        /// Create an object reference for database usage
        /// </summary>
        public DBVersion()
        {
        }

        /// <summary>
        /// Az objektum új példányának létrehozása
        /// </summary>
        /// <param name="session">Az aktuális session objektum referenciája, amelyet a perzisztencia rétegben létrehoztak</param>
        public DBVersion(ISession session, VtpVersion version)
        {
            // Every property reads m_version directly, so an instance needs this constructor with
            // a non-null version. After the parameterless constructor, any property access throws
            // NullReferenceException.
            this.m_session = session;
            this.m_version = version;
        }
        #endregion Constructors

        #region Properties
        public int VersionID
        {
            get { return m_version.VersionID; }
        }
        public string Version
        {
            get { return m_version.Version; }
            set { m_version.Version = value; }
        }

        public DateTime AddedDate
        {
            // AddedDate is stored as a string on the entity and parsed on every read. It has no
            // setter.
            get { return Helper.StringToDate(m_version.AddedDate); }
        }

        public string Description
        {
            get { return m_version.Description; }
            set { m_version.Description = value; }
        }
        public VtpVersion GetDalVersion()
        {
            return m_version;
        }

        public ISession Session
        {
            get { return this.m_session; }
        }
        #endregion Properties

        #region Management methods
        /// <summary>
        /// Save the current entity objects to the database
        /// </summary>
        /// <returns></returns>
        public bool Save(string loggedUser)
        {
            // This always returns true. A failure in SaveVersion reaches the caller as an
            // exception, not as false.
            VTPortal.DAL.DAO.PortalVersionManager.SaveVersion(loggedUser, m_session, m_version);
            return true;
        }

        public void Delete(string loggedUser, bool AreYouSure)
        {
            // Nothing is deleted unless AreYouSure is true.
            if (AreYouSure)
            {
                // Call delete on PortalVersionManager.DeleteVersion
                VTPortal.DAL.DAO.PortalVersionManager.DeleteVersion(loggedUser, m_session, m_version);
                // After a delete, m_version is null, so any later property, Save or ToString on
                // this object throws NullReferenceException.
                m_version = null;
            }
        }

        #endregion

        #region Public methods
        public override string ToString()
        {
            // For example, VersionID 12 and Version "2.1" give "[12] 2.1".
            return string.Format("[{0}] {1}", m_version.VersionID, m_version.Version);
        }
        #endregion
    }
}
