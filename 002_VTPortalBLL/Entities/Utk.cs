/*
 * Wraps an OpusUtk data object and exposes its fields as properties that read and write straight
 * through to it, so changes land on the same object GetDalUtk returns. It also presents the
 * wrapped object's VtpJogUtkList as a VtpList of UserJogUtk, built lazily and once, with this
 * class registered as the list's add/remove listener that writes changes back into the DAL list.
 * The session and culture are kept only to build the UserJogUtk wrappers.
 */
using System;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.Common.Extensions;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Munkahelyi kapcsolat adatokat (tárolja) kezelő osztály
    /// </summary>
    [Serializable]
    public class Utk : IAddRemoveListener<UserJogUtk>
    {
        /// <summary>
        /// Names of the UtkKod and Nev properties kept as strings.
        /// </summary>
        public const String PROP_NAME_UTK_KOD = "UtkKod";
        public const String PROP_NAME_UTK_NEV = "Nev";

        private VTPCultureInfo m_culture;

        private ISession m_session; 
        
        // Hibernate-hez szükséges összerendelt objektum
        private OpusUtk m_opusUtk;
        // Dolgozó munkahelyi kapcsolatainak listája
        private VtpList<UserJogUtk> m_utkJogList;

        /// <summary>
        /// Leaves every field null; the properties and UtkJogList dereference m_opusUtk, so they
        /// need an instance made with the three-argument constructor.
        /// </summary>
        public Utk()
        {
        }

        /// <summary>
        /// Rejects a null argument with a BLLException before storing anything, so an instance
        /// built here has a session, a data object and a culture.
        /// </summary>
        public Utk(ISession session, OpusUtk opusUtk, VTPCultureInfo culture)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }
            if (opusUtk == null)
            {
                throw new BLLException("VtpJogUtk 'opusUtk' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }
            m_culture = culture;
            m_session = session;
            m_opusUtk = opusUtk;
        }

        /// <summary>
        /// Returns the wrapped instance itself, not a copy, so it shares state with these
        /// properties.
        /// </summary>
        public OpusUtk GetDalUtk()
        {
            return m_opusUtk;
        }

        #region Properties

        public virtual String UtkKod 
        {
            get { return m_opusUtk.UtkKod; }
            set { m_opusUtk.UtkKod = value; }
        }

        public virtual String Nev
        {
            get { return m_opusUtk.Nev; }
            set { m_opusUtk.Nev = value; }
        }

        public virtual String Cim
        {
            get { return m_opusUtk.Cim; }
            set { m_opusUtk.Cim = value; }
        }

        public virtual String Szamla
        {
            get { return m_opusUtk.Szamla; }
            set { m_opusUtk.Szamla = value; }
        }

        public virtual String Megjegyzes
        {
            get { return m_opusUtk.Megjegyzes; }
            set { m_opusUtk.Megjegyzes = value; }
        }

        public virtual String ErvKezd
        {
            get { return m_opusUtk.ErvKezd; }
            set { m_opusUtk.ErvKezd = value; }
        }

        public virtual String ErvVege
        {
            get { return m_opusUtk.ErvVege; }
            set { m_opusUtk.ErvVege = value; }
        }

        /// <summary>
        /// Utk típusa
        /// </summary>
        public virtual String Tipus
        {
            get { return m_opusUtk.Tipus; }
            set { m_opusUtk.Tipus = value; }
        }

        /// <summary>
        /// Munkaszám
        /// </summary>
        public virtual String Munkaszam
        {
            get { return m_opusUtk.Munkaszam; }
            set { m_opusUtk.Munkaszam = value; }
        }

        /// <summary>
        /// Dolgozó munkahelyi kapcsolatainak listája
        /// </summary>
        public VtpList<UserJogUtk> UtkJogList
        {
            get
            {
                // Built on first access and cached; changes made to m_opusUtk.VtpJogUtkList
                // outside this list are not picked up later. If Helper.CheckListExists rejects the
                // DAL list, an empty list is cached.
                if (m_utkJogList == null)
                {
                    m_utkJogList = new VtpList<UserJogUtk>(this);
                    System.Collections.Generic.IList<VtpJogUtk> dalList = m_opusUtk.VtpJogUtkList;
                    if (Helper.CheckListExists((System.Collections.IList)dalList))
                    {
                        // Suspend and Resume bracket the fill with wrappers for entries already in
                        // the DAL list; those entries must not be appended to it again by the
                        // listener's Add.
                        m_utkJogList.Suspend();
                        foreach (VtpJogUtk dalJogUtk in dalList)
                        {
                            m_utkJogList.Add(new UserJogUtk(m_session, dalJogUtk, m_culture));
                        }
                        m_utkJogList.Resume();
                    }
                }
                return m_utkJogList; 
            }
        }
     
        #endregion

        #region VtpList render functions

        void IAddRemoveListener<UserJogUtk>.Add(UserJogUtk obj)
        {
            // Forwards an addition by appending the wrapped child's DAL object to the DAL list.
            m_opusUtk.VtpJogUtkList.Add(obj.getDalJogUtk());
        }

        void IAddRemoveListener<UserJogUtk>.Remove(UserJogUtk obj)
        {
            VtpJogUtk dalJogUtk = obj.getDalJogUtk();
            // The child's reference to its parent is cleared before removal, so the removed DAL
            // object no longer points at this OpusUtk.
            dalJogUtk.OpusUtk = null;
            m_opusUtk.VtpJogUtkList.Remove(dalJogUtk);
        }
        #endregion 
    }
}
