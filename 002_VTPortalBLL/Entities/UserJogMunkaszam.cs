/*
 * Wraps a DAL VtpJogMunkaszam record that ties a VtpUser to an OpusMunkaszam and carries the
 * JogKezd and JogVege date strings. The constructor rejects null inputs and builds Munkaszam and
 * User wrappers for whichever references are present. The setters keep each DAL reference and its
 * wrapper aligned. The read-only properties MunkaszamKod, UserID and UserName go through the DAL
 * references rather than the wrappers. The Display properties convert the stored date strings into
 * their display form.
 */
using System;
using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.Enums;
using VTPortal.DAL;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class UserJogMunkaszam
    {
        #region Consts
        public const string PROP_NAME_USER_ID = "UserId";
        public const string PROP_NAME_USER_NAME = "UserName";
        public const string PROP_NAME_JOG_KEZD = "JogKezd";
        public const string PROP_NAME_JOG_VEGE = "JogVege";
        #endregion Consts

        #region Member  
        private VTPCultureInfo m_culture;
        private ISession m_session;
        private VtpJogMunkaszam m_hasMunkaszam;
        private Munkaszam m_munkaszam;
        private User m_user;
        #endregion Member

        #region CTOR
        public UserJogMunkaszam()
        {}

        public UserJogMunkaszam(ISession session, VtpJogMunkaszam hasMunkaszam, VTPCultureInfo culture)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }

            if (hasMunkaszam == null)
            {
                throw new BLLException("VtpJogUtk 'hasMunkaszam' is null in CTOR parameter!");
            }

            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }
            
            m_culture = culture;
            m_session = session;
            m_hasMunkaszam = hasMunkaszam;

            //Munkaszám
            OpusMunkaszam dalMunkaszam = hasMunkaszam.OpusMunkaszam;
            // Either reference may be absent; the matching wrapper then stays null while the
            // record is still accepted.
            if (dalMunkaszam != null)
            {
                m_munkaszam = new Munkaszam(m_session, dalMunkaszam, m_culture);
            }

            //Felhasználó
            VtpUser user = hasMunkaszam.VtpUser;
            if (user != null)
            {
                m_user = new User(user, m_session, culture);
            }
        }
        #endregion CTOR


        #region Properties
        public Munkaszam Munkaszam
        {
            get { return m_munkaszam; }
            set
            {
                // Null also clears the DAL reference, so the record and the wrapper field never
                // disagree.
                if (value == null)
                {
                    m_hasMunkaszam.OpusMunkaszam = null;
                }
                else
                    m_hasMunkaszam.OpusMunkaszam = value.GetDalMunkaszam();

                m_munkaszam = value;
            }
        }

        public User User
        {
            get { return m_user; }
            set
            {
                // Same pattern as Munkaszam: the DAL reference is written first, then the wrapper,
                // with null clearing both.
                if (value == null)
                {
                    m_hasMunkaszam.VtpUser = null;
                }
                else
                    m_hasMunkaszam.VtpUser = value.GetDalUser();                   

                m_user = value;
            }
        }

        /// <summary>
        /// Munkaszám kod
        /// </summary>
        public string MunkaszamKod
        {
            get
            {
                // Reads the DAL reference, not m_munkaszam, and turns the number into text, so a
                // Sorszam of 42 reads as "42". A null OpusMunkaszam makes this throw.
                return m_hasMunkaszam.OpusMunkaszam.Sorszam.ToString();
            }
        }
        /// <summary>
        /// Felhasználó ID
        /// </summary>
        public string UserID
        {
            get
            {
                // The numeric UserId is returned as text, read from the DAL user; a null VtpUser
                // makes this throw.
                return m_hasMunkaszam.VtpUser.UserId.ToString();
            }
        }

        public string UserName
        {
            get
            {
                return m_hasMunkaszam.VtpUser.Username;
            }
        }

        public string JogKezd
        {
            get { return m_hasMunkaszam.JogKezd; }
            set { m_hasMunkaszam.JogKezd = value; }
        }

        public string JogVege
        {
            get { return m_hasMunkaszam.JogVege; }
            set { m_hasMunkaszam.JogVege = value; }
        }

        public int ID
        {
            get
            {
                // The DAL record's own id, read-only here.
                return m_hasMunkaszam.JogMunkaszamId;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns the wrapped record, which already reflects every setter change.
        /// </summary>
        public VtpJogMunkaszam getDalJogMunkaszam()
        {
            return m_hasMunkaszam;
        }
        #endregion Methods

        #region Display
        /// <summary>
        /// Jog kezdő dátuma Megjelenítéshez
        /// </summary>
        public string DisplayJogKezd
        {
            // Parses the stored string with Helper.StringToDate and formats the result with
            // Helper.DateToStringDisplay, turning the storage form into the display form.
            get { return Helper.DateToStringDisplay(Helper.StringToDate(m_hasMunkaszam.JogKezd)); }
        }

        /// <summary>
        /// Jog záró dátuma Megjelenítéshez
        /// </summary>
        public string DisplayJogVege
        {
            // Same conversion as DisplayJogKezd, applied to JogVege.
            get { return Helper.DateToStringDisplay(Helper.StringToDate(m_hasMunkaszam.JogVege)); }
        }
        #endregion Display
    }
}
