/*
 * Maps HwEntryPackage onto HW_ENTRY_PACKAGE with its reading stamp, file name, row counters and
 * movements.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwEntryPackageMap : ClassMap<HwEntryPackage>
    {
        public HwEntryPackageMap()
        {
            Table("HW_ENTRY_PACKAGE");
            LazyLoad();
            Id(x => x.PackageId).GeneratedBy.Native().UnsavedValue(0).Column("PACKAGE_ID");
            Map(x => x.ReadingDate).Column("READING_DATE").Length(8);
            Map(x => x.ReadingTime).Column("READING_TIME").Length(6);
            Map(x => x.FileName).Column("FILE_NAME").Length(250);
            Map(x => x.ProcessedRows).Column("PROCESSED_ROWS");
            Map(x => x.FailedRows).Column("FAILED_ROWS");
            Map(x => x.SavedRows).Column("SAVED_ROWS");
            // Cascade.SaveUpdate saves new movements in the list along with the package, but
            // removing one from the list deletes nothing. Because the list is inverse, each
            // movement's own HwEntryPackage sets PACKAGE_ID.
            HasMany(x => x.HwEntryMovementList).KeyColumn("PACKAGE_ID").Inverse().LazyLoad().Cascade.SaveUpdate().AsBag();
        }
    }
}
