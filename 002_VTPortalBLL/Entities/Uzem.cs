/*
 * Wraps one DAL OpusUzem record for the business layer: each string property reads and writes the
 * wrapped record directly, so changes are visible through GetDalUzem at once. Its VtpJogUzem
 * children are exposed as a VtpList of UserJogUzem wrappers that is built on first access and
 * keeps this object as its listener. List adds and removes then reach the DAL collection through
 * the explicit IAddRemoveListener methods. The properties dereference m_opusUzem, which only the
 * three-argument constructor sets.
 */
using System;
using NHibernate;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Uzem : IAddRemoveListener<UserJogUzem>
    {
        //Uzem valtozo neveket (DAL/Entities) NEM SZABAD ATNEVEZNI, mivel HIBERNATE megfelelo mukodeshez az azonossag kell. (constant-okban elegne de azok hasznalata kevesbe automatizalhato; lefut arra a unit test egyebkent is)
        public const string PROP_NAME_UZEM_KOD = "UzemKod";
        public const string PROP_NAME_UZEM_NEV = "Nev";

        private VTPCultureInfo m_culture;
        private ISession m_session;
        private OpusUzem m_opusUzem;
        /// <summary>
        /// Stays null until the first UzemJogList read, then holds the cached wrapper list for the
        /// life of this object.
        /// </summary>
        private VtpList<UserJogUzem> m_uzemJogList;

        public Uzem() { }

        /// <summary>
        /// Each argument is rejected with a BLLException when null; session and culture are kept so
        /// they can be passed to every UserJogUzem built later.
        /// </summary>
        public Uzem(ISession session, OpusUzem opusUzem, VTPCultureInfo culture)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }
            if (opusUzem == null)
            {
                throw new BLLException("VtpJogUzem 'opusUzem' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            m_culture = culture;
            m_session = session;
            m_opusUzem = opusUzem;
        }

        public OpusUzem GetDalUzem()
        {
            return m_opusUzem;
        }

        public virtual string UzemKod
        {
            get { return m_opusUzem.UzemKod; }
            set { m_opusUzem.UzemKod = value; }
        }

        public virtual string Nev
        {
            get { return m_opusUzem.Nev; }
            set { m_opusUzem.Nev = value; }
        }

        public virtual string Cim
        {
            get { return m_opusUzem.Cim; }
            set { m_opusUzem.Cim = value; }
        }

        public virtual string Szamla
        {
            get { return m_opusUzem.Szamla; }
            set { m_opusUzem.Szamla = value; }
        }

        public virtual string Megjegyzes
        {
            get { return m_opusUzem.Megjegyzes; }
            set { m_opusUzem.Megjegyzes = value; }
        }

        public virtual string ErvKezd
        {
            get { return m_opusUzem.ErvKezd; }
            set { m_opusUzem.ErvKezd = value; }
        }

        public virtual string ErvVege
        {
            get { return m_opusUzem.ErvVege; }
            set { m_opusUzem.ErvVege = value; }
        }

        public virtual string Tipus
        {
            get { return m_opusUzem.Tipus; }
            set { m_opusUzem.Tipus = value; }
        }

        public VtpList<UserJogUzem> UzemJogList
        {
            get
            {
                // The list is built once. DAL children added to m_opusUzem.VtpJogUzemList directly
                // after this point do not show up in the cached list.
                if (m_uzemJogList == null)
                {
                    m_uzemJogList = new VtpList<UserJogUzem>(this);

                    var list = m_opusUzem.VtpJogUzemList;
                    // If the check fails, the empty list is still cached and returned, so later
                    // Adds go through the listener into the DAL collection.
                    if (Helper.CheckListExists(list))
                    {
                        // The DAL objects being wrapped already sit in VtpJogUzemList, so the
                        // initial fill is bracketed by Suspend and Resume rather than going out as
                        // ordinary adds.
                        m_uzemJogList.Suspend();
                        foreach (var dalObj in list)
                        {
                            m_uzemJogList.Add(new UserJogUzem(m_session, dalObj, m_culture));
                        }
                        m_uzemJogList.Resume();
                    }
                }
                return m_uzemJogList;
            }
        }

        #region IAddRemoveListener Members

        /// <summary>
        /// Mirrors a list add by appending the wrapped DAL object to this record's own collection.
        /// </summary>
        void IAddRemoveListener<UserJogUzem>.Add(UserJogUzem obj)
        {
            m_opusUzem.VtpJogUzemList.Add(obj.getDalJogUzem());
        }

        void IAddRemoveListener<UserJogUzem>.Remove(UserJogUzem obj)
        {
            //ok: belso adat kapcsolat!
            VtpJogUzem jogUzem = obj.getDalJogUzem();
            // The child's back-reference is cleared before it leaves the collection, so it no
            // longer points at this record.
            jogUzem.OpusUzem = null;
            m_opusUzem.VtpJogUzemList.Remove(jogUzem);
        }

        #endregion
    }
}
