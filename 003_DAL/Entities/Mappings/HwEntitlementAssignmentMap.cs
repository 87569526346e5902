/*
 * Maps HwEntitlementAssignment onto HW_ENTITLEMENT_ASSIGNMENT, linking an employment to an
 * HwAssignment for a VALID_FROM to VALID_TO period.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwEntitlementAssignmentMap : ClassMap<HwEntitlementAssignment>
    {
        public HwEntitlementAssignmentMap()
        {
            Table("HW_ENTITLEMENT_ASSIGNMENT");
            LazyLoad();
            Id(x => x.EntitlementAssignmentId).GeneratedBy.Native().UnsavedValue(0).Column("ENTITLEMENT_ASSIGNMENT_ID");
            // ENTITLEMENT_ID holds the BER_AZON of the employment (DAEHwEntitlementAssignmentMap).
            References(x => x.OpusJogviszonyber).Column("ENTITLEMENT_ID");
            // ASSIGNMENT_ID is the key of HwAssignmentMap's inverse HwEntitlementAssignmentList,
            // so this reference is what writes it.
            References(x => x.HwAssignment).Column("ASSIGNMENT_ID");
            Map(x => x.ValidFrom).Column("VALID_FROM").Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
        }
    }
}
