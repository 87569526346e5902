/*
 * Maps AmPhysicalLocation to AM_PHYSICAL_LOCATION with a required description, and lists the
 * stocks and assets that belong to a location.
 */
using System;
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmPhysicalLocationMap : ClassMap<AmPhysicalLocation>
    {
        public AmPhysicalLocationMap()
        {
            Table("AM_PHYSICAL_LOCATION");
            LazyLoad();

            Id(x => x.PhLocationId).GeneratedBy.Native()
                .Column("PH_LOCATION_ID").UnsavedValue(0);

            Map(x => x.PhLocationDesc).Column("PH_LOCATION_DESC").Not.Nullable();
            Map(x => x.PhLocationAdatKod).Column("PH_LOCATION_ADATKOD");

            // Both collections key on a PH_LOCATION_ID column in their own child tables.
            HasMany(x => x.AmStocks).KeyColumn("PH_LOCATION_ID");
            HasMany(x => x.AmAssets).KeyColumn("PH_LOCATION_ID");

        }
    }
}
