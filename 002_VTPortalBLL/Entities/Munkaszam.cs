/*
 * Wraps a data-layer OpusMunkaszam record in a business entity. Each property reads and writes
 * straight through to that record. The related rights records are exposed as a list of
 * UserJogMunkaszam wrappers, built on first access. That list is created with this entity as its
 * listener, so adds and removes made on it are mirrored into the record's VtpJogMunkaszamList. The
 * constructor rejects null arguments, so every member can use the session, record and culture
 * without null checks.
 */
using System;
using System.Collections.Generic;

using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.Common.Extensions;

using NHibernate;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Munkaszam : IAddRemoveListener<UserJogMunkaszam>
    {
        /// <summary>
        /// Property name for MunkaSzamKod, which maps to the record's Sorszam field.
        /// </summary>
        public const string PROP_NAME_MUNKASZAM_KOD = "MunkaSzamKod"; //Sorszam
        public const string PROP_NAME_MUNKASZAM_NEV = "Nev";

        /// <summary>
        /// Culture and session are not used by this class itself; they are handed to each
        /// UserJogMunkaszam wrapper built for the rights list.
        /// </summary>
        private VTPCultureInfo m_culture;
        private ISession m_session;

        private OpusMunkaszam m_opusMunkaszam;

        /// <summary>
        /// Stays null until MunkaszamJogList is first read, then is cached for the life of this
        /// object.
        /// </summary>
        private VtpList<UserJogMunkaszam> m_munkaszamJogList;

        public Munkaszam(ISession session, OpusMunkaszam opusMunkaszam, VTPCultureInfo culture)
        {
            // Each null argument throws a BLLException, so no instance can exist without a
            // session, a record and a culture.
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }

            if (opusMunkaszam == null)
            {
                throw new BLLException("VtpJogMunkaszam 'hasMunkaszam' is null in CTOR parameter!");
            }

            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            m_culture = culture;

            m_session = session;
            m_opusMunkaszam = opusMunkaszam;

        }

        /// <summary>
        /// Returns the wrapped record itself, so its state always matches what the properties below
        /// have set.
        /// </summary>
        public OpusMunkaszam GetDalMunkaszam()
        {
            return m_opusMunkaszam;
        }

        #region Opus main properties

        /// <summary>
        /// These properties keep no value of their own; a set changes the wrapped record at once.
        /// </summary>
        public virtual string EgysegSzur
        {
            get { return m_opusMunkaszam.EgysegSzur; }
            set { m_opusMunkaszam.EgysegSzur = value; }
        }

        public virtual string ErvKezd
        {
            get { return m_opusMunkaszam.ErvKezd; }
            set { m_opusMunkaszam.ErvKezd = value; }
        }

        public virtual string ErvVege
        {
            get { return m_opusMunkaszam.ErvVege; }
            set { m_opusMunkaszam.ErvVege = value; }
        }

        public virtual string FokonyvSzla
        {
            get { return m_opusMunkaszam.FokonyvSzla; }
            set { m_opusMunkaszam.FokonyvSzla = value; }
        }

        public virtual string Mg
        {
            get { return m_opusMunkaszam.Mg; }
            set { m_opusMunkaszam.Mg = value; }
        }

        public virtual string MgDat
        {
            get { return m_opusMunkaszam.MgDat; }
            set { m_opusMunkaszam.MgDat = value; }
        }

        public virtual string MgTor
        {
            get { return m_opusMunkaszam.MgTor; }
            set { m_opusMunkaszam.MgTor = value; }
        }

        public virtual string MunkaszamName
        {
            get { return m_opusMunkaszam.MunkaszamName; }
            set { m_opusMunkaszam.MunkaszamName = value; }
        }

        public virtual string Nev
        {
            get { return m_opusMunkaszam.Nev; }
            set { m_opusMunkaszam.Nev = value; }
        }

        public virtual int MunkaSzamKod
        {
            get { return m_opusMunkaszam.Sorszam; }
            set { m_opusMunkaszam.Sorszam = value; }
        }

        public virtual string Targyho
        {
            get { return m_opusMunkaszam.Targyho; }
            set { m_opusMunkaszam.Targyho = value; }
        }

        public virtual string TorDat
        {
            get { return m_opusMunkaszam.TorDat; }
            set { m_opusMunkaszam.TorDat = value; }
        }

        public virtual string TorHo
        {
            get { return m_opusMunkaszam.TorHo; }
            set { m_opusMunkaszam.TorHo = value; }
        }

        public virtual string Torolt
        {
            get { return m_opusMunkaszam.Torolt; }
            set { m_opusMunkaszam.Torolt = value; }
        }

        #endregion

        public VtpList<UserJogMunkaszam> MunkaszamJogList
        {
            get
            {
                // Built only once, so records added to the record's list by other code after this
                // point are not picked up.
                if (m_munkaszamJogList == null)
                {
                    m_munkaszamJogList = new VtpList<UserJogMunkaszam>(this);

                    IList<VtpJogMunkaszam> dalMunkaszamJogList = m_opusMunkaszam.VtpJogMunkaszamList;

                    // If this check fails, the cached wrapper list stays empty but is still
                    // returned.
                    if (Helper.CheckListExists((System.Collections.IList)dalMunkaszamJogList))
                    {
                        // The existing records are added between Suspend and Resume. This keeps
                        // the initial load separate from adds made later through the list, which
                        // the listener copies into the record's collection.
                        m_munkaszamJogList.Suspend();

                        foreach (VtpJogMunkaszam dalMunkaszamJog in dalMunkaszamJogList)
                        {
                            m_munkaszamJogList.Add(new UserJogMunkaszam(m_session, dalMunkaszamJog, m_culture));
                        }

                        m_munkaszamJogList.Resume();
                    }
                }

                return m_munkaszamJogList;
            }
        }

        #region IAddRemoveListener Members
        /// <summary>
        /// Called by the wrapper list when an item is added to it, and appends the item's record to
        /// the parent record's collection.
        /// </summary>
        void IAddRemoveListener<UserJogMunkaszam>.Add(UserJogMunkaszam obj)
        {
            m_opusMunkaszam.VtpJogMunkaszamList.Add(obj.getDalJogMunkaszam());
        }

        void IAddRemoveListener<UserJogMunkaszam>.Remove(UserJogMunkaszam obj)
        {
            VtpJogMunkaszam dalJogMunkaszam = obj.getDalJogMunkaszam();
            // Clears the child's link back to this record before dropping it from the collection,
            // so the link is gone on both sides.
            dalJogMunkaszam.OpusMunkaszam = null;
            m_opusMunkaszam.VtpJogMunkaszamList.Remove(dalJogMunkaszam);
        }

        #endregion
    }
}
