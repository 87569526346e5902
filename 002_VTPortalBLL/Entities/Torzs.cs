/*
 * Wraps a data-layer OpusTorzs record and exposes its fields through pass-through properties, some
 * of them writable. Related data is loaded lazily on first access: the OpusTorzsber record comes
 * from PortalPersonManager using the stored session and AzonK, the User is built from the record's
 * VtpUser, and one entry is picked from OpusOhTorzsList. The session and culture given to the
 * constructors are kept for those lazy loads, while the parameterless constructor leaves the
 * session null and starts from an empty record. New, Save and Delete pass the record to
 * PortalPersonManager with a session supplied by the caller and report failure as false instead of
 * throwing. Ordering compares Nev.
 */
using System;
using System.Collections.Generic;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.BLL.Exceptions;
using VTPortal.BLL.Management;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Torzs : System.Collections.Generic.IComparer<Torzs>
    {
        /// <summary>
        /// Used only for lazy loading of OpusTorzsber and for building User; it is null when the
        /// parameterless constructor was used.
        /// </summary>
        private ISession m_session;
        private OpusTorzs m_torzs;
        /// <summary>
        /// Caches the result of the OpusOhTorzs getter; once it is set, it is never recomputed.
        /// </summary>
        private OpusOhTorzs m_OhTorzs;
        private User m_user;
        private VTPCultureInfo m_culture;
        private OpusTorzsber m_torzsber;

        public Torzs()
        {
            m_torzs = new OpusTorzs();
        }
        public Torzs(ISession session, OpusTorzs torzs)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }
            if (torzs == null)
            {
                throw new BLLException("Torzs 'torzs' is null in CTOR parameter!");
            }

            m_session = session;
            m_torzs = torzs;
        }
        /// <summary>
        /// Performs the same null checks as the two-argument constructor; culture may be null and
        /// is only passed on to User.
        /// </summary>
        public Torzs(ISession session, VTPCultureInfo culture, OpusTorzs torzs)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }
            if (torzs == null)
            {
                throw new BLLException("Torzs 'torzs' is null in CTOR parameter!");
            }
            m_culture = culture;
            m_session = session;
            m_torzs = torzs;
        }

        public virtual Int32 AzonK
        {
            get { return m_torzs.AzonK; }
            set { m_torzs.AzonK = value; }
        }
        public virtual string AnyjNeve
        {
            get { return m_torzs.AnyjNeve; }
        }
        public string LeanyNev
        {
            // Any exception from loading or reading OpusTorzsber, including a null record, yields
            // an empty string.
            get {
                try { return OpusTorzsber.LeanyNev; }
                catch { return ""; }
            }
        }
        public string Adoszam
        {
            get { 
                try { return OpusTorzsber.Adoszam; }
                catch { return ""; }
            }
        }

        public virtual string Cim
        {
            get { return m_torzs.Cim; }
        }
        public virtual string Egyedulallo
        {
            get { return m_torzs.Egyedulallo; }
        }
        public virtual string Foglalt
        {
            get { return m_torzs.Foglalt; }
            set { m_torzs.Foglalt = value; }
        }
        public virtual string Hazastars
        {
            get { return m_torzs.Hazastars; }
        }                
        public virtual string IgNeme
        {
            get { return m_torzs.IgNeme; }
        }
        public virtual string IrSzam
        {
            get { return m_torzs.IrSzam; }
        }
        public virtual string Mg
        {
            get { return m_torzs.Mg; }
        }
        public virtual string MgDat
        {
            get { return m_torzs.MgDat; }
        }
        public virtual string Nev
        {
            get { return m_torzs.Nev; }
            set { m_torzs.Nev = value; }
        }
        public virtual string Szemsz
        {
            get { return m_torzs.Szemsz; }
        }
        public virtual string SzulIdo
        {
            get { return m_torzs.SzulIdo; }
            set { m_torzs.SzulIdo = value; }
        }
        public virtual string Taj
        {
            get { return m_torzs.Taj; }
            set { m_torzs.Taj = value; }
        }
        public virtual string TbSzulHely
        {
            get { return m_torzs.TbSzulHely; }
        }
        public virtual string TbSzulNev
        {
            get { return m_torzs.TbSzulNev; }
        }
        public virtual string Torzssz
        {
            get { return m_torzs.Torzssz; }
            set { m_torzs.Torzssz = value; }
        }
        public virtual string Utalas
        {
            get { return m_torzs.Utalas; }
        }
        public virtual string Varos
        {
            get { return m_torzs.Varos; }
        }

        public OpusOhTorzs OpusOhTorzs
        {
            get
            {
                // Takes the first list entry, but when there are several it prefers the first one
                // whose organisation has SzCeg 100003. The list must hold at least one entry, or
                // indexing throws.
                if (m_OhTorzs == null)
                {
                    m_OhTorzs = m_torzs.OpusOhTorzsList[0];
                    if (m_torzs.OpusOhTorzsList.Count > 1)
                        foreach (OpusOhTorzs ohTz in m_torzs.OpusOhTorzsList)
                            if (ohTz.OpusOhSzervezet.SzCeg == 100003)
                            {
                                m_OhTorzs = ohTz;
                                break;
                            }
                }
                return m_OhTorzs;
            }
        }
        public User User
        {
            // Returns null when the record has no VtpUser; otherwise it builds the User once and
            // caches it.
            get {
                if (m_user == null && m_torzs.VtpUser != null)
                {
                    m_user = new User(m_torzs.VtpUser, m_session, m_culture);
                }
                return m_user; 
            }
        }
        public String DisplaySzulIdo
        {
            get
            {
                // Parses the stored birth-date string and reformats it for display through Helper.
                return Helper.DateToStringDisplay(Helper.StringToDate(m_torzs.SzulIdo));
            }
        }
        /// <summary>
        /// Exceptions from PortalPersonManager are swallowed: false means the call threw, and true
        /// means it returned normally.
        /// </summary>
        public bool New(ISession session, string mail)
        {
            try
            {
                PortalPersonManager.NewTorzs(session, m_torzs, mail);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool Save(ISession session, string mail)
        {
            try
            {
                PortalPersonManager.SaveTorzs(session, m_torzs, mail);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool Delete(ISession session)
        {
            try
            {
                PortalPersonManager.DeleteTorzs(session, m_torzs);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Visszaadja a DAL réteg torzs objektumát
        /// </summary>
        /// <returns></returns>
        public OpusTorzs GetDalTorzs()
        {
            return m_torzs;
        }

        /// <summary>
        /// A dalTorzsber objektum tolaása
        /// </summary>
        public OpusTorzsber OpusTorzsber
        {
            get
            {
                // Loaded once by AzonK. A null result is not cached, so each later access repeats
                // the lookup.
                if (m_torzsber == null)
                {
                    m_torzsber = PortalPersonManager.GetOpusTorzsberById(m_session, this.AzonK);
                }
                return m_torzsber;
            }
        }

        public String GetMailAddress()
        {
            // Returns an empty string when the record, its OpusTorzsber or the e-mail is missing.
            if (m_torzs != null && OpusTorzsber != null && OpusTorzsber.EMail != null) 
            {
                return OpusTorzsber.EMail;
            }
            return "";
 
        }

        public override string ToString()
        {
            return m_torzs.ToString();
        }
      
        /// <summary>
        /// Orders by Nev with string.CompareTo; a null Nev on this instance throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(Torzs other)
        {
            // Alphabetic sorting:
            return Nev.CompareTo(other.Nev);
        }


        /// <summary>
        /// This IComparer entry point uses the same Nev ordering as CompareTo, so a null x.Nev also
        /// throws.
        /// </summary>
        public int Compare(Torzs x, Torzs y)
        {
            return x.Nev.CompareTo(y.Nev);
        }
    }
}
