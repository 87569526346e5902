/*
 * Wraps a data-layer module text record, passing its text through for reading and writing and
 * exposing its language's culture and display names as read-only values.
 */
using System;

namespace VTPortal.BLL.Entities
{
    [Serializable()]
    public class ModuleText
    {
        private DAL.Entities.VtpModuleText m_moduleText;

        /// <summary>
        /// Leaves the wrapped record null, so the properties below need a record before they are
        /// read.
        /// </summary>
        public ModuleText()
        {
        }

        public ModuleText(DAL.Entities.VtpModuleText moduleText)
        {
            m_moduleText = moduleText;
        }

        public string Text
        {
            get { return m_moduleText.Text; }
            // Writes into the wrapped record itself.
            set { m_moduleText.Text = value; }
        }

        public string CultureName
        {
            get { return m_moduleText.Language.CultureName; }
        }

        public string LanguageName
        {
            get { return m_moduleText.Language.LanguageName; }
        }
    }
}
