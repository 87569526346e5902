/*
 * Fluent NHibernate map that binds DAEWpPlanLegalRelationship to the WP_PLAN_LEGAL_RELATIONSHIP
 * table, with lazy loading, a database-generated key and four numeric columns, three of them
 * required.
 */
using System;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.WpPlanEmployee
{
    public class DAEWpPlanLegalRelationshipMap : ClassMap<VTP.DAL.DataAccessEntities.WpPlanEmployee.DAEWpPlanLegalRelationship>
    {
        /// <summary>
        /// WP_PLAN_LEGAL_RELATIONSHIP mapping constructor
        /// </summary>
        public DAEWpPlanLegalRelationshipMap() {
            this.Table("WP_PLAN_LEGAL_RELATIONSHIP");
            LazyLoad();
            // Identity() leaves the key to the database, so it is assigned only on insert.
            Id(x => x.PlanLegalRelationshipId).GeneratedBy.Identity().Column("PLAN_LEGAL_RELATIONSHIP_ID");
            Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable().Precision(10);
            Map(x => x.LegalRelationshipId).Column("LEGAL_RELATIONSHIP_ID").Not.Nullable().Precision(10);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
            Map(x => x.Version).Column("VERSION").Precision(10);
        }
    }
}
