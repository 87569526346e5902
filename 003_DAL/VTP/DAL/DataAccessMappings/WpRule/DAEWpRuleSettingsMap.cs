/*
 * Maps DAEWpRuleSettings to WP_RULE_SETTINGS, pairing a rule group id with a rule values id as
 * plain numeric columns rather than entity references, so no joins or cascades follow from them.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpRule;

namespace VTP.DAL.DataAccessMappings.WpRule
{
    // ReSharper disable once InconsistentNaming
    public class DAEWpRuleSettingsMap : ClassMap<DAEWpRuleSettings>
    {
        public DAEWpRuleSettingsMap()
        {
            Table("WP_RULE_SETTINGS");
            LazyLoad();

            // Identity means the database assigns RULE_SETTINGS_ID when the row is inserted.
            Id(x => x.RuleSettingsId).GeneratedBy.Identity().Column("RULE_SETTINGS_ID");
            Map(x => x.RuleGroupId).Column("RULE_GROUP_ID").Not.Nullable().Precision(10);
            Map(x => x.RuleValuesId).Column("RULE_VALUES_ID").Not.Nullable().Precision(10);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            Map(x => x.Version).Column("VERSION").Precision(10);

        }
    }
}
