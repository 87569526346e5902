/*
 * Holds a record keyed by DgAzon, with name, birth date and tax number strings, an organisation
 * link and lists of email and phone entries. EmailPrimary and PhonePrimary pick one entry from
 * those lists by a fixed type code and fall back to the first entry. Equality and the hash code
 * depend only on DgAzon, so two instances with the same DgAzon count as equal whatever their other
 * fields hold.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Class OHTTorzs mapping
    /// </summary>
    [Serializable]
    public class OpusOhTorzs : EntityBase
    {
        /// <summary>
        /// Valid Konstruktor
        /// </summary>
        public OpusOhTorzs() 
        { 
            // Strings start empty and both lists start empty, so EmailPrimary and PhonePrimary
            // return an empty string on a new instance; the organisation link stays null.
            m_dg_azon = 0;
            m_azon_k = 0;
            m_torzssz = string.Empty;
            m_nev = string.Empty;
            m_szul_ido = string.Empty;
            m_adoszam = string.Empty;
            this.m_OhEmailListaList = new List<OpusOhEmailLista>();
            this.m_OhTelefonListaList = new List<OpusOhTelefonLista>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dg_azon">Dg_azon m_ column</param>
        /// <param name="azon_k">Azon_k m_ column</param>
        public OpusOhTorzs(int dg_azon, int azon_k)
            : this()
        {
            // The default constructor has already run through this(), so both lists exist. The
            // string fields are set to empty again, and only the two ids differ from a default
            // instance.
            m_dg_azon = dg_azon;
            m_azon_k = azon_k;
            m_torzssz = string.Empty;
            m_nev = string.Empty;
            m_szul_ido = string.Empty;
            m_adoszam = string.Empty;
        }
       

        #region Properties

        /// <summary>
        /// Public properties DgAzon
        /// </summary>
        public virtual int DgAzon
        {
            get { return this.m_dg_azon; }
            set { m_dg_azon = value; }
        }

        /// <summary>
        /// Public properties AzonK
        /// </summary>
        public virtual int AzonK
        {
            get { return this.m_azon_k; }
            set { m_azon_k = value; }
        }

        /// <summary>
        /// Public properties Torzssz
        /// </summary>
        public virtual string Torzssz
        {
            get { return this.m_torzssz; }
            set { m_torzssz = value; }
        }

        /// <summary>
        /// Public properties Nev
        /// </summary>
        public virtual string Nev
        {
            get { return this.m_nev; }
            set { m_nev = value; }
        }

        /// <summary>
        /// Public properties SzulIdo
        /// </summary>
        public virtual string SzulIdo
        {
            get { return this.m_szul_ido; }
            set { m_szul_ido = value; }
        }

        /// <summary>
        /// Public properties Adoszam
        /// </summary>
        public virtual string Adoszam
        {
            get { return this.m_adoszam; }
            set { m_adoszam = value; }
        }

        /// <summary>
        /// Get the first Email of the User 
        /// order by AKAzon
        /// </summary>
        public virtual string EmailPrimary
        {
            get
            {
                // The result starts as the first entry's address, or empty when the list is empty.
                // Only when there are two or more entries and the first is not of type code 171
                // are all entries scanned, and the address of the last entry with code 171 is
                // kept.
                string primaryEmail = string.Empty;
                if (this.m_OhEmailListaList.Count > 0)
	            {
		            primaryEmail = m_OhEmailListaList[0].EmCim;
	            }
                // Example: codes [5, 171, 171] with addresses [a, b, c] give c, and codes [5, 9]
                // give a. A single entry is returned whatever its code, because the scan needs a
                // count above one.
                if (this.m_OhEmailListaList.Count > 1 && m_OhEmailListaList[0].EmAkAzon != 171)
                {
                    foreach (OpusOhEmailLista item in m_OhEmailListaList)
                    {
                        if (item.EmAkAzon == 171)
                        {
                            primaryEmail = item.EmCim;
                        }
                    }
    	        }
                return primaryEmail;
            }
        }

        /// <summary>
        /// Visszaadja a User első telefonszámát
        /// </summary>
        public virtual string PhonePrimary
        {
            get
            {
                // Uses the same selection as EmailPrimary, with type code 761 on TfAkAzon. The
                // last matching number wins, otherwise the first number is used, and an empty list
                // yields an empty string.
                string phonePrimary = string.Empty;
                if (this.m_OhTelefonListaList.Count > 0)
                {
                    phonePrimary = m_OhTelefonListaList[0].TfSzam;
                }
                if (this.m_OhTelefonListaList.Count > 1 && m_OhTelefonListaList[0].TfAkAzon != 761)
                {
                    foreach (OpusOhTelefonLista item in m_OhTelefonListaList)
                    {
                        if (item.TfAkAzon == 761)
                        {
                            phonePrimary = item.TfSzam;
                        }
                    }
    	        }
                return phonePrimary;
            }
        }

        /// <summary>
        /// Public properties OpusOhTelefonListaList
        /// </summary>
        public virtual IList<OpusOhTelefonLista> OpusOhTelefonListaList
        {
            get { return this.m_OhTelefonListaList; }
            // Both primary getters compute their result on every access, so replacing a list here
            // changes what they return next time.
            set { this.m_OhTelefonListaList = value; }
        }

        /// <summary>
        /// Public properties OpusOhEmailListaList
        /// </summary>
        public virtual IList<OpusOhEmailLista> OpusOhEmailListaList
        {
            get { return this.m_OhEmailListaList; }
            set { this.m_OhEmailListaList = value; }
        }

        /// <summary>
        /// Public properties OpusOhSzervezet
        /// </summary>
        public virtual OpusOhSzervezet OpusOhSzervezet
        {
            get { return m_opusOhSzervezet; }
            set { m_opusOhSzervezet = value; }
        }

        #endregion

        /// <summary>
        /// Overridable function to compare two Entites.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // No == operator is defined on these types, so this compares references, and an object
            // always equals itself.
            if (this == obj)
            {
                return true;
            }

            // The exact runtime types must match, so an instance of a derived type never equals a
            // plain OpusOhTorzs, even with the same DgAzon.
            if ((obj == null) || (obj.GetType() != GetType()))
                return false;

            OpusOhTorzs ohtTorzs = (OpusOhTorzs)obj;

            // Only DgAzon decides equality; AzonK, the text fields and both lists are ignored.
            return (ohtTorzs != null) && this.m_dg_azon == ohtTorzs.DgAzon;
        }

        /// <summary>
        /// Overridable hash function. 
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // The hash is 27 * 57 * DgAzon = 1539 * DgAzon. For example, DgAzon 2 gives 3078 and
            // DgAzon 0 gives 0, and large values wrap around in the default unchecked arithmetic.
            // It uses only DgAzon, so it agrees with Equals.
            hash = 27 * hash * m_dg_azon.GetHashCode();
            return hash;
        }

        #region Private fields

        private int m_dg_azon;
        private int m_azon_k;
        private string m_torzssz;
        private string m_nev;
        private string m_szul_ido;
        private string m_adoszam;
        private IList<OpusOhEmailLista> m_OhEmailListaList;
        private IList<OpusOhTelefonLista> m_OhTelefonListaList;
        private OpusOhSzervezet m_opusOhSzervezet;

        #endregion
    }
}
