/*
 * Maps the legal relationships a plan covers to WP_PLAN_LEGAL_RELATIONSHIP; the relationship is
 * kept as a bare id rather than a reference.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpPlanLegalRelationshipMap : ClassMap<WpPlanLegalRelationship>
    {
        public WpPlanLegalRelationshipMap()
        {
            Table("WP_PLAN_LEGAL_RELATIONSHIP");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("PLAN_LEGAL_RELATIONSHIP_ID");
            References(x => x.WpPlan).Column("PLAN_ID");
            Map(x => x.LegalRelationshipId).Column("LEGAL_RELATIONSHIP_ID");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            // VERSION is mapped with Map, not Version, so NHibernate does no optimistic locking on
            // it.
            Map(x => x.Version).Column("VERSION");
        }
    }
}
