/*
 * Maps DAEHwEntitlementAssignment onto HW_ENTITLEMENT_ASSIGNMENT with Fluent NHibernate. Each row
 * links an entitlement to an assignment, with optional VALID_FROM and VALID_TO strings of up to
 * eight characters.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwAssignment;

namespace VTP.DAL.DataAccessMappings.HwAssignment
{
    public class DAEHwEntitlementAssignmentMap : ClassMap<DAEHwEntitlementAssignment>
    {
        public DAEHwEntitlementAssignmentMap()
        {
            Table("HW_ENTITLEMENT_ASSIGNMENT");
            LazyLoad();

            // Assigned means NHibernate does not generate the key, so the caller must set
            // EntitlementAssignmentId before saving a new row.
            Id(x => x.EntitlementAssignmentId).GeneratedBy.Assigned().Column("ENTITLEMENT_ASSIGNMENT_ID");
            Map(x => x.EntitlementId).Column("ENTITLEMENT_ID").Not.Nullable().Precision(15);
            Map(x => x.AssignmentId).Column("ASSIGNMENT_ID").Not.Nullable().Precision(15);
            Map(x => x.ValidFrom).Column("VALID_FROM").Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
        }
    }
}
