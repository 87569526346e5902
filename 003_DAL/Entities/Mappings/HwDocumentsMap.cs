/*
 * Maps HwDocuments onto HW_DOCUMENTS: a file's name, type and content, its owner, and modification
 * stamps.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwDocumentsMap : ClassMap<HwDocuments>
    {
        public HwDocumentsMap()
        {
            Table("HW_DOCUMENTS");
            LazyLoad();
            Id(x => x.DocumentsId).GeneratedBy.Native().UnsavedValue(0).Column("DOCUMENTS_ID");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
            Map(x => x.Targyho).Column("TARGYHO").Length(6);
            Map(x => x.Comment).Column("DOCUMENTS_COMMENT").Length(255);
            Map(x => x.FileType).Column("FILE_TYPE");
            Map(x => x.Filename).Column("FILE_NAME").Length(255);
            Map(x => x.Downloaded).Column("DOWNLOADED");
            // Length(int.MaxValue) sizes FILE_CONTENT for the largest content. The property itself
            // is not lazy, so the content is read whenever a document row is loaded.
            Map(x => x.FileContent).Column("FILE_CONTENT").Length(int.MaxValue);
            // OWNER_ID refers to the owning VtpUser.
            References(x => x.VtpUser).Column("OWNER_ID");
        }
    }
}
