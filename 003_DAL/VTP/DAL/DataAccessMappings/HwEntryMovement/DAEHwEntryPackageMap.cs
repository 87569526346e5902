/*
 * Maps DAEHwEntryPackage to HW_ENTRY_PACKAGE, with a caller-assigned PACKAGE_ID and every other
 * column non-null.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwEntryMovement;

namespace VTP.DAL.DataAccessMappings.HwEntryMovement
{
    public class DAEHwEntryPackageMap : ClassMap<DAEHwEntryPackage>
    {
        public DAEHwEntryPackageMap()
        {
            Table("HW_ENTRY_PACKAGE");
            // LazyLoad lets NHibernate return proxies for this entity, which is why its members
            // are virtual.
            LazyLoad();
            // Nothing generates this id, so the caller must pick a unique PackageId before saving.
            Id(x => x.PackageId).GeneratedBy.Assigned().Column("PACKAGE_ID");
            Map(x => x.ReadingDate).Column("READING_DATE").Not.Nullable().Length(8);
            Map(x => x.ReadingTime).Column("READING_TIME").Not.Nullable().Length(6);
            Map(x => x.FileName).Column("FILE_NAME").Not.Nullable().Length(250);
            Map(x => x.ProcessedRows).Column("PROCESSED_ROWS").Not.Nullable().Precision(15);
            Map(x => x.FailedRows).Column("FAILED_ROWS").Not.Nullable().Precision(15);
            Map(x => x.SavedRows).Column("SAVED_ROWS").Not.Nullable().Precision(15);
        }
    }
}
