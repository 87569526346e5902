/*
 * Maps DAEHwAssignment to HW_ASSIGNMENT. The id is assigned, so callers must supply ASSIGNMENT_ID
 * before saving; the name, active and description columns are all nullable.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwAssignment;

namespace VTP.DAL.DataAccessMappings.HwAssignment
{
    public class DAEHwAssignmentMap : ClassMap<DAEHwAssignment>
    {
        public DAEHwAssignmentMap()
        {
            Table("HW_ASSIGNMENT");
            LazyLoad();
            Id(x => x.AssignmentId).GeneratedBy.Assigned().Column("ASSIGNMENT_ID");
            Map(x => x.Name).Column("NAME").Length(50);
            Map(x => x.Active).Column("ACTIVE").Precision(15);
            Map(x => x.Description).Column("DESCRIPTION").Length(50);
        }
    }
}
