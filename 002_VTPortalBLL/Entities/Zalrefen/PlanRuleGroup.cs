/*
 * Wraps a data-layer link between a plan and a rule group. It can be built from an existing record
 * or from a Plan and a RuleGroup, and it exposes each end as a new business object that carries
 * the stored culture.
 */
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class PlanRuleGroup
    {
        private WpPlanRuleGroup m_planRuleGroup;
        private VTPCultureInfo m_culture;

        public PlanRuleGroup(VTPCultureInfo culture, WpPlanRuleGroup planRuleGroup)
        {
            m_planRuleGroup = planRuleGroup;
            m_culture = culture;
        }

        public PlanRuleGroup(VTPCultureInfo culture, RuleGroup ruleGroup, Plan plan)
        {
            m_planRuleGroup = new WpPlanRuleGroup(plan.GetDalObject(), ruleGroup.GetDalObject(), 0);
            m_culture = culture;
        }

        /// <summary>
        /// Each read builds a new RuleGroup around the current data object, so two reads give
        /// separate wrappers. Assigning null is ignored and keeps the old link.
        /// </summary>
        public RuleGroup RuleGroup { get { return new RuleGroup(m_culture, m_planRuleGroup.WpRuleGroup); } 
            set { if (value != null) 
                m_planRuleGroup.WpRuleGroup = value.GetDalObject(); 
            } }
        public Plan Plan { 
          get { return new Plan(m_culture, m_planRuleGroup.WpPlan); }
            set { if(value != null)
                m_planRuleGroup.WpPlan = value.GetDalObject();
            }
        }

        public WpPlanRuleGroup GetDalObject()
        {
            return m_planRuleGroup;
        }
    }
}
