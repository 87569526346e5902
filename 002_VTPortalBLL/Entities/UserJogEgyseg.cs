/*
 * Wraps a VtpJogEgyseg record that links a VtpUser to an OpusEgyseg with JogKezd, JogVege and
 * Readonly values. At construction it builds matching Egyseg and User business objects for
 * whichever ends the record has. The Egyseg and User setters keep the record and these objects in
 * step by writing the new value's DAL object, or null, into the record. The display properties
 * turn the stored date strings into screen text through Helper.
 */
using System;
using VTPortal.DAL.Entities;
using NHibernate;
using Resources;
using VTPortal.BLL.Exceptions;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class UserJogEgyseg
    {
        #region PROPERTIES

        public const string PROP_NAME_USER_ID = "UserId";
        public const string PROP_NAME_USER_NAME = "UserName";
        public const string PROP_NAME_JOG_KEZD = "JogKezd";
        public const string PROP_NAME_JOG_VEGE = "JogVege";

        private VTPCultureInfo m_culture;
        private ISession m_session;
        private VtpJogEgyseg m_hasEgyseg;
        private Egyseg m_egyseg;
        private User m_user;

        #endregion

        /// <summary>
        /// Leaves m_hasEgyseg null, so every record-backed member throws on this instance.
        /// </summary>
        public UserJogEgyseg()
        { }

        public UserJogEgyseg(ISession session, VtpJogEgyseg hasEgyseg, VTPCultureInfo culture)
        {
            // All three arguments are required; each null gets its own BLLException message.
            if (session == null)
            {
                throw new BLLException(
                    "ISession 'session' is null in CTOR parameter!");
            }
            if (hasEgyseg == null)
            {
                throw new BLLException(
                    "VtpJogEgyseg 'hasEgyseg' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException(
                    "VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            m_culture = culture;
            m_session = session;
            m_hasEgyseg = hasEgyseg;
            // Wrappers are built only for the ends the record already has. A missing end leaves
            // Egyseg or User null, and UserName then throws.
            OpusEgyseg opusEgyseg = m_hasEgyseg.OpusEgyseg;
            if (opusEgyseg != null)
            {
                m_egyseg = new Egyseg(m_session, opusEgyseg, m_culture);
            }
            VtpUser vtpUser = hasEgyseg.VtpUser;
            if (vtpUser != null)
            {
                // User takes the DAL object first, while Egyseg takes the session first.
                m_user = new User(vtpUser, m_session, m_culture);
            }
        }

        public Egyseg Egyseg
        {
            get { return m_egyseg; }
            set
            {
                if (value == null)
                {
                    m_hasEgyseg.OpusEgyseg = null;
                }
                else
                {
                    // Writes the new unit's DAL object into the record, so EgysegKod then reads
                    // the new unit.
                    m_hasEgyseg.OpusEgyseg = value.GetDalEgyseg();
                }

                m_egyseg = value;
            }
        }
        public User User
        {
            get { return m_user; }
            set
            {
                if (value == null)
                {
                    m_hasEgyseg.VtpUser = null;
                }
                else
                {
                    m_hasEgyseg.VtpUser = value.GetDalUser();
                }

                m_user = value;
            }
        }

        public string EgysegKod
        {
            // Reads the record directly rather than m_egyseg, and throws if the record has no
            // unit.
            get { return m_hasEgyseg.OpusEgyseg.EgysegKod.ToString(); }
        }

        public string UserID
        {
            get { return m_hasEgyseg.VtpUser.UserId.ToString(); }

        }

        public string UserName
        {
            // Comes from the User wrapper, unlike UserID, which reads the record.
            get { return m_user.DisplayNev; }
        }
        public string JogKezd
        {
            get { return m_hasEgyseg.JogKezd; }
            set { m_hasEgyseg.JogKezd = value; }
        }

        public string JogVege
        {
            get { return m_hasEgyseg.JogVege; }
            set { m_hasEgyseg.JogVege = value; }
        }

        public int ID
        {
            get { return m_hasEgyseg.JogEgysegId; }
        }

        /// <summary>
        /// "readonly" hozzaferes van?
        /// </summary>
        public int Readonly
        {
            get { return m_hasEgyseg.Readonly; }
            set { m_hasEgyseg.Readonly = value; }
        }

        /// <summary>
        /// DAL-es JogEgyseg-et visszaadja
        /// </summary>
        /// <returns></returns>
        public VtpJogEgyseg getDalJogEgyseg()
        {
            return m_hasEgyseg;
        }

        /// <summary>
        /// JogKezd - Kepernyore
        /// </summary>
        public string DisplayJogKezd
        {
            // JogKezd is parsed by Helper.StringToDate and reformatted by
            // Helper.DateToStringDisplay, so the stored text must be in a form StringToDate
            // accepts.
            get { return Helper.DateToStringDisplay(Helper.StringToDate(m_hasEgyseg.JogKezd)); }
        }

        /// <summary>
        /// JogVege - Kepernyore
        /// </summary>
        public string DisplayJogVege
        {
            get { return Helper.DateToStringDisplay(Helper.StringToDate(m_hasEgyseg.JogVege)); }
        }
    }
}
