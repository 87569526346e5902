/*
 * Maps DAEWpPlan to the WP_PLAN table with Fluent NHibernate, using lazy loading and a
 * database-generated identity key.
 */
using System;
using VTP.DAL.DataAccessEntities.WpPlan;

namespace VTP.DAL.DataAccessMappings.WpPlan
{
    public class DAEWpPlanMap : FluentNHibernate.Mapping.ClassMap<DAEWpPlan>
    {
        public DAEWpPlanMap()
        {
            Table("WP_PLAN");
            LazyLoad();
            Id(x => x.PlanId).Column("PLAN_ID").GeneratedBy.Identity();
            Map(x => x.Type).Column("TYPE").Not.Nullable().Length(20);
            Map(x => x.PlanMode).Column("PLAN_MODE").Not.Nullable().Length(20);
            Map(x => x.Category).Column("CATEGORY").Not.Nullable().Length(20);
            // Length 8 limits the ValidFrom and ValidTo columns to eight characters.
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable().Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Not.Nullable().Length(8);
            Map(x => x.Owner).Column("OWNER").Not.Nullable().Precision(10);
            Map(x => x.Status).Column("STATUS").Not.Nullable().Length(20);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
            // Version is mapped with Map as an ordinary column, not as NHibernate's version
            // property, so NHibernate does not use it for optimistic concurrency checks.
            Map(x => x.Version).Column("VERSION").Precision(10);
            Map(x => x.BerAzon).Column("BER_AZON").Precision(10).Nullable();
        }
    }
}
