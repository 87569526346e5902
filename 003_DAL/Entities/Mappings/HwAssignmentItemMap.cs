/*
 * Maps HwAssignmentItem onto HW_ASSIGNMENT_ITEM. Each item points to its HwAssignment through
 * ASSIGNMENT_ID, the column HwAssignmentMap uses as the key of its inverse item list.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwAssignmentItemMap : ClassMap<HwAssignmentItem>
    {
        public HwAssignmentItemMap()
        {
            Table("HW_ASSIGNMENT_ITEM");
            LazyLoad();
            Id(x => x.AssignmentItemId).GeneratedBy.Native().UnsavedValue(0).Column("ASSIGNMENT_ITEM_ID");
            References(x => x.HwAssignment).Column("ASSIGNMENT_ID");
            Map(x => x.Day).Column("DAY").Length(8);
            Map(x => x.DayType).Column("DAY_TYPE").Length(2);
            Map(x => x.ArrivingTime).Column("ARRIVING_TIME").Length(6);
            Map(x => x.LeavingTime).Column("LEAVING_TIME").Length(6);
        }
    }
}
