/*
 * Maps DAEWpPlanRuleGroup to table WP_PLAN_RULE_GROUP with lazy loading, an identity key
 * PLAN_RULE_GROUP_ID, and required plan, rule group and user columns of precision 10.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpPlan;
using System;
using System.Linq.Expressions;

namespace VTP.DAL.DataAccessMappings.WpPlan
{
    public class DAEWpPlanRuleGroupMap : ClassMap<DAEWpPlanRuleGroup>
    {
        public DAEWpPlanRuleGroupMap()
        {
            Table("WP_PLAN_RULE_GROUP");
			LazyLoad();
			Id(x => x.PlanRuleGroupId).GeneratedBy.Identity().Column("PLAN_RULE_GROUP_ID");
						Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable().Precision(10);
			Map(x => x.RuleGroupId).Column("RULE_GROUP_ID").Not.Nullable().Precision(10);
			Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
			// VERSION is mapped as an ordinary column rather than an NHibernate version property,
			// and is the only column here without Not.Nullable.
			Map(x => x.Version).Column("VERSION").Precision(10);
        }
    }
}
