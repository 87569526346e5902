/*
 * Wraps a WpRule data object together with a culture, exposing its control name, default value and
 * id and saving it through WpRuleManager. RuleValueList is built on first read from
 * m_rule.WpRuleValuesList, with this Rule given to the VtpList as its listener. The explicit Add
 * and Remove members push each RuleValue's DAL object into or out of m_rule.WpRuleValuesList.
 */
using System.Security.Permissions;
using System.Security.Principal;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Management;
using VTPortal.Common.Extensions;

namespace VTPortal.BLL.Entities.Zalrefen
{
    /// <summary>
    /// Szabály leíró
    /// </summary>
    public class Rule : IAddRemoveListener<RuleValue>
    {
        private WpRule m_rule;
        private VTPCultureInfo m_culture;
        private VtpList<RuleValue> m_RuleValueList;
        
        /// <summary>
        /// Keeps only references; value wrappers are not built until RuleValueList is read.
        /// </summary>
        public Rule(VTPCultureInfo culture, WpRule rule)
        {
            m_rule = rule;
            m_culture = culture;
        }

        /// <summary>
        /// Visszatreszi a DAL objektumot
        /// </summary>
        public WpRule GetDalObject()
        {
            return this.m_rule;
        }

        /// <summary>
        /// Bevitel/Módosítás
        /// </summary>
        public void Save(NHibernate.ISession session)
        {
            WpRuleManager.SaveRule(session, m_rule);
        }

        #region Public Properties

        public string ControlName
        {
            get { return m_rule.ControlName; }
        }

        public string DefaultValue
        {
            get { return m_rule.DefaultValue; }
        }

        public int Id
        {
            get { return m_rule.Id; }
        }


        public VtpList<RuleValue> RuleValueList
        {
            get {
                // The list is created once and cached, so later reads return the same instance;
                // with a null m_rule or WpRuleValuesList it starts empty.
                if (m_RuleValueList == null)
                {
                    m_RuleValueList = new VtpList<RuleValue>(this);
                    if (m_rule != null)
                    {
                        System.Collections.Generic.IList<WpRuleValues> collection = m_rule.WpRuleValuesList;
                        if (collection != null)
                        {
                            // The existing DAL values are wrapped between Suspend and Resume, each
                            // RuleValue receiving this Rule's culture.
                            m_RuleValueList.Suspend();
                            foreach (WpRuleValues ruleValue in collection)
                            {
                                m_RuleValueList.Add(new RuleValue(m_culture, ruleValue));
                            }
                            m_RuleValueList.Resume();
                        }
                    }
                }
                return m_RuleValueList;
            } 
        }

        #endregion 
        #region IAddRemoveListener<RuleValue> Members

        /// <summary>
        /// Adds the value's DAL object to m_rule.WpRuleValuesList, so m_rule must not be null here.
        /// </summary>
        void IAddRemoveListener<RuleValue>.Add(RuleValue obj)
        {
            m_rule.WpRuleValuesList.Add(obj.GetDalObject());
        }

        void IAddRemoveListener<RuleValue>.Remove(RuleValue obj)
        {
            WpRuleValues ruleValues = obj.GetDalObject();
            m_rule.WpRuleValuesList.Remove(ruleValues); 
        }
        #endregion
    }
}
