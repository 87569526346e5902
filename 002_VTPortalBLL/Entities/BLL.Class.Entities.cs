/*
 * Wraps one VtpJogUtk data-layer record that links a VtpUser to an OpusUtk with JogKezd and
 * JogVege strings, and exposes the two linked ends as business wrappers. The three-argument
 * constructor builds a Utk and a User wrapper from the record's links and gives them the same
 * session and culture. The Utk and User setters write the matching data object back into the
 * record, so the wrapper fields and the record stay in step. The other properties read or write
 * the record directly, and getDalJogUtk hands back that same record instance.
 */
using System;
using NHibernate;
using VTPortal;
using VTPortal.BLL.Exceptions;
using VTPortal.Common.Extensions;
using VTPortal.DAL;
using VTPortal.DAL.Entities;
using VTPortal.Common;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class UserJogUtk
    {
        #region storage
        public const string PROP_NAME_USER_ID = "UserId";
        public const string PROP_NAME_USER_NAME = "UserName";
        public const string PROP_NAME_JOG_KEZD = "JogKezd";
        public const string PROP_NAME_JOG_VEGE = "JogVege";

        private VTPCultureInfo m_culture;
        private ISession m_session;
        private VtpJogUtk m_hasUtk;
        private Utk m_utk;
        private User m_user;
        #endregion

        #region constructors
        /// <summary>
        /// Leaves m_hasUtk null, so the properties that read the record, and the Utk and User
        /// setters, throw until the object is built with the three-argument constructor.
        /// </summary>
        public UserJogUtk()
        {
        }
        public UserJogUtk(ISession session, VtpJogUtk hasUtk, VTPCultureInfo culture)
        {
            if (session == null)
                throw new BLLException("ISession 'session' is null in CTOR parameter!");

            if (hasUtk == null)
                throw new BLLException("VtpJogUtk 'hasUtk' is null in CTOR parameter!");

            if (culture == null)
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");

            m_culture = culture;
            m_session = session;
            m_hasUtk = hasUtk;

            // A missing OpusUtk or VtpUser link is allowed; the matching wrapper field simply
            // stays null.
            OpusUtk item = hasUtk.OpusUtk;

            if (item != null)
                m_utk = new Utk(m_session, item, m_culture);

            VtpUser user = hasUtk.VtpUser;

            if (user != null)
                m_user = new User(user, m_session, m_culture);
        }
        #endregion

        #region public properties
        public Utk Utk
        {
            // Null clears the record's OpusUtk link; otherwise the wrapper's own DAL object is
            // stored, so the record and m_utk refer to the same data.
            set
            {
                if (value == null)
                    m_hasUtk.OpusUtk = null;
                else
                    m_hasUtk.OpusUtk = value.GetDalUtk();

                m_utk = value;
            }
            get { return m_utk; }
        }
        public User User
        {
            set
            {
                if (value == null)
                    m_hasUtk.VtpUser = null;
                else
                    m_hasUtk.VtpUser = value.GetDalUser();

                m_user = value;
            }
            get { return m_user; }
        }
        /// <summary>
        /// Reads through the record's VtpUser rather than m_user, so it needs a linked user and
        /// throws on a null link; UserName and UtkKod follow the same rule for their links.
        /// </summary>
        public string UserID
        {
            get { return m_hasUtk.VtpUser.UserId.ToString(); }
        }
        public string UserName
        {
            get { return m_hasUtk.VtpUser.Username; }
        }
        public string UtkKod
        {
            get { return m_hasUtk.OpusUtk.UtkKod; }
        }
        public string JogKezd
        {
            set { m_hasUtk.JogKezd = value; }
            get { return m_hasUtk.JogKezd; }
        }
        public string JogVege
        {
            set { m_hasUtk.JogVege = value; }
            get { return m_hasUtk.JogVege; }
        }

        public int ID { get { return m_hasUtk.JogUtkId; } }

        #endregion

        #region public methods
        public VtpJogUtk getDalJogUtk()
        {
            return m_hasUtk;
        }
        #endregion

        #region Display methods
        public string DisplayJogKezd
        {
            // JogKezd is stored as a string, converted to a date by Helper and then formatted for
            // display, so the stored text must be in a form Helper.StringToDate accepts.
            get { return Helper.DateToStringDisplay(Helper.StringToDate(m_hasUtk.JogKezd)); }
        }
        public string DisplayJogVege
        {
            get { return Helper.DateToStringDisplay(Helper.StringToDate(m_hasUtk.JogVege)); }
        }
        #endregion
    }
}
