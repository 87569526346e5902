/*
 * Maps DAEDocDocumentStatus to DOC_DOCUMENT_STATUS with lazy proxies and a native-generated key.
 * DocumentId and ModUserId are mapped as plain values, so no related entity is loaded for them.
 */
using FluentNHibernate.Data;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEDocDocumentStatusMap : ClassMap<DataAccessEntities.DAEDocDocumentStatus>
    {
        public DAEDocDocumentStatusMap()
            : base()
        {
            Table("DOC_DOCUMENT_STATUS");
            LazyLoad();
            // An entity with DocDocumentStatusId 0 counts as unsaved, so saving it performs an
            // insert.
            Id(x => x.DocDocumentStatusId).GeneratedBy.Native().Column("DOC_DOCUMENT_STATUS_ID").UnsavedValue(0);
            Map(x => x.DocumentId).Column("DOCUMENT_ID");
            Map(x => x.Status).Column("STATUS");
            Map(x => x.ModTime).Column("MOD_TIME");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
