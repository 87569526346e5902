/*
 * Maps DAEDocDocument to DOC_DOCUMENT with a natively generated key and plain columns for code,
 * name, description, type, status, archive data and ParentId.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEDocDocumentMap : ClassMap<DAEDocDocument>
    {
        public DAEDocDocumentMap()
        {
            Table("DOC_DOCUMENT");
            LazyLoad();

            // UnsavedValue(0) treats a DocumentId of 0 as new. No column here is marked as
            // not-null, so null values pass through to the database.
            Id(x => x.DocumentId).GeneratedBy.Native().Column("DOCUMENT_ID").UnsavedValue(0);
            Map(x => x.Code).Column("CODE");
            Map(x => x.Name).Column("NAME");
            Map(x => x.Description).Column("DESCRIPTION");
            Map(x => x.Type).Column("TYPE");
            Map(x => x.DocTypeId).Column("DOC_TYPE_ID");
            Map(x => x.Status).Column("STATUS");
            Map(x => x.Archive).Column("ARCHIVE");
            Map(x => x.ArchiveDate).Column("ARCHIVE_DATE");
            Map(x => x.ParentId).Column("PARENT_ID");
        }
    }
}
