/*
 * FluentNHibernate mapping of DAEWpFramePeriod onto WP_FRAME_PERIOD, linking a labour relation to
 * a rule group for a validity range.
 */
using System;
using VTP.DAL.DataAccessEntities.WpFramePeriod;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.WpFramePeriod
{
    public class DAEWpFramePeriodMap : ClassMap<DAEWpFramePeriod>
    {
        public DAEWpFramePeriodMap()
        {
            Table("WP_FRAME_PERIOD");

            this.LazyLoad();
            // FRAME_PERIOD_ID is an identity column filled by the database on insert.
            Id(x => x.FramePeriodId).GeneratedBy.Identity().Column("FRAME_PERIOD_ID");
            Map(x => x.LabourRelationId).Column("LABOUR_RELATION_ID").Not.Nullable().Precision(10);
            Map(x => x.RuleGroupId).Column("RULE_GROUP_ID").Not.Nullable().Precision(10);
            Map(x => x.PlanRuleGroupType).Column("PLAN_RULE_GROUP_TYPE").Not.Nullable().Precision(10);
            // ValidFrom, ValidTo and ModDate are strings of 8 characters; every mapped column here
            // is declared not null.
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable().Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Not.Nullable().Length(8);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
            Map(x => x.ModDate).Column("MOD_DATE").Not.Nullable().Length(8);
            Map(x => x.Deleted).Column("DELETED").Not.Nullable().Precision(10);
        }
    }
}
