/*
 * Maps AmOwner to the AM_OWNER table with a native key, a required description and a one-to-many
 * AmAssets collection joined on the OWNER_ID column of the AmAsset rows.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmOwnerMap : ClassMap<AmOwner>
    {
        public AmOwnerMap()
        {
            Table("AM_OWNER");
            LazyLoad();
            Id(x => x.OwnerId).GeneratedBy.Native().Column("OWNER_ID").UnsavedValue(0);
            Map(x => x.OwnerDesc).Column("OWNER_DESC").Not.Nullable();

            HasMany(x => x.AmAssets).KeyColumn("OWNER_ID");
        }
    }
}
