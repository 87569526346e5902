/*
 * Wraps a WpRuleSettings record, either an existing one or a new one tied to a rule group, and
 * exposes its rule value as a RuleValue wrapper.
 */
using VTPortal.DAL.Entities;
using VTPortal.BLL.Entities.Zalrefen;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class RuleSettings
    {
        #region Members

        private WpRuleSettings m_ruleSettings;
        private VTPCultureInfo m_culture;

        #endregion

        #region Constructors

        public RuleSettings(VTPCultureInfo culture, WpRuleSettings ruleSettings)
        {
            m_ruleSettings = ruleSettings;
            m_culture = culture;
        }

        /// <summary>
        /// Creates a fresh record linked to the group's DAL object; the culture stays unset here.
        /// </summary>
        public RuleSettings(RuleGroup ruleGroup)
        {
            m_ruleSettings = new WpRuleSettings();
            m_ruleSettings.WpRuleGroup = ruleGroup.GetDalObject();
        }

        #endregion
        
         public RuleValue RuleValue
        {
            set
            {
                // Null is ignored, so the record's value link cannot be cleared through this
                // setter.
                if (value != null)
                {
                    m_ruleSettings.WpRuleValues = value.GetDalObject();
                }
            }
            // Builds a new RuleValue on each read, so two reads give different wrapper instances
            // over the same record.
            get { return new RuleValue(m_culture, m_ruleSettings.WpRuleValues); }
        }
         public WpRuleSettings GetDalObject()
         {
             return m_ruleSettings;
         }
    }
}
