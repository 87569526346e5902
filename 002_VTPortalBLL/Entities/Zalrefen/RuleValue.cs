/*
 * Wraps a data-layer rule value, giving access to its number, its rule and the text that matches
 * the stored culture's two-letter language.
 */
using System;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class RuleValue
    {
        private WpRuleValues m_ruleValue;
        private VTPCultureInfo m_culture;

        public RuleValue(VTPCultureInfo culture, WpRuleValues ruleValue)
        {
            m_ruleValue = ruleValue;
            m_culture = culture;
        }

        public RuleValue(Rule rule)
        {
            m_ruleValue = new WpRuleValues();
            m_ruleValue.WpRule = rule.GetDalObject();
        }

        public string ValueNumber
        {
            get { return m_ruleValue.ValueNumber; }
            set { 
                // An empty string is stored as a single space, so reading it back gives " " rather
                // than "". Null and other strings pass through unchanged.
                if(value == "") { m_ruleValue.ValueNumber = " "; }
                else m_ruleValue.ValueNumber = value; 
            }
        }
        public WpRule WpRule { 
            get { return m_ruleValue.WpRule; }
            set { m_ruleValue.WpRule = value; }
        }
        public string Text { get {
            // Scans the texts in list order and returns the first one whose trimmed culture name
            // equals the culture's trimmed two-letter name, with case counted. If none matches, it
            // returns the empty string.
            foreach (WpRuleValuesText text in m_ruleValue.WpRuleValuesTextList)
            {
                if (text.VtpLanguage.CultureName.Trim().Equals(m_culture.TwoLetterISOLanguageName.Trim()))
                    return text.Text;
            }
            return ""; } }

        public WpRuleValues GetDalObject()
        {
            return m_ruleValue;
        }
    }
}
