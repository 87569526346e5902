using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Text of a rule value in one language. WpRuleValues and Text refuse null through their
    /// setters; VtpLanguage accepts null.
    /// </summary>
    [Serializable]
    public class WpRuleValuesText : EntityBase
    {
        private int m_id;
        private WpRuleValues m_rule_values;
        private VtpLanguage m_language;
        private string m_text;
        private int m_mod_user_id;

        public WpRuleValuesText()
        {
            // WpRuleValues starts null even though its setter refuses null, so a default-built
            // instance must be given one explicitly.
            m_rule_values = null;
            m_language = null;
            // Text starts as a single space so the getter returns a non-null string before any
            // assignment.
            m_text = " ";
            m_mod_user_id = 0;
        }

        /// <summary>
        /// Fields are set directly, so null rule values or null text passed here are stored without
        /// the setter checks.
        /// </summary>
        public WpRuleValuesText(WpRuleValues rule_values, VtpLanguage language, string text, int mod_user_id)
            : this()
        {
            m_rule_values = rule_values;
            m_language = language;
            m_text = text;
            m_mod_user_id = mod_user_id;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the table primary key 
        /// </summary>
        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Gets or sets the Wp rule that the rule values text belongs to.
        /// </summary>
        public virtual WpRuleValues WpRuleValues
        {
            get { return m_rule_values; }
            set
            {
                if (value == null)
                    throw new ArgumentOutOfRangeException("Null value not allowed for WpRuleValues", value, "null");
                m_rule_values = value;
            }
        }

        /// <summary>
        /// Gets or sets the value that VtpLanguage belongs to.
        /// </summary>
        public virtual VtpLanguage VtpLanguage
        {
            get { return m_language; }
            set { m_language = value; }
        }

        /// <summary>
        /// Gets or sets the value that Wp rule values text belongs to.
        /// </summary>
        public virtual string Text
        {
            get { return m_text; }
            set
            {
                if (value == null)
                    throw new ArgumentOutOfRangeException("Null value not allowed for Text", value, "null");
                m_text = value;
            }
        }

        /// <summary>
        /// Gets or sets the value that contains the employee id of the actual
        /// person making data insert or update.
        /// </summary>
        public virtual int ModUserId
        {
            get { return m_mod_user_id; }
            set { m_mod_user_id = value; }
        }
        #endregion
    }
}
