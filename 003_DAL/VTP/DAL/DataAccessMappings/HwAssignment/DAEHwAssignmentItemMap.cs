/*
 * FluentNHibernate mapping of DAEHwAssignmentItem onto HW_ASSIGNMENT_ITEM, one row per day of an
 * assignment.
 */
using FluentNHibernate.Mapping;

using VTP.DAL.DataAccessEntities.HwAssignment;

namespace VTP.DAL.DataAccessMappings.HwAssignment
{
    public class DAEHwAssignmentItemMap : ClassMap<DAEHwAssignmentItem>
    {
        public DAEHwAssignmentItemMap()
        {
            Table("HW_ASSIGNMENT_ITEM");

            this.LazyLoad();
            // Assigned generator: NHibernate never creates ASSIGNMENT_ITEM_ID, so callers must set
            // AssignmentItemId before saving.
            Id(x => x.AssignmentItemId).GeneratedBy.Assigned().Column("ASSIGNMENT_ITEM_ID");
            Map(x => x.AssignmentId).Column("ASSIGNMENT_ID").Not.Nullable().Precision(15);
            // Apart from AssignmentId, all columns here may be null.
            Map(x => x.Day).Column("DAY").Length(8);
            Map(x => x.DayType).Column("DAY_TYPE").Length(2);
            Map(x => x.ArrivingTime).Column("ARRIVING_TIME").Length(6);
            Map(x => x.LeavingTime).Column("LEAVING_TIME").Length(6);
        }
    }
}
