/*
 * Wraps one OpusEgyseg data-layer record and exposes its fields as string properties that read and
 * write the record directly. EgysegJogList builds, on first use, a VtpList of UserJogEgyseg
 * wrappers over the record's VtpJogEgysegList and hands this object to it as its
 * IAddRemoveListener. The explicit Add and Remove implementations at the end carry those changes
 * into the record's collection. ValidFrom and ValidTo turn the ErvKezd and ErvVege strings into
 * nullable dates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using NHibernate;
using VTPortal.BLL.Exceptions;
using VTPortal.Common.Extensions;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Egyseg
            : IAddRemoveListener<UserJogEgyseg>
    {
        public const string PROP_NAME_EGYSEG_KOD = "EgysegKod";
        public const string PROP_NAME_EGYSEG_NEV = "Nev";

        private VTPCultureInfo m_culture;
        private ISession m_session;
        private OpusEgyseg m_opusEgyseg;
        /// <summary>
        /// Cache for EgysegJogList; null until that property is first read, after which the same
        /// list instance is returned on every read.
        /// </summary>
        private VtpList<UserJogEgyseg> m_egysegJogList;

        /// <summary>
        /// Leaves m_opusEgyseg null, so any property that reads the record throws until the
        /// three-argument constructor is used.
        /// </summary>
        public Egyseg() { }

        public Egyseg(ISession session, OpusEgyseg opusEgyseg, VTPCultureInfo culture)
        {
            if (session == null)
                throw new BLLException("ISession 'session' is null in CTOR parameter!");

            if (opusEgyseg == null)
                throw new BLLException("VtpJogEgyseg 'hasEgyseg' is null in CTOR parameter!");

            if (culture == null)
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");

            m_culture = culture;
            m_session = session;
            m_opusEgyseg = opusEgyseg;
        }

        /// <summary>
        /// Returns the wrapped record itself, so changes made through it and through this wrapper's
        /// properties are seen by both.
        /// </summary>
        public OpusEgyseg GetDalEgyseg()
        {
            return m_opusEgyseg;
        }

        public virtual string BankSzlasz
        {
            get { return m_opusEgyseg.BankSzlasz; }
            set { m_opusEgyseg.BankSzlasz = value; }
        }

        public virtual string Cim
        {
            get { return m_opusEgyseg.Cim; }
            set { m_opusEgyseg.Cim = value; }
        }

        public virtual string EgysegKod
        {
            get { return m_opusEgyseg.EgysegKod; }
            set { m_opusEgyseg.EgysegKod = value; }
        }

        public virtual string ErvKezd
        {
            get { return m_opusEgyseg.ErvKezd; }
            set { m_opusEgyseg.ErvKezd = value; }
        }

        public virtual string ErvVege
        {
            get { return m_opusEgyseg.ErvVege; }
            set { m_opusEgyseg.ErvVege = value; }
        }

        public virtual string FelEgyseg
        {
            get { return m_opusEgyseg.FelEgyseg; }
            set { m_opusEgyseg.FelEgyseg = value; }
        }

        public virtual string KifCsoport
        {
            get { return m_opusEgyseg.KifCsoport; }
            set { m_opusEgyseg.KifCsoport = value; }
        }

        public virtual string KifHely
        {
            get { return m_opusEgyseg.KifHely; }
            set { m_opusEgyseg.KifHely = value; }
        }

        public virtual string Megye
        {
            get { return m_opusEgyseg.Megye; }
            set { m_opusEgyseg.Megye = value; }
        }

        public virtual string Mg
        {
            get { return m_opusEgyseg.Mg; }
            set { m_opusEgyseg.Mg = value; }
        }

        public virtual string MgDat
        {
            get { return m_opusEgyseg.MgDat; }
            set { m_opusEgyseg.MgDat = value; }
        }

        public virtual string MgTor
        {
            get { return m_opusEgyseg.MgTor; }
            set { m_opusEgyseg.MgTor = value; }
        }

        public virtual string Nev
        {
            get { return m_opusEgyseg.Nev; }
            set { m_opusEgyseg.Nev = value; }
        }

        public virtual string TorDat
        {
            get { return m_opusEgyseg.TorDat; }
            set { m_opusEgyseg.TorDat = value; }
        }

        public virtual string TorHo
        {
            get { return m_opusEgyseg.TorHo; }
            set { m_opusEgyseg.TorHo = value; }
        }

        public virtual string Torolt
        {
            get { return m_opusEgyseg.Torolt; }
            set { m_opusEgyseg.Torolt = value; }
        }

        public VtpList<UserJogEgyseg> EgysegJogList
        {
            get
            {
                // Built only once; records added later straight to the record's collection do not
                // show up in the cached list.
                if (m_egysegJogList == null)
                {
                    // this is handed over as the list's IAddRemoveListener, the interface whose
                    // Add and Remove below write into the record's collection.
                    m_egysegJogList = new VtpList<UserJogEgyseg>(this);

                    IList<VtpJogEgyseg> list = m_opusEgyseg.VtpJogEgysegList;

                    // When the check fails, the list stays empty but is still cached, so it is not
                    // rebuilt on the next read.
                    if (Helper.CheckListExists((IList)list))
                    {
                        // The load is bracketed by Suspend and Resume; the records being wrapped
                        // already belong to the record's collection, so the load only mirrors
                        // them.
                        m_egysegJogList.Suspend();

                        foreach (VtpJogEgyseg jogEgyseg in list)
                            m_egysegJogList.Add(new UserJogEgyseg(m_session, jogEgyseg, m_culture));

                        m_egysegJogList.Resume();
                    }
                }

                return m_egysegJogList; 
            }
        }

        public DateTime? ValidFrom
        {
            // Null, empty or whitespace gives no date; any other text must be exactly eight digits
            // in yyyyMMdd form forming a real date, otherwise ParseExact throws FormatException on
            // every read.
            get { return string.IsNullOrWhiteSpace(ErvKezd) 
                ? new DateTime?() 
                : DateTime.ParseExact(ErvKezd, "yyyyMMdd", CultureInfo.InvariantCulture); }
        }

        public DateTime? ValidTo
        {
            // Same rule as ValidFrom, applied to ErvVege.
            get { return string.IsNullOrWhiteSpace(ErvVege)
                ? new DateTime?()
                : DateTime.ParseExact(ErvVege, "yyyyMMdd", CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Reachable only through the interface; appends the wrapper's own VtpJogEgyseg to the
        /// record's collection.
        /// </summary>
        void IAddRemoveListener<UserJogEgyseg>.Add(UserJogEgyseg obj)
        {
            m_opusEgyseg.VtpJogEgysegList.Add(obj.getDalJogEgyseg());
        }

        void IAddRemoveListener<UserJogEgyseg>.Remove(UserJogEgyseg obj)
        {
            VtpJogEgyseg myJogEgyseg = obj.getDalJogEgyseg();

            // The back reference is cleared before removal, so the detached VtpJogEgyseg no longer
            // points at this record.
            myJogEgyseg.OpusEgyseg = null;

            m_opusEgyseg.VtpJogEgysegList.Remove(myJogEgyseg);
        }
    }
}
