/*
 * Holds one language record: its LanguageId key, name, culture name and two lists of related text
 * records. Equality and hashing use LanguageId alone, and ToInfoString gives a one-line text form
 * for reports.
 */
using System;
namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpLanguage : EntityBase
    {
        /// <summary>
        /// ToInfoString fills {0} with the id and {1} with the name, so id 3 and name Abc give
        /// VTP_LANGUAGE - Id: 3; Name: Abc.
        /// </summary>
        private static readonly string formatString = "VTP_LANGUAGE - Id: {0}; Name: {1}";
        private int m_language_id;
        private System.Collections.Generic.IList<VtpModuleText> m_VTP_MODULE_TEXT;
        private System.Collections.Generic.IList<VtpUserGroupText> m_VTP_USER_GROUP_TEXT;
        private string m_language_name;
        private string m_culture;

        /// <summary>
        /// Lists and strings both start empty, so a fresh object has no null members.
        /// </summary>
        public VtpLanguage()
        {
            m_language_id = 0;
            m_VTP_MODULE_TEXT = new System.Collections.Generic.List<VtpModuleText>();
            m_VTP_USER_GROUP_TEXT = new System.Collections.Generic.List<VtpUserGroupText>();
            m_language_name = string.Empty;
            m_culture = string.Empty;
        }

        /// <summary>
        /// Runs the parameterless constructor first for the lists, then stores language_id; the
        /// string assignments repeat the same empty defaults.
        /// </summary>
        public VtpLanguage(int language_id)
            : this()
        {
            m_language_id = language_id;
            m_language_name = string.Empty;
            m_culture = string.Empty;
        }
        
        public virtual int LanguageId
        {
            get { return m_language_id; }
            set { m_language_id = value; }
        }

        /// <summary>
        /// The getter returns the live list, so adding through it changes this object; the setter
        /// swaps the whole reference.
        /// </summary>
        public virtual System.Collections.Generic.IList<VtpModuleText> VtpModuleTexts
        {
            get { return m_VTP_MODULE_TEXT; }
            set { m_VTP_MODULE_TEXT = value; }
        }

        public virtual System.Collections.Generic.IList<VtpUserGroupText> VtpUserGroupTexts
        {
            get { return m_VTP_USER_GROUP_TEXT; }
            set { m_VTP_USER_GROUP_TEXT = value; }
        }

        public virtual string LanguageName
        {
            get { return m_language_name; }
            set { m_language_name = value; }
        }

        public virtual string CultureName
        {
            get { return m_culture; }
            set { m_culture = value; }
        }

        /// <summary>
        /// Metódus felülírása ahhoz, hogy helyesen működjön a HashTable
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            if ((obj == null) || (obj.GetType() != GetType()))
            {
                return false;
            }

            VtpLanguage castObj = (VtpLanguage)obj;
            // Only LanguageId is compared, after an exact GetType match, so two new objects that
            // both have id 0 are equal.
            return (castObj != null) && castObj.LanguageId == m_language_id;
        }

        /// <summary>
        /// Metódus felülírása ahhoz, hogy helyesen működjön a HashTable
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            // 57 times 27 is 1539, so the hash is 1539 times the id: id 2 gives 3078 and id 0
            // gives 0. Equal ids always give equal hashes.
            hash = 27 * hash * m_language_id.GetHashCode();
            return hash;
        }

        /// <summary>
        /// For bug report
        /// </summary>
        public virtual string ToInfoString()
        {
            return string.Format(formatString, m_language_id, m_language_name);
        }
    }
}
