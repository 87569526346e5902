/*
 * Wraps a data-layer VtpJogUzem record, which links a user to an Uzem with start and end values,
 * in a business object. The constructor checks its three arguments and builds Uzem and User
 * wrappers from the record's linked data objects. The Uzem and User setters write through to the
 * record and replace the cached wrapper together. The ID, name, code and date properties read the
 * record directly.
 */
using System;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.BLL.Exceptions;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class UserJogUzem
    {
        public const string PROP_NAME_USER_ID = "UserId";
        public const string PROP_NAME_USER_NAME = "UserName";
        public const string PROP_NAME_JOG_KEZD = "JogKezd";
        public const string PROP_NAME_JOG_VEGE = "JogVege";

        private VTPCultureInfo m_culture;
        private ISession m_session;
        private VtpJogUzem m_hasUzem;
        private Uzem m_uzem;
        private User m_user;

        /// <summary>
        /// Sets no fields, so m_hasUzem stays null and every member except the Uzem and User
        /// getters and getDalJogUzem dereferences it.
        /// </summary>
        public UserJogUzem()
        {
        }

		public UserJogUzem(ISession session, VtpJogUzem hasUzem, VTPCultureInfo culture)
		{
            // All three arguments are checked before any field is assigned, so a failed check
            // leaves nothing half set.
            if ( session == null )
            {
                throw new BLLException( "ISession 'session' is null in CTOR parameter!" );
            }
            if ( hasUzem == null )
			{
				throw new BLLException( "VtpJogUzem 'hasUzem' is null in CTOR parameter!" );
			}
			if ( culture == null )
			{
				throw new BLLException( "VTPCultureInfo 'culture' is null in CTOR parameter!" );
			}

			m_culture = culture;
			m_session = session;
			m_hasUzem = hasUzem;

			// A wrapper is built only when the record has that link; with no OpusUzem or VtpUser
			// the matching field stays null.
			OpusUzem dalUzem = hasUzem.OpusUzem;
			if ( dalUzem != null )
			{
                m_uzem = new Uzem( m_session, dalUzem, m_culture );
			}
			VtpUser dalUser = hasUzem.VtpUser;
			if ( dalUser != null )
			{
				m_user = new User( dalUser, m_session, m_culture );
			}
		}

        public Uzem Uzem
        {
            get
            {
                return m_uzem;
            }
			// Keeps the record's OpusUzem link and the cached wrapper in step: null clears both,
			// otherwise the link takes the wrapper's data object.
			set
			{
				if ( value == null )
				{
					m_hasUzem.OpusUzem = null;
				}
				else
				{
                    m_hasUzem.OpusUzem = value.GetDalUzem();
				}
				m_uzem = value;
			}
        }

        public User User
        {
			get
			{
				return m_user;
			}
			set
			{
				if ( value == null )
				{
					m_hasUzem.VtpUser = null;
				}
				else
				{
					m_hasUzem.VtpUser = value.GetDalUser();
				}
				m_user = value;
			}
        }

        /// <summary>
        /// Reads through the record's VtpUser rather than m_user, so it needs a linked user and
        /// reflects the latest User assignment.
        /// </summary>
        public string UserID
        {
            get
            {
                return this.m_hasUzem.VtpUser.UserId.ToString();
            }
        }

        public string UserName
        {
            get
            {
                return this.m_hasUzem.VtpUser.Username;
            }
        }

        public string UzemKod
        {
            get
            {
                return this.m_hasUzem.OpusUzem.UzemKod;
            }
        }

        public string JogKezd
        {
            get
            {
                return this.m_hasUzem.JogKezd;
            }
            set
            {
                this.m_hasUzem.JogKezd = value;
            }
        }

        public string JogVege
        {
            get
            {
                return this.m_hasUzem.JogVege;
            }
            set
            {
                this.m_hasUzem.JogVege = value;
            }
        }

        public VtpJogUzem getDalJogUzem()
        {
            return this.m_hasUzem;
        }

        /// <summary>
        /// Parses the stored start string into a nullable date with Helper.StringToDate, then
        /// formats it for display; JogKezd still returns the raw string.
        /// </summary>
        public string DisplayJogKezd
        {
            get
            {
                string jogosultsagKezd = this.m_hasUzem.JogKezd;
                DateTime? kezdoErtek = Helper.StringToDate(jogosultsagKezd);
                return Helper.DateToStringDisplay(kezdoErtek);
            }
        }

        public string DisplayJogVege
        {
            get
            {
                string jogosultsagVeg = this.m_hasUzem.JogVege;
                DateTime? vegeErtek = Helper.StringToDate(jogosultsagVeg);
                return Helper.DateToStringDisplay(vegeErtek);
            }
        }
    }
}
