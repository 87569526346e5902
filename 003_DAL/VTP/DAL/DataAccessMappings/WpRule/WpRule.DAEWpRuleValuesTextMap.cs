/*
 * Maps rule-value texts to WP_RULE_VALUES_TEXT. Each row ties a rule value id and a language id to
 * text of up to 250 characters, along with the modifying user; all four are required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpRule;
using VTP.DAL;

namespace VTP.DAL.DataAccessMappings.WpRule
{
    public class DAEWpRuleValuesTextMap : ClassMap<DAEWpRuleValuesText>
    {
        public DAEWpRuleValuesTextMap()		
        {
            Table("WP_RULE_VALUES_TEXT");
            LazyLoad();
            // The key value comes from a database identity column on insert.
            Id(x => x.RuleValuesTextId).GeneratedBy.Identity().Column("RULE_VALUES_TEXT_ID");
            Map(x => x.RuleValuesId).Column("RULE_VALUES_ID").Not.Nullable().Precision(10);
            Map(x => x.LanguageId).Column("LANGUAGE_ID").Not.Nullable().Precision(10);
            Map(x => x.Text).Column("TEXT").Not.Nullable().Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            // Version is mapped with Map as an ordinary column, so NHibernate neither increments
            // nor checks it for optimistic locking.
            Map(x => x.Version).Column("VERSION").Precision(10);            
        }
    }
}
