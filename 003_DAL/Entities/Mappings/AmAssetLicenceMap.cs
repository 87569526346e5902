/*
 * Maps AmAssetLicence to AM_ASSET_LICENCE as a link row joining one licence and one asset through
 * the LICENCE_ID and ASSET_ID foreign keys.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmAssetLicenceMap : ClassMap<AmAssetLicence>
    {
        public AmAssetLicenceMap()
        {
            Table("AM_ASSET_LICENCE");
            LazyLoad();

            Id(x => x.AmAssetLicenceId).GeneratedBy.Native()
                .Column("AM_ASSET_LICENCE_ID").UnsavedValue(0);

            References(x => x.AmLicence).Column("LICENCE_ID");
            References(x => x.AmAsset).Column("ASSET_ID");

        }
    }
}
