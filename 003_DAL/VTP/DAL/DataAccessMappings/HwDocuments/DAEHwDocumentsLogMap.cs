/*
 * Maps DAEHwDocumentsLog to HW_DOCUMENTS_LOG, with every column not-null and a key that the caller
 * supplies.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;
using VTP.DAL.DataAccessEntities.HwDocuments;

namespace VTP.DAL.DataAccessMappings.HwDocuments
{
    /// <summary>
    /// Summary description for DAEHwDocumentsLogMap.
    /// </summary>
    public class DAEHwDocumentsLogMap : ClassMap<DAEHwDocumentsLog>
    {
        public DAEHwDocumentsLogMap()
        {
            Table("HW_DOCUMENTS_LOG");

            LazyLoad();

            // With Assigned, NHibernate generates no LogId, so the caller must set a unique value
            // before saving or the insert hits a duplicate or missing key.
            Id(x => x.LogId)   
                .GeneratedBy.Assigned()
                .Column("LOG_ID");

            // LogDate and LogTime are strings limited to 8 and 6 characters.
            Map(x => x.LogDate)
                .Column("LOG_DATE")
                .Not.Nullable().Length(8);

            Map(x => x.LogTime)
                .Column("LOG_TIME")
                .Not.Nullable().Length(6);

            Map(x => x.DocOwnerUserId)
                .Column("DOC_OWNER_USER_ID")
                .Not.Nullable().Precision(15);

            Map(x => x.ModUserId)
                .Column("MOD_USER_ID")
                .Not.Nullable().Precision(15);

            Map(x => x.LogEvent)
                .Column("LOG_EVENT")
                .Not.Nullable().Length(255);

            // FileType is mapped with a numeric precision of 15, unlike LOG_EVENT and FILE_NAME,
            // which are text columns of up to 255 characters.
            Map(x => x.FileType)
                .Column("FILE_TYPE")
                .Not.Nullable().Precision(15);

            Map(x => x.FileName)
                .Column("FILE_NAME")
                .Not.Nullable().Length(255);

        }
    }
}
