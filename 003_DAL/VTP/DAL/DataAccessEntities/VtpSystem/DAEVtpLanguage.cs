/*
 * Serializable data holder for a language row: a LanguageId, a LanguageName and a Culture string,
 * all virtual auto-properties set after the empty constructor.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpSystem
{
    [Serializable]
    public class DAEVtpLanguage
    {
        /// <summary>
        /// LanguageId is a double rather than an int, so integer ids are converted when compared or
        /// assigned.
        /// </summary>
        virtual public double LanguageId
        {
            get;
            set;
        }

        virtual public string LanguageName
        {
            get;
            set;
        }


        virtual public string Culture
        {
            get;
            set;
        }

        public DAEVtpLanguage()
        { }
    }
}
