/*
 * FluentNHibernate mapping of DAEWpRule onto WP_RULE, binding a rule type to a form name, a
 * control name and a default value.
 */
using FluentNHibernate.Mapping;

using VTP.DAL.DataAccessEntities.WpRule;


namespace VTP.DAL.DataAccessMappings.WpRule
{
    public class DAEWpRuleMap : ClassMap<DAEWpRule>
    {
        public DAEWpRuleMap()
        {
            Table("WP_RULE");

            this.LazyLoad();
            // RULE_ID is an identity column assigned by the database on insert.
            Id(x => x.RuleId).GeneratedBy.Identity().Column("RULE_ID");
            Map(x => x.RuleType).Column("RULE_TYPE").Not.Nullable().Precision(10);
            Map(x => x.FormName).Column("FORM_NAME").Not.Nullable().Length(40);
            Map(x => x.ControlName).Column("CONTROL_NAME").Not.Nullable().Length(40);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
            Map(x => x.DefaultValue).Column("DEFAULT_VALUE").Not.Nullable().Length(100);
            // Version is the only column left nullable.
            Map(x => x.Version).Column("VERSION").Precision(10);
        }
    }
}
