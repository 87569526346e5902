/*
 * Maps DAEDocAssignments to DOC_ASSIGNMENTS with a key generated by the database and plain column
 * mappings.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEDocAssignmentsMap : ClassMap<DAEDocAssignments>
    {
        public DAEDocAssignmentsMap()
        {
            Table("DOC_ASSIGNMENTS");

            LazyLoad();
            
            // Native lets the dialect choose identity or sequence generation. UnsavedValue(0)
            // means an object whose DocAssignmentId is still 0 is saved with an insert.
            Id(x => x.DocAssignmentId)   
                .GeneratedBy.Native()
                .Column("DOC_ASSIGNMENT_ID")
                .UnsavedValue(0);

            Map(x => x.DocumentId)
                .Column("DOCUMENT_ID");

            Map(x => x.UserId)
                .Column("USER_ID");

            Map(x => x.UserGroupId)
                .Column("USER_GROUP_ID");

            Map(x => x.ModuleId)
                .Column("MODULE_ID");

            Map(x => x.Deleted)
                .Column("DELETED");

            Map(x => x.DateFrom)
                .Column("DATE_FROM");

            Map(x => x.DateTo)
                .Column("DATE_TO");

            // MOD_TIME and MOD_USER_ID are the only not-null columns, so both must be set before
            // the entity is saved.
            Map(x => x.ModTime)
                .Column("MOD_TIME")
                .Not.Nullable();

            Map(x => x.ModUserId)
                .Column("MOD_USER_ID")
                .Not.Nullable();

        }
    }
}
