/*
 * Persistent entity holding one text for a VtpModule in a VtpLanguage, identified by ModuleTextId.
 * ToInfoString gives a one-line summary of the id and text.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpModuleText : EntityBase
    {
        private int m_module_text_id;
        private VtpLanguage m_language;
        private VtpModule m_module;
        private string m_text;

        #region Constructors

        /// <summary>
        /// Language and Module start as new empty objects rather than null, so reading them on a
        /// new instance does not return null.
        /// </summary>
        public VtpModuleText()
        {
            this.m_module_text_id = 0;
            this.m_language = new VtpLanguage();
            this.m_module = new VtpModule();
            this.m_text = string.Empty;
        }

        /// <summary>
        /// The arguments replace the placeholder objects from the default constructor and may be
        /// null. Text stays empty and is filled only through its property.
        /// </summary>
        public VtpModuleText(int module_text_id, VtpLanguage language, VtpModule module)
            : this()
        {
            this.m_module_text_id = module_text_id;
            this.m_language = language;
            this.m_module = module;
            this.m_text = string.Empty;
        }

        #endregion

        #region Properties

        public virtual int ModuleTextId
        {
            get { return m_module_text_id; }
            set { this.m_module_text_id = value; }
        }

        public virtual VtpLanguage Language
        {
            get { return m_language; }
            set { this.m_language = value; }
        }

        public virtual VtpModule Module
        {
            get { return m_module; }
            set { this.m_module = value; }
        }

        public virtual string Text
        {
            get { return m_text; }
            set { this.m_text = value; }
        }

        #endregion

        #region Overrided Equals and GetHashCode methods

        /// <summary>
        /// Same runtime type and same ModuleTextId means equal, regardless of language, module or
        /// text.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if ((obj == null) || (obj.GetType() != this.GetType()))
            {
                return false;
            }

            VtpModuleText o = (VtpModuleText)obj;
            return (o != null) && (this.m_module_text_id == o.ModuleTextId);
        }

        /// <summary>
        /// The hash is 1539 * ModuleTextId.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 * hash * m_module_text_id.GetHashCode();
            return hash;
        }

        #endregion

        #region ToInfoString

        static readonly string formatString = "VTP_MODULE_TEXT - Id: {0}; Name: {1}";

        /// <summary>
        /// For id 5 and text "Home" this returns "VTP_MODULE_TEXT - Id: 5; Name: Home".
        /// </summary>
        public virtual string ToInfoString()
        {
            return string.Format(formatString, this.m_module_text_id, this.m_text);
        }

        #endregion


    }
}
