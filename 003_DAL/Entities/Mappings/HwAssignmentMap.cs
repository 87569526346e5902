/*
 * Maps HwAssignment onto HW_ASSIGNMENT with two lazily loaded child lists, both keyed by
 * ASSIGNMENT_ID.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwAssignmentMap : ClassMap<HwAssignment>
    {
        public HwAssignmentMap()
        {
            Table("HW_ASSIGNMENT");
            LazyLoad();
            Id(x => x.AssignmentId).GeneratedBy.Native().UnsavedValue(0).Column("ASSIGNMENT_ID");
            Map(x => x.Name).Column("NAME").Length(50);
            Map(x => x.Active).Column("ACTIVE");
            Map(x => x.Description).Column("DESCRIPTION").Length(50);
            // The list is inverse, so each item's own HwAssignment reference writes ASSIGNMENT_ID.
            // With no cascade, items are saved on their own.
            HasMany(x => x.HwAssignmentItemList).KeyColumn("ASSIGNMENT_ID").Inverse().LazyLoad().AsBag();
            HasMany(x => x.HwEntitlementAssignmentList).KeyColumn("ASSIGNMENT_ID").Inverse().LazyLoad().AsBag();
        }
    }
}
