/*
 * Represents a record keyed by MunkaszamName that also holds a list of VtpJogMunkaszam items, a
 * set of string attributes and an integer Sorszam. The default constructor sets the name to an
 * empty string, the list to a new empty List, every other string to a single space and Sorszam to
 * 0. The full constructor runs it, keeps that empty list, and then overwrites the name, the
 * strings and Sorszam. Equality and hashing both use MunkaszamName only.
 */
using System;
using System.Collections.Generic;


namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// OPUS_MUNKASZAM tábla megfeleltetése az VTP_JOG_MUNKASZAM_klasszal
    /// </summary>
    [Serializable]
    public class OpusMunkaszam : EntityBase
    {
        private string m_munkaszamname;

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add items straight away. The
        /// setter replaces the list outright and can also set it to null.
        /// </summary>
        private IList<VtpJogMunkaszam> m_VTP_JOG_MUNKASZAM;

        private string m_nev;
        private string m_erv_kezd;
        private string m_erv_vege;
        private string m_egyseg_szur;
        private string m_fokonyv_szla;
        private string m_torolt;
        private string m_mg;
        private string m_mg_dat;
        private string m_targyho;
        private string m_mg_tor;
        private string m_tor_dat;
        private string m_tor_ho;
        private int m_sorszam;


        public OpusMunkaszam()
        {
            m_munkaszamname = String.Empty;
            m_VTP_JOG_MUNKASZAM = new List<VtpJogMunkaszam>();
            // These defaults are one space, not an empty string, so a test against String.Empty or
            // string.IsNullOrEmpty treats a freshly built instance as already filled in.
            m_nev = " ";
            m_erv_kezd = " ";
            m_erv_vege = " ";
            m_egyseg_szur = " ";
            m_fokonyv_szla = " ";
            m_torolt = " ";
            m_mg = " ";
            m_mg_dat = " ";
            m_targyho = " ";
            m_mg_tor = " ";
            m_tor_dat = " ";
            m_tor_ho = " ";
            m_sorszam = 0;
        }

        public OpusMunkaszam(string munkaszamname, string nev, string erv_kezd, string erv_vege, string egyseg_szur, string fokonyv_szla, string torolt, string mg, string mg_dat, string targyho, string mg_tor, string tor_dat, string tor_ho, int sorszam)
            : this()
        {
            m_munkaszamname = munkaszamname;

            m_nev = nev;
            m_erv_kezd = erv_kezd;
            m_erv_vege = erv_vege;
            m_egyseg_szur = egyseg_szur;
            m_fokonyv_szla = fokonyv_szla;
            m_torolt = torolt;
            m_mg = mg;
            m_mg_dat = mg_dat;
            m_targyho = targyho;
            m_mg_tor = mg_tor;
            m_tor_dat = tor_dat;
            m_tor_ho = tor_ho;
            m_sorszam = sorszam;
        }


        /// <summary>
        /// Changing MunkaszamName after the object has been put into a hash-based collection
        /// changes its hash, so that collection would no longer find it.
        /// </summary>
        public virtual string MunkaszamName
        {
            get { return m_munkaszamname; }
            set { m_munkaszamname = value; }
        }

        /// <summary>
        /// IList&lt;VtpJogMunkaszam&gt;
        /// </summary>
        public virtual IList<VtpJogMunkaszam> VtpJogMunkaszamList
        {
            get { return m_VTP_JOG_MUNKASZAM; }
            set { m_VTP_JOG_MUNKASZAM = value; }
        }


        public virtual string Nev
        {
            get { return m_nev; }
            set { m_nev = value; }
        }

        public virtual string ErvKezd
        {
            get { return m_erv_kezd; }
            set { m_erv_kezd = value; }
        }

        public virtual string ErvVege
        {
            get { return m_erv_vege; }
            set { m_erv_vege = value; }
        }

        public virtual string EgysegSzur
        {
            get { return m_egyseg_szur; }
            set { m_egyseg_szur = value; }
        }

        public virtual string FokonyvSzla
        {
            get { return m_fokonyv_szla; }
            set { m_fokonyv_szla = value; }
        }

        public virtual string Torolt
        {
            get { return m_torolt; }
            set { m_torolt = value; }
        }

        public virtual string Mg
        {
            get { return m_mg; }
            set { m_mg = value; }
        }

        public virtual string MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }

        public virtual string Targyho
        {
            get { return m_targyho; }
            set { m_targyho = value; }
        }

        public virtual string MgTor
        {
            get { return m_mg_tor; }
            set { m_mg_tor = value; }
        }

        public virtual string TorDat
        {
            get { return m_tor_dat; }
            set { m_tor_dat = value; }
        }

        public virtual string TorHo
        {
            get { return m_tor_ho; }
            set { m_tor_ho = value; }
        }

        public virtual int Sorszam
        {
            get { return m_sorszam; }
            set { m_sorszam = value; }
        }

        /// <summary>
        /// Compares MunkaszamName with ordinal string equality once the exact runtime type matches.
        /// The list contents and all other fields are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            var castObj = (OpusMunkaszam)obj;
            return (castObj != null) && (m_munkaszamname == castObj.MunkaszamName);
        }

        /// <summary>
        /// Returns 1539 (27 * 57) times the name's string hash. MunkaszamName must not be null
        /// here, because its GetHashCode is called directly and a null name throws a
        /// NullReferenceException. Every instance left with the default empty name gets the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = (27 * hash) * m_munkaszamname.GetHashCode();
            return hash;
        }
    }
}
