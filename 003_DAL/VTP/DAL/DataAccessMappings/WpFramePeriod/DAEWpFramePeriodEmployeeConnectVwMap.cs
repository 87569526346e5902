/*
 * Maps WP_FRAME_PERIOD_EMPLOYEE_CONNECT_VW onto DAEWpFramePeriodEmployeeConnectVw as a read-only
 * class for FluentNHibernate.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpFramePeriod;

namespace VTP.DAL.DataAccessMappings.WpFramePeriod
{
    public class DAEWpFramePeriodEmployeeConnectVwMap : ClassMap<DAEWpFramePeriodEmployeeConnectVw>
    {

        public DAEWpFramePeriodEmployeeConnectVwMap()
        {

            Table("WP_FRAME_PERIOD_EMPLOYEE_CONNECT_VW");
            LazyLoad();
            // ReadOnly marks the class immutable, so NHibernate does not write changes made to
            // loaded instances back to the database.
            ReadOnly();
            Id(x => x.FramePeriodId).Column("FRAME_PERIOD_ID").Not.Nullable();
            // Property and column names differ here: EmplId reads LABOUR_RELATION_ID, and EmplName
            // below reads the lower-case empName column.
            Map(x => x.EmplId).Column("LABOUR_RELATION_ID").Not.Nullable();
            Map(x => x.RuleGroupId).Column("RULE_GROUP_ID").Not.Nullable();
            Map(x => x.PlanRuleGroupType).Column("PLAN_RULE_GROUP_TYPE").Not.Nullable();
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable();
            Map(x => x.ValidTo).Column("VALID_TO").Not.Nullable();
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable();
            Map(x => x.ModDate).Column("MOD_DATE").Not.Nullable();
            Map(x => x.Deleted).Column("DELETED").Not.Nullable();
            Map(x => x.Text).Column("TEXT").Not.Nullable();
            Map(x => x.LanguageId).Column("LANGUAGE_ID").Not.Nullable();
            Map(x => x.EmplName).Column("empName").Not.Nullable();              
            // Torzssz is the only column in this map not marked Not.Nullable.
            Map(x => x.Torzssz).Column("TORZSSZ");                
	    }
    }
}
