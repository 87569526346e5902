/*
 * Serializable entity keyed by a UtkKod string, holding further text fields (ErvKezd and ErvVege
 * are also strings) and a list of related VtpJogUtk entries. Equals and GetHashCode both rest on
 * UtkKod alone, so two instances with the same code count as the same item in sets and
 * dictionaries.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class OpusUtk : EntityBase
    {
        private string m_utk_kod;
        private IList<VtpJogUtk> m_VTP_JOG_UTK;
        private string m_nev;
        private string m_cim;
        private string m_szamla;
        private string m_megjegyzes;
        private string m_erv_kezd;
        private string m_erv_vege;
        private string m_tipus;
        private string m_munkaszam;

        /// <summary>
        /// All strings start empty and VtpJogUtkList starts as an empty list, so a new instance has
        /// no null members.
        /// </summary>
        public OpusUtk()
        {
            m_utk_kod = string.Empty;
            m_VTP_JOG_UTK = new List<VtpJogUtk>();
            m_nev = string.Empty;
            m_cim = string.Empty;
 	        m_szamla = string.Empty;
            m_megjegyzes = string.Empty;
            m_erv_kezd = string.Empty;
            m_erv_vege = string.Empty;
            m_tipus = string.Empty;
            m_munkaszam = string.Empty;
	    }

        /// <summary>
        /// Runs the default constructor first, so the related list stays a new empty list; only the
        /// scalar fields come from the arguments.
        /// </summary>
        public OpusUtk(string utk_kod, string nev, string cim, string szamla, string megjegyzes, string erv_kezd, string erv_vege, string tipus, string munkaszam) : this()
        {
            m_utk_kod = utk_kod;
            m_nev = nev;
            m_cim = cim;
            m_szamla = szamla;
            m_megjegyzes = megjegyzes;
            m_erv_kezd = erv_kezd;
            m_erv_vege = erv_vege;
            m_tipus = tipus;
            m_munkaszam = munkaszam;
        }

        #region Properties
        public virtual string UtkKod
        {
            get { return m_utk_kod; }
            set { m_utk_kod = value; }
        }

        public virtual IList<VtpJogUtk> VtpJogUtkList
        {
            get { return m_VTP_JOG_UTK; }
            set { m_VTP_JOG_UTK = value; }
        }

        public virtual string Nev
        {
            get { return m_nev; }
            set { m_nev = value; }
        }

        public virtual string Cim
        {
            get { return m_cim; }
            set { m_cim = value; }
        }

        public virtual string Szamla
        {
            get { return m_szamla; }
            set { m_szamla = value; }
        }

        public virtual string Megjegyzes
        {
            get { return m_megjegyzes; }
            set { m_megjegyzes = value; }
        }

        public virtual string ErvKezd
        {
            get { return m_erv_kezd; }
            set { m_erv_kezd = value; }
        }

        public virtual string ErvVege
        {
            get { return m_erv_vege; }
            set { m_erv_vege= value; }
        }

        public virtual string Tipus
        {
            get { return m_tipus; }
            set { m_tipus = value; }
        }

        public virtual string Munkaszam
        {
            get { return m_munkaszam; }
            set { m_munkaszam = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Compares the codes with string ==, which is ordinal value equality, so two instances
        /// with code "A1" are equal even if every other field differs. Two null codes also compare
        /// as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            OpusUtk p = (OpusUtk)obj;
            return p != null && m_utk_kod == p.UtkKod;
        }

        /// <summary>
        /// Returns 1539 times the string hash of the code. If UtkKod has been set to null, this
        /// call throws a NullReferenceException, so the code must be set before the object goes
        /// into a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 * hash * m_utk_kod.GetHashCode();
            return hash;
        }

        #endregion Methods
    }
}
