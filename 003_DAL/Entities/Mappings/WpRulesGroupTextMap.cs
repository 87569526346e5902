/*
 * Maps a rule group's text in one language to WP_RULES_GROUP_TEXT, up to 250 characters, saved and
 * deleted through the rule group's text list.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpRulesGroupTextMap : ClassMap<WpRulesGroupText>
    {
        public WpRulesGroupTextMap()
        {
            Table("WP_RULES_GROUP_TEXT");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("RULES_GROUP_TEXT_ID");
            References(x => x.WpRuleGroup).Column("RULE_GROUP_ID");
            Map(x => x.LanguageId).Column("LANGUAGE_ID");
            Map(x => x.Text).Column("TEXT").Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            // VERSION is a plain column, because Map applies no optimistic locking to it.
            Map(x => x.Version).Column("VERSION");
        }
    }
}
