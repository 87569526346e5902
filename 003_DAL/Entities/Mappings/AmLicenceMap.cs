/*
 * Maps AmLicence to AM_LICENCE with a native key, a reference to its licence type, and
 * descriptive, validity and count columns; LICENCE_NAME is required.
 */
using System;
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmLicenceMap : ClassMap<AmLicence>
    {
        public AmLicenceMap()
        {
            Table("AM_LICENCE");
            LazyLoad();

            Id(x => x.LicenceId).GeneratedBy.Native()
                .Column("LICENCE_ID").UnsavedValue(0);

            References(x => x.AmLicenceType).Column("LICENCE_TYPE_ID");
            Map(x => x.LicenceName).Column("LICENCE_NAME").Not.Nullable();
            Map(x => x.LicenceDescr).Column("LICENCE_DESCR");
            Map(x => x.Valid).Column("VALID");
            Map(x => x.LicenceNumber).Column("LICENCE_NUMBER");
            Map(x => x.LicenceCount).Column("LICENCE_COUNT");

            // This is the same LICENCE_ID column that AmAssetLicenceMap references, so this
            // collection and AmAssetLicence.AmLicence describe one foreign key from both sides.
            HasMany(x => x.AmAssetLicences).KeyColumn("LICENCE_ID");

        }
    }
}
