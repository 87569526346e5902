/*
 * Maps DAEWpRuleGroup to WP_RULE_GROUP, letting a database identity column produce RuleGroupId on
 * insert.
 */
using VTP.DAL.DataAccessEntities.WpRule;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.WpRule
{
    public class DAEWpRuleGroupMap : ClassMap<DAEWpRuleGroup>
    {
        public DAEWpRuleGroupMap() 
        {
            Table("WP_RULE_GROUP");

            LazyLoad();
            Id(x => x.RuleGroupId).Column("RULE_GROUP_ID").GeneratedBy.Identity();
            Map(x => x.Type).Column("TYPE").Not.Nullable().Precision(10);
            Map(x => x.Status).Column("STATUS").Not.Nullable().Precision(10);
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable().Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Not.Nullable().Length(8);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
            // Version and Deleted are plain nullable columns; mapping Version with Map rather than
            // Version() means NHibernate runs no optimistic-lock check on it.
            Map(x => x.Version).Column("VERSION").Precision(10);
            Map(x => x.Deleted).Column("DELETED").Precision(10);
        }
    }
}
