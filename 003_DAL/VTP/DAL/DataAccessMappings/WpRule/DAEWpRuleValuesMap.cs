/*
 * Maps rule values to WP_RULE_VALUES with an identity key, the owning rule id, a required value
 * string, the modifying user and a version column.
 */
using System;
using VTP.DAL.DataAccessEntities.WpRule;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.WpRule
{
    public class DAEWpRuleValuesMap : ClassMap<DAEWpRuleValues>
    {
        #region Constructors

        public DAEWpRuleValuesMap()
        {
            Table("WP_RULE_VALUES");
            LazyLoad();

            // The database fills this identity key on insert.
            Id(x => x.RuleValuesId).GeneratedBy.Identity().Column("RULE_VALUES_ID");
            Map(x => x.RuleId).Column("RULE_ID").Precision(10);
            Map(x => x.ValueNumber).Column("VALUE_NUMBER").Not.Nullable().Length(100);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            Map(x => x.Version).Column("VERSION").Precision(10);
        }

        #endregion

    }
}
