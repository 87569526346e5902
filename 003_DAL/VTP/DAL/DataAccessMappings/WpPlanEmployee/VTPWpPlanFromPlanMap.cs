/*
 * Fluent NHibernate mapping of DAEWpPlanFromPlan onto WP_PLAN_FROM_PLAN. It relates a PLAN_ID to a
 * WP__PLAN_ID for a BER_AZON over a VALID_FROM to VALID_TO range. The key comes from a database
 * identity column.
 */
namespace VTP.DAL.DataAccessMappings.WpPlanEmployee
{
    using System;
    using FluentNHibernate.Mapping;
    using VTP.DAL.DataAccessEntities;
    using VTP.DAL.DataAccessEntities.WpPlan;

    #region DAEWpPlanFromPlanMap
    public class DAEWpPlanFromPlanMap: ClassMap<DAEWpPlanFromPlan>
    {
        public DAEWpPlanFromPlanMap()
        {
            Table("WP_PLAN_FROM_PLAN");
            LazyLoad();
            // Identity makes the database assign the key on insert, so NHibernate inserts the row
            // as soon as it is saved in order to read the key back.
            Id(x => x.WpPlanFromPlanval).GeneratedBy.Identity()
                    .Column("WP_PLAN_FROM_PLAN");
            Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable().Precision(10);
            // The column name has a double underscore and must match the table exactly.
            Map(x => x.WpPlanId).Column("WP__PLAN_ID").Not.Nullable().Precision(10);
            // Validity bounds are required eight-character strings.
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable().Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Not.Nullable().Length(8);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
            Map(x => x.Version).Column("VERSION").Precision(10);
            Map(x => x.BerAzon).Column("BER_AZON").Precision(10).Not.Nullable();
        }
    }
    #endregion
}
