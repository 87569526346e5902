/*
 * Maps AmUserAssetDef onto AM_USER_ASSET_DEF with a natively generated key that counts as unsaved
 * when 0. Of the scalar columns, only VALID may hold null.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmUserAssetDefMap : ClassMap<AmUserAssetDef>
    {
        public AmUserAssetDefMap()
        {
            Table("AM_USER_ASSET_DEF");
            LazyLoad();

            Id(x => x.UserDefId).GeneratedBy.Native().Column("USER_DEF_ID").UnsavedValue(0);
            Map(x => x.ValueType).Column("VALUE_TYPE").Not.Nullable();
            Map(x => x.Valid).Column("VALID");
            Map(x => x.Descr).Column("DESCR").Not.Nullable();

            // Assets can point at a definition through three separate columns, so each collection
            // holds only the assets that use one of them.
            HasMany(x => x.AmAssets1).KeyColumn("USER_DEF1_ID");
            HasMany(x => x.AmAssets2).KeyColumn("USER_DEF2_ID");
            HasMany(x => x.AmAssets3).KeyColumn("USER_DEF3_ID");
        }
    }
}
