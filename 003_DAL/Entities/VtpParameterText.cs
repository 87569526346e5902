/*
 * Holds one text for a parameter value in one language: an integer id, references to a
 * VtpParameterValues and a VtpLanguage object, and the text itself. Both references start as null
 * and the text as empty. The full constructor takes the two objects directly rather than their
 * ids.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpParameterText : EntityBase
    {
        private int m_parameter_text_id;
        private VtpParameterValues m_parameter_value;
        private VtpLanguage m_language;
        private string m_text;

        public VtpParameterText()
        {
            m_parameter_text_id = 0;
            m_language = null;
            m_text = String.Empty;
            m_parameter_value = null;
        }

        /// <summary>
        /// Runs this() first and then sets all four fields, so a null object passed in stays null.
        /// </summary>
        public VtpParameterText(int parameter_text_id, VtpParameterValues value_id, VtpLanguage language_id, string text)
            : this()
        {
            m_parameter_text_id = parameter_text_id;
            m_language = language_id;
            m_text = text;
            m_parameter_value = value_id;
        }

        public virtual int ParameterTextId
        {
            get { return m_parameter_text_id; }
            set { m_parameter_text_id = value; }
        }

        public virtual VtpParameterValues VtpParameterValues
        {
            get { return m_parameter_value; }
            set { m_parameter_value = value; }
        }

        public virtual VtpLanguage Language
        {
            get { return m_language; }
            set { m_language = value; }
        }

        public virtual string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Identity is ParameterTextId alone, so the value, language and text do not affect
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            var castObj = (VtpParameterText)obj;
            return (castObj != null) && (m_parameter_text_id == castObj.ParameterTextId);
        }

        /// <summary>
        /// Returns 1539 times the id; for example, id 3 gives 4617 and id 0 gives 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = (27 * hash) * m_parameter_text_id.GetHashCode();
            return hash;
        }
    }
}
