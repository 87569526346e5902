/*
 * Maps AmAssetType to AM_ASSET_TYPE for FluentNHibernate, with a many-to-one link to its asset
 * category and a one-to-many list of assets.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmAssetTypeMap : ClassMap<AmAssetType>
    {
        public AmAssetTypeMap()
        {
            Table("AM_ASSET_TYPE");

            LazyLoad();
            // Native lets the database pick identity or sequence; UnsavedValue(0) marks an Id of 0
            // as not yet saved.
            Id(x => x.AssetTypeId)
                .Column("ASSET_TYPE_ID")
                .GeneratedBy.Native()
                .UnsavedValue(0);
            References(x => x.AmAssetCategory).Column("ASSET_CAT_ID");
            Map(x => x.AssetTypeName).Column("ASSET_TYPE_NAME").Not.Nullable();
            Map(x => x.Valid).Column("VALID");

            HasMany(x => x.AmAssets)
                .KeyColumn("ASSET_TYPE_ID");

        }
    }

}
