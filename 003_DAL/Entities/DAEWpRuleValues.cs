/*
 * Holds one value of a WpRule, stored as the string ValueNumber, with lists of WpRuleSettings and
 * WpRuleValuesText and the modifying user id. It overrides neither Equals nor GetHashCode, so
 * equality comes from the base type.
 */
using System;
using System.Security;
using System.Collections;
using System.Collections.Generic;


namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Rule Value Conditions
    /// </summary>
    [Serializable()]
    public class WpRuleValues : EntityBase
    {
        #region Public Properties
        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Neither constructor creates this list or WpRuleValuesTextList, so both stay null until
        /// assigned.
        /// </summary>
        public virtual IList<WpRuleSettings> WpRuleSettingsList
        {
            get { return m_WpRuleSettingsList; }
            set { m_WpRuleSettingsList = value; }
        }

        public virtual IList<WpRuleValuesText> WpRuleValuesTextList
        {
            get { return m_WpRuleValuesTextList; }
            set { m_WpRuleValuesTextList = value; }
        }

        public virtual WpRule WpRule
        {
            get { return m_rule; }
            set { m_rule = value; }
        }

        public virtual string ValueNumber
        {
            get { return m_value_number; }
            set
            {
                // Rejects null with ArgumentOutOfRangeException; any other string, empty included,
                // is accepted.
                if (value == null)
                {
                    throw new ArgumentOutOfRangeException("Null value not allowed for ValueNumber", (object)value, "null");
                }

                m_value_number = value;
            }
        }

        public virtual int ModUserId
        {
            get { return m_mod_user_id; }
            set { m_mod_user_id = value; }
        }


        #endregion

        #region Private Fields

        private int m_id;
        private IList<WpRuleSettings> m_WpRuleSettingsList;
        private IList<WpRuleValuesText> m_WpRuleValuesTextList;

        private WpRule m_rule;
        private string m_value_number;
        private int m_mod_user_id;
        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public WpRuleValues()
        {
            m_rule = null;
            // A single space, not an empty string, is the starting ValueNumber.
            m_value_number = " ";
            m_mod_user_id = 0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public WpRuleValues(string value_number,
            int mod_user_id) : this()
        {
            m_rule = null;
            // Writes the field directly, so the null check in the ValueNumber setter does not run
            // and a null value_number is stored as given.
            m_value_number = value_number;
            m_mod_user_id = mod_user_id;
        }

        #endregion
    }
}
