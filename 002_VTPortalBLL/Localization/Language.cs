/*
 * Wraps a data-layer VtpLanguage entity as a serializable business-layer language, exposing its
 * id, name and culture name as read-only virtual properties, and returning the wrapped entity on
 * request.
 */
using System;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Localization
{
    [Serializable]
    public class Language
    {
        private VtpLanguage m_language;

        public Language()
        {
        }
        public Language(VtpLanguage language)
        {
            // A null entity is rejected with BLLException, so every getter on an instance built
            // here reads a set entity.
            if (language == null)
            {
                throw new BLLException("VtpLanguage 'language' is null in CTOR parameter!");
            }

            m_language = language;
        }

        public virtual int LanguageId
        {
            get { return m_language.LanguageId; }
        }

        public virtual string LanguageName
        {
            get { return m_language.LanguageName; }
        }

        public virtual string CultureName
        {
            get { return m_language.CultureName; }
        }

        public virtual VtpLanguage GetDalLanguage()
        {
            return m_language;
        }
    }
}
