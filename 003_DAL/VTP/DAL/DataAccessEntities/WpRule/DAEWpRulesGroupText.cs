/*
 * Holds the text of a rule group, RuleGroupId, in one language, LanguageId, with a modifying user
 * and an optional Version.
 */
using System;

namespace VTP.DAL.DataAccessEntities.WpRule
{
    public class DAEWpRulesGroupText
    {
        public virtual Int32 RulesGroupTextId { get; set; }
        public virtual Int32 RuleGroupId { get; set; }
        public virtual Int32 LanguageId { get; set; }
        public virtual String Text { get; set; }
        public virtual Double ModUserId { get; set; }
        public virtual Nullable<Int32> Version { get; set; }
    }
}
