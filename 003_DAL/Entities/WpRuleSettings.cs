/*
 * Serializable entity linking a WpRuleGroup to a WpRuleValues together with the id of the
 * modifying user. All members are virtual so a proxy can override them. The property setters
 * reject null references, while the two-argument constructor stores its arguments as given.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class WpRuleSettings : EntityBase
    {
        #region Members

        /// <summary>
        /// Key; stays 0 until assigned, since neither constructor sets it.
        /// </summary>
        private int m_id;
        private WpRuleGroup m_rule_group;
        private WpRuleValues m_rule_values;
        private int m_mod_user_id;

        #endregion

        #region Constructors

        public WpRuleSettings()
        {
            m_rule_group = null;
            m_rule_values = null;
            m_mod_user_id = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor, then assigns the fields directly, so the null
        /// checks in the WpRuleGroup and WpRuleValues setters do not run here.
        /// </summary>
        public WpRuleSettings(WpRuleGroup rule_group_id, WpRuleValues rule_values_id, int mod_user_id)
            : this()
        {
            m_rule_group = rule_group_id;
            m_rule_values = rule_values_id;
            m_mod_user_id = mod_user_id;
        }

        #endregion

        #region Properties

        #region MAIN_DATA

        #region Id

        /// <summary>
        /// Key.
        /// </summary>
        public virtual int Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        #endregion

        #region WpRuleGroup

        /// <summary>
        /// Group kulcs.
        /// </summary>
        public virtual WpRuleGroup WpRuleGroup
        {
            get
            {
                return m_rule_group;
            }
            set
            {
                // Null is refused with ArgumentOutOfRangeException instead of being stored, so
                // once set through this property the group can't be cleared.
                if (value == null) throw new ArgumentOutOfRangeException("Null value not allowed for WpRuleGroup", value, "null");
                m_rule_group = value;
            }
        }

        #endregion

        #region WpRuleValues

        /// <summary>
        /// Rule-hoz kötött érték kulcs.
        /// </summary>
        public virtual WpRuleValues WpRuleValues
        {
            get
            {
                return m_rule_values;
            }
            set
            {
                // Same rule as WpRuleGroup: a null assignment throws and leaves the previous value
                // in place.
                if (value == null) throw new ArgumentOutOfRangeException("Null value not allowed for WpRuleValues", value, "null");
                m_rule_values = value;
            }
        }

        #endregion

        #region ModUserId

        public virtual int ModUserId
        {
            get
            {
                return m_mod_user_id;
            }
            set
            {
                m_mod_user_id = value;
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
