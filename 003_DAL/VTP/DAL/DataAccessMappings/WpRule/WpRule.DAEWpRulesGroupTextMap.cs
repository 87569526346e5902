/*
 * Maps rule-group texts to WP_RULES_GROUP_TEXT. Each row holds the group id, the language id, up
 * to 250 characters of text and the modifying user, all required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpRule;
using VTP.DAL;

namespace VTP.DAL.DataAccessMappings.WpRule
{
    public class DAEWpRulesGroupTextMap : ClassMap<DAEWpRulesGroupText>
    {
        public DAEWpRulesGroupTextMap()		
        {
            Table("WP_RULES_GROUP_TEXT");
            LazyLoad();
            // Key values are produced by a database identity column on insert.
            Id(x => x.RulesGroupTextId).GeneratedBy.Identity().Column("RULES_GROUP_TEXT_ID");
            Map(x => x.RuleGroupId).Column("RULE_GROUP_ID").Not.Nullable().Precision(10);
            Map(x => x.LanguageId).Column("LANGUAGE_ID").Not.Nullable().Precision(10);
            Map(x => x.Text).Column("TEXT").Not.Nullable().Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            // Because Version goes through Map rather than a version mapping, NHibernate treats it
            // as a plain nullable column, not an optimistic-lock counter.
            Map(x => x.Version).Column("VERSION").Precision(10);            
        }
    }
}
