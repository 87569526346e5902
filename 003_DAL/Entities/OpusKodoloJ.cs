/*
 * Serializable entity holding a set of coded string and integer attributes, each behind a virtual
 * property, plus an OpusJogcimek reference that starts as null. Equals and GetHashCode rest only
 * on Sorszam and the runtime type, and every other field is ignored when two instances are
 * compared.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class OpusKodoloJ : EntityBase
    {
        private string m_tipus;
        private int m_sorszam;
        private string m_jogcim_kod;
        private string m_alk_mod;
        private string m_kezd;
        private string m_vege;
        private int m_ertek;
        private string m_csoport1;
        private string m_csoport2;
        private string m_csoport3;
        private string m_szoveg;
        private OpusJogcimek m_opusJogcimek;

        /// <summary>
        /// Strings start as empty strings rather than null, so a new instance reads back "" and
        /// zeros until values are set.
        /// </summary>
        public OpusKodoloJ()
        {
            m_tipus = string.Empty;
            m_sorszam = 0;
            m_jogcim_kod = string.Empty;
            m_alk_mod = string.Empty;
            m_kezd = string.Empty;
            m_vege = string.Empty;
            m_ertek = 0;
            m_csoport1 = string.Empty;
            m_csoport2 = string.Empty;
            m_csoport3 = string.Empty;
            m_szoveg = string.Empty;
            m_opusJogcimek = null;
	    }

        /// <summary>
        /// Chains to the default constructor first, so the defaults are applied and then
        /// overwritten by the arguments; a null argument is stored as null.
        /// </summary>
        public OpusKodoloJ(string tipus, int sorszam, string jogcim_kod, string alk_mod, string kezd, string vege, int ertek, string csoport1, string csoport2, string csoport3, string szoveg)
            : this()
        {
            m_tipus = tipus;
            m_sorszam = sorszam;
            m_jogcim_kod = jogcim_kod;
            m_alk_mod = alk_mod;
            m_kezd = kezd;
            m_vege = vege;
            m_ertek = ertek;
            m_csoport1 = csoport1;
            m_csoport2 = csoport2;
            m_csoport3 = csoport3;
            m_szoveg = szoveg;
        }

        #region Properties
        public virtual string Tipus
        {
            get { return m_tipus; }
            set { m_tipus = value; }
        }

        public virtual int Sorszam
        {
            get { return m_sorszam; }
            set { m_sorszam = value; }
        }

        public virtual string JogcimKod
        {
            get { return m_jogcim_kod; }
            set { m_jogcim_kod = value; }
        }

        public virtual string AlkMod
        {
            get { return m_alk_mod; }
            set { m_alk_mod = value; }
        }

        public virtual string Kezd
        {
            get { return m_kezd; }
            set { m_kezd = value; }
        }

        public virtual string Vege
        {
            get { return m_vege; }
            set { m_vege = value; }
        }

        public virtual int Ertek
        {
            get { return m_ertek; }
            set { m_ertek = value; }
        }

        public virtual string Csoport1
        {
            get { return m_csoport1; }
            set { m_csoport1 = value; }
        }

        public virtual string Csoport2
        {
            get { return m_csoport2; }
            set { m_csoport2 = value; }
        }

        public virtual string Csoport3
        {
            get { return m_csoport3; }
            set { m_csoport3 = value; }
        }

        public virtual string Szoveg
        {
            get { return m_szoveg; }
            set { m_szoveg = value; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Two different instances are equal only when they have the same runtime type and their
        /// hash codes match, and by GetHashCode that happens exactly when their Sorszam values are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            OpusKodoloJ p = (OpusKodoloJ)obj;
            return p != null && GetHashCode() == p.GetHashCode();
        }

        /// <summary>
        /// Works out to 1081 times Sorszam, since an int hashes to itself: Sorszam 2 gives 23 * 47
        /// * 2 = 2162, and Sorszam 0 gives 0. Because 1081 is odd, two different Sorszam values
        /// never produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 47;
            hash = 23 * hash * m_sorszam.GetHashCode();
            return hash;
        }
        #endregion Methods

    }
}
