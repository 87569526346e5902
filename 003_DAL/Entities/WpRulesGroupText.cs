using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of WP_RULES_GROUP_TEXT table
    /// </summary>
    [Serializable]
    public class WpRulesGroupText : EntityBase
    {
        /// <summary>
        /// WpRulesGroupText constructor
        /// </summary>
        public WpRulesGroupText()
        {
            Id = 0;
            WpRuleGroup = null;
            // LanguageId is a plain number, not a reference to a language entity.
            LanguageId = 0;
            // Text starts as a single space rather than null; these auto-properties have no null
            // checks, so any value, null included, can be set later.
            Text = " ";
            ModUserId = 0;
            Version = null;
        }

        /// <summary>
        /// WpRulesGroupText constructor
        /// </summary>
        /// <param name="rule_group">Szabálycsoport.</param>
        /// <param name="language_id">Nyelv.</param>
        /// <param name="text">Szöveg.</param>
        /// <param name="mod_user_id">Utolsó módosító.</param>
        public WpRulesGroupText(WpRuleGroup rule_group, int language_id, string text, int mod_user_id)
            : this()
        {
            // Assigns through the properties after this() has run, so Id stays 0 and Version stays
            // null.
            WpRuleGroup = rule_group;
            LanguageId = language_id;
            Text = text;
            ModUserId = mod_user_id;
        }

        /// <summary>RULES_GROUP_TEXT_ID (key)</summary>
        public virtual int Id { get; set; }

        /// <summary>RULE_GROUP_ID (WP_RULE_GROUP)</summary>
        public virtual WpRuleGroup WpRuleGroup { get; set; }

        /// <summary>LANGUAGE_ID</summary>
        public virtual int LanguageId { get; set; }

        /// <summary>TEXT</summary>
        public virtual string Text { get; set; }

        /// <summary>MOD_USER_ID</summary>
        public virtual int ModUserId { get; set; }

        /// <summary>VERSION</summary>
        public virtual int? Version { get; set; }
    }
}
