/*
 * Thin wrapper that forwards FirstName, LastName and Name reads and writes to a VtpProfile.
 * Changes land on the same object that GetDalProfile returns, so the caller persists them through
 * that object.
 */
using System;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.BLL.Exceptions;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Profile
    {
        #region Privates
        /// <summary>
        /// A profile adatobjektuma
        /// </summary>
        private VtpProfile m_profile;
        private ISession m_session;
        #endregion

        #region Constructors
        public Profile()
        {
        }

        /// <summary>
        /// Példányosítja a Profile objektumot.
        /// </summary>
        /// <param name="profile">a VtpProfile adatobjektuma</param>
        public Profile(ISession session, VtpProfile profile)
        {
            // No null check is made. A null profile makes every property throw on first use.
            m_profile = profile;
            m_session = session;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// A profile vezetekneve
        /// </summary>
        public string FirstName
        {
            get { return m_profile.FirstName; }
            set { m_profile.FirstName = value; }
        }

        /// <summary>
        /// A profile keresztneve
        /// </summary>
        public string LastName
        {
            get { return m_profile.LastName; }
            set { m_profile.LastName = value; }
        }

        /// <summary>
        /// Nev
        /// </summary>
        public string Name
        {
            // Name is stored as its own field. It is not built from FirstName and LastName.
            get { return m_profile.Name; }
            set { m_profile.Name = value; }
        }


      
        #endregion Properties

        #region Get
        public VtpProfile GetDalProfile()
        {
            return m_profile;
        }
        #endregion
    }
}
