using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Class that represents a VTP_JOG_UZEM table entry.
    /// </summary>
    [Serializable]
    public class VtpJogUzem : EntityBase
    {
        private int m_jog_uzem_id;
        private OpusUzem m_uzem;
        private VtpUser m_user;
        /// <summary>
        /// The rights bounds are strings, so comparisons on them are textual.
        /// </summary>
        private string m_jog_kezd;
        private string m_jog_vege;

        /// <summary>
        /// OpusUzem and VtpUser start null. JogKezd and JogVege start as empty strings, not null.
        /// </summary>
        public VtpJogUzem()
        {
            m_jog_uzem_id = 0;
            m_uzem = null;
            m_user = null;
            m_jog_kezd = string.Empty;
            m_jog_vege = string.Empty;
        }

        public VtpJogUzem(int jog_uzem_id, OpusUzem uzem_kod, VtpUser user_id, 
            string jog_kezd, string jog_vege) : this()
        {
            m_jog_uzem_id = jog_uzem_id;
            m_uzem = uzem_kod;
            m_user = user_id;
            m_jog_kezd = jog_kezd;
            m_jog_vege = jog_vege;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the filed that constitutes primary key of the table together
        /// with the VtpUser property.
        /// </summary>
        public virtual int JogUzemId
        {
            get { return m_jog_uzem_id; }
            set { m_jog_uzem_id = value; }
        }

        /// <summary>
        /// Gets or sets the Orr.UZEM table field. This field represents the organizational
        /// unit that the user with user id (PY_USER_ID field) will have the rights to see.
        /// </summary>
        public virtual OpusUzem OpusUzem
        {
            get { return m_uzem; }
            set { m_uzem = value; }
        }

        /// <summary>
        /// Gets or sets the VtpUser property that constitutes primary key of the table together
        /// with the JogUzemId property.
        /// </summary>
        public virtual VtpUser VtpUser
        {
            get { return m_user; }
            set { m_user = value; }
        }

        /// <summary>
        /// Gets or sets the JogKezd filed of the table that indicates the
        /// start of the rights.
        /// </summary>
        public virtual string JogKezd
        {
            get { return m_jog_kezd; }
            set { m_jog_kezd = value; }
        }

        /// <summary>
        /// Gets or sets the JogVege filed of the table that indicates the
        /// ends of the rights.
        /// </summary>
        public virtual string JogVege
        {
            get { return m_jog_vege; }
            set { m_jog_vege = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method is governing both reflexivity and consistency. That is: x.Equals(x)
        /// returns true, and: x.Equals(y) if and only if y.Equals(x)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            // Only JogUzemId is compared. VtpUser, although described above as part of the key,
            // does not affect equality.
            var castObj = (VtpJogUzem)obj;
            return (castObj != null) && m_jog_uzem_id == castObj.JogUzemId;
        }

        /// <summary>
        /// Hash used by hashtables to check for unique objects.
        /// Overriden because Equal() overriden as well. This method must return
        /// the same hashcode if the Equals returned true;
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // hash = 1539 * JogUzemId. For example, id 3 gives 4617, and every unsaved entry with
            // id 0 gives 0. It uses the same field as Equals, so equal entries hash alike.
            // Changing JogUzemId while the object is in a hash set makes it unfindable.
            hash = 27 * hash * m_jog_uzem_id.GetHashCode();
            return hash;
        }
        #endregion
    }
}
