/*
 * Holds a user's profile: its id, first name, last name and full name, and a link to the VtpUser
 * it belongs to. Equality and hashing use only ProfileId.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpProfile : EntityBase
    {
        private int m_profile_id;
        private VtpUser m_user_id;
        private string m_first_name;
        private string m_last_name;
        private string m_name;

        public VtpProfile()
        {
            m_profile_id = 0;
            m_user_id = null;
            m_first_name = String.Empty;
            m_last_name = String.Empty;
            m_name = String.Empty;
        }

        /// <summary>
        /// Chains to the default constructor, then sets only the id and the user; the three name
        /// fields stay empty until set through the properties.
        /// </summary>
        public VtpProfile(int profile_id, VtpUser user_id)
            : this()
        {
            m_profile_id = profile_id;
            m_user_id = user_id;
            m_first_name = String.Empty;
            m_last_name = String.Empty;
            m_name = String.Empty;
        }

        /// <summary>
        /// Profil állományszáma
        /// </summary>
        public virtual int ProfileId
        {
            get { return m_profile_id; }
            set { m_profile_id = value; }
        }

        /// <summary>
        /// Profil keresztneve
        /// </summary>
        public virtual string FirstName
        {
            get { return m_first_name; }
            set { m_first_name = value; }
        }

        /// <summary>
        /// Profil vezetékneve
        /// </summary>
        public virtual string LastName
        {
            get { return m_last_name; }
            set { m_last_name = value; }
        }

        /// <summary>
        /// Profil neve
        /// </summary>
        public virtual string Name
        {
            // Stored on its own and not built from FirstName and LastName here, so changing either
            // of those leaves Name as it was.
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Hivatkozás a Profilhoz tartozó Vtp_User objektumra
        /// </summary>
        public virtual VtpUser VtpUser
        {
            get { return m_user_id; }
            set { m_user_id = value; }
        }


        #region Equals and GetHashCode implementation
        /// <summary>
        /// Adott példány egyenlőségének vizsgálata
        /// </summary>
        /// <param name="obj">Az objektum amelyhez viszonyítjuk</param>
        public override bool Equals(Object obj)
        {
            if (this == obj)
                return true;

            if ((obj == null) || (obj.GetType() != GetType())) return false;

            VtpProfile tmp = (VtpProfile)obj;
            // Profiles are equal when their ids match. The linked user and the names are not
            // compared, and two new profiles with id 0 are equal.
            return (tmp != null) && (this.m_profile_id == tmp.ProfileId);
        }

        /// <summary>
        /// Hash code előállítása
        /// </summary>
        public override int GetHashCode()
        {
            // Yields 1539 * ProfileId; for example, id 10 gives 15390.
            int hash = 57;
            hash = 27 * hash * m_profile_id.GetHashCode();
            return hash;
        }
        #endregion
    }
}
