/*
 * Maps the document entity to HW_DOCUMENTS with an assigned key and lazy-loaded proxies. Its
 * non-null columns hold the modification stamp, file metadata and owner.
 */
#region using directives

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwDocuments;

#endregion

namespace VTP.DAL.DataAccessMappings.HwDocuments
{
    public class DAEHwDocumentsMap : ClassMap<DAEHwDocuments>
    {
        public DAEHwDocumentsMap()
        {
            Table("HW_DOCUMENTS");
            LazyLoad();

            // Assigned means NHibernate never generates DOCUMENTS_ID. The caller must set
            // DocumentsId before saving, or the insert uses whatever value the property holds.
            Id(x => x.DocumentsId).GeneratedBy.Assigned().Column("DOCUMENTS_ID");
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            Map(x => x.ModDate).Column("MOD_DATE").Not.Nullable().Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Not.Nullable().Length(6);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(6);
            Map(x => x.DocumentsComment).Column("DOCUMENTS_COMMENT").Not.Nullable().Length(255);
            Map(x => x.FileType).Column("FILE_TYPE").Not.Nullable().Precision(15);
            Map(x => x.FileName).Column("FILE_NAME").Not.Nullable().Length(255);
            Map(x => x.Downloaded).Column("DOWNLOADED").Not.Nullable().Precision(1);
            Map(x => x.OwnerId).Column("OWNER_ID").Not.Nullable().Precision(15);
            // FileContent is the only non-key column left nullable, and it has no Length, so its
            // column type follows the property's .NET type.
            Map(x => x.FileContent).Column("FILE_CONTENT");            
        }
    }
}
