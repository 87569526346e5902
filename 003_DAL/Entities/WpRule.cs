/*
 * Holds one rule: a rule type, the form and control it applies to, the id of the user who last
 * modified it, a default value, and a list of WpRuleValues.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Előírások tábla
    /// </summary>
    [Serializable]
    public class WpRule : EntityBase
    {
        private int m_id;
        /// <summary>
        /// Neither constructor sets this list or m_defaultValue, so both stay null until they are
        /// assigned or loaded.
        /// </summary>
        private IList<WpRuleValues> m_WpRuleValuesList;
        private int m_rule_type;
        private string m_form_name;
        private string m_control_name;
        private int m_mod_user_id;
        private string m_defaultValue;

        /// <summary>
        /// Kontruktor default ertekekkel
        /// </summary>
        public WpRule()
        {
            // A new rule starts as type 1, with a single space as its form and control names, so
            // those names are never null after construction.
            m_rule_type = 1;
            m_form_name = " ";
            m_control_name = " ";
            m_mod_user_id = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor and then writes the fields directly rather than
        /// through the FormName and ControlName setters, so the setters' null check does not run
        /// for these arguments.
        /// </summary>
        public WpRule(int rule_type, string form_name, string control_name, int mod_user_id)
            : this()
        {
            m_rule_type = rule_type;
            m_form_name = form_name;
            m_control_name = control_name;
            m_mod_user_id = mod_user_id;
        }
        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public virtual IList<WpRuleValues> WpRuleValuesList
        {
            get { return m_WpRuleValuesList; }
            set { m_WpRuleValuesList = value; }
        }

        public virtual int RuleType
        {
            get { return m_rule_type; }
            set { m_rule_type = value; }
        }

        public virtual string FormName
        {
            get { return m_form_name; }
            set
            {
                if (value == null)
                {
                    // A null name raises ArgumentOutOfRangeException and the stored value stays
                    // unchanged; an empty string is accepted.
                    throw new ArgumentOutOfRangeException("Null value not allowed for FormName", (object)value, "null");
                }
                this.m_form_name = value;
            }
        }

        public virtual string ControlName
        {
            get { return m_control_name; }
            set
            {
                if (value == null)
                {
                    // Same null rule as FormName.
                    throw new ArgumentOutOfRangeException("Null value not allowed for ControlName", (object)value, "null");
                }
                this.m_control_name = value;
            }
        }

        public virtual int ModUserId
        {
            get { return m_mod_user_id; }
            set { m_mod_user_id = value; }
        }

        public virtual string DefaultValue
        {
            get { return m_defaultValue; }
            set { m_defaultValue = value; }
        }
    }
}
