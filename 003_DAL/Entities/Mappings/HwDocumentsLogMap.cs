/*
 * Maps HwDocumentsLog onto HW_DOCUMENTS_LOG. The map has no references, so the document owner and
 * the modifying user are plain user ids rather than loaded entities.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwDocumentsLogMap : ClassMap<HwDocumentsLog>
    {
        public HwDocumentsLogMap()
        {
            Table("HW_DOCUMENTS_LOG");
            LazyLoad();
            Id(x => x.LogId).GeneratedBy.Native().UnsavedValue(0).Column("LOG_ID");
            Map(x => x.LogDate).Column("LOG_DATE").Length(8);
            Map(x => x.LogTime).Column("LOG_TIME").Length(6);
            Map(x => x.DocOwnerUserId).Column("DOC_OWNER_USER_ID");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            // LOG_EVENT, like FILE_NAME, takes up to 255 characters.
            Map(x => x.LogEvent).Column("LOG_EVENT").Length(255);
            Map(x => x.FileType).Column("FILE_TYPE");
            Map(x => x.Filename).Column("FILE_NAME").Length(255);
        }
    }
}
