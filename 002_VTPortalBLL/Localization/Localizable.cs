/*
 * Abstract base that holds an NHibernate session and a culture for business-layer entities. The
 * constructor rejects a null for either one with a BLLException. Languages loads the language list
 * through the session on first use and caches it in a static field shared by every instance of
 * every derived type. Text always reads as empty and ignores writes, and SetText always returns
 * false.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Localization
{
    public abstract class Localizable
    {
        protected static List<Language> m_languages;
        protected IDictionary m_texts;
        protected VTPCultureInfo m_culture;
        protected ISession m_session;

        public Localizable(ISession session, VTPCultureInfo culture)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            m_session = session;
            m_culture = culture;
        }

        public List<Language> Languages
        {
            get
            {
                // The first access loads the list through this instance's session. Every later
                // access, even from other instances, returns the cached list, so changes to the
                // languages after that are not picked up here.
                if (m_languages == null)
                {
                    m_languages = new List<Language>();

                    IList daoLanguages = PortalDataManager.GetLanguages(m_session);

                    // Each item returned by GetLanguages is cast to VtpLanguage before it is
                    // wrapped in a Language.
                    foreach (VtpLanguage item in daoLanguages)
                    {
                        m_languages.Add(new Language(item));
                    }
                }
                return m_languages;
            }
        }

        public virtual VTPCultureInfo Culture
        {
            get
            {
                return m_culture;
            }
            set
            {
                // Assigning null is ignored silently, and the previous culture stays in place.
                if (value != null)
                {
                    m_culture = value;
                }
            }
        }

        public virtual string Text
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        protected bool SetText(string text, VTPCultureInfo culture)
        {
            return false;
        }
    }
}
