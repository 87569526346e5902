/*
 * Fluent NHibernate mapping of AmAssetCategory to table AM_ASSET_CATEGORY; both child collections
 * join on ASSET_CAT_ID.
 */
using FluentNHibernate.Mapping;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmAssetCategoryMap : ClassMap<AmAssetCategory>
    {
        public AmAssetCategoryMap()
        {
            Table("AM_ASSET_CATEGORY");
            LazyLoad();
            // An id of 0 marks an unsaved instance, which NHibernate inserts with a
            // database-native key.
            Id(x => x.AssetCatId).GeneratedBy.Native().Column("ASSET_CAT_ID").UnsavedValue(0);
            Map(x => x.AssetCatName).Column("ASSET_CAT_NAME").Not.Nullable();
            Map(x => x.Valid).Column("VALID");
            HasMany(x => x.AmCategoryUserRoles).KeyColumn("ASSET_CAT_ID");
            HasMany(x => x.AmAssetTypes).KeyColumn("ASSET_CAT_ID");
        }
    }
}
