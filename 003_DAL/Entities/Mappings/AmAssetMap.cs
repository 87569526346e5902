/*
 * Maps the AmAsset entity onto the AM_ASSET table for Fluent NHibernate. The constructor does all
 * the work: it sets the table, the lazy loading, the key, the many-to-one links, the plain columns
 * and three child collections. NHibernate reads the resulting configuration when it builds its
 * session factory.
 */
using System;
using System.Web;
using FluentNHibernate.Mapping;
using FluentNHibernate.Data;
namespace VTPortal.DAL.Entities.Mappings
{
    public class AmAssetMap : ClassMap<AmAsset>
    {
        public AmAssetMap()
            : base()
        {
            Table("AM_ASSET");
            // With lazy loading NHibernate hands out proxies, so AmAsset's mapped members must be
            // virtual for it to build them.
            LazyLoad();
            // Native lets the database's own key generator assign ASSET_ID. UnsavedValue(0) means
            // an asset whose AssetId is still 0 counts as new and is inserted; any other id is
            // updated.
            Id(x => x.AssetId).GeneratedBy.Native().Column("ASSET_ID").UnsavedValue(0);
            // Each References call is a many-to-one link. The named column holds the foreign key,
            // so assigning the related object is how that column gets written.
            References(x => x.AmAssetType).Column("ASSET_TYPE_ID");
            References(x => x.AmOwner).Column("OWNER_ID");
            References(x => x.Employment).Column("EMP_ID");
            References(x => x.AmStock).Column("STOCK_ID");
            References(x => x.AmPhysicalLocation).Column("PH_LOCATION_ID");
            References(x => x.AmProcType).Column("PROC_TYPE_ID");
            References(x => x.AmUserAssetDef1).Column("USER_DEF1_ID");
            References(x => x.AmUserAssetDef2).Column("USER_DEF2_ID");
            References(x => x.AmUserAssetDef3).Column("USER_DEF3_ID");
            // RegNum is the only plain property mapped not-null, so saving an asset with a null
            // RegNum is rejected.
            Map(x => x.RegNum).Column("REG_NUM").Not.Nullable();
            Map(x => x.Manufacturer).Column("MANUFACTURER");
            Map(x => x.SerialNum).Column("SERIAL_NUM");
            Map(x => x.NumberOfPieces).Column("NUMBER_OF_PIECES");
            Map(x => x.CostcenterCode).Column("COSTCENTER_CODE");
            Map(x => x.PhRoom).Column("PH_ROOM");
            Map(x => x.ProcSpeed).Column("PROC_SPEED");
            Map(x => x.MemorySize).Column("MEMORY_SIZE");
            Map(x => x.HarddistSize).Column("HARDDIST_SIZE");
            Map(x => x.VideocardType).Column("VIDEOCARD_TYPE");
            Map(x => x.OperationSystem).Column("OPERATION_SYSTEM");
            Map(x => x.AssetDesc).Column("ASSET_DESC");
            Map(x => x.OrderNum).Column("ORDER_NUM");
            Map(x => x.PurchaseDate).Column("PURCHASE_DATE");
            Map(x => x.PurchasePrice).Column("PURCHASE_PRICE");
            Map(x => x.DisposalDate).Column("DISPOSAL_DATE");
            Map(x => x.SapAssetNum).Column("SAP_ASSET_NUM");
            Map(x => x.AssetSize).Column("ASSET_SIZE");
            Map(x => x.Activated).Column("ACTIVATED");
            Map(x => x.Pin1).Column("PIN1");
            Map(x => x.Pin2).Column("PIN2");
            Map(x => x.Puk1).Column("PUK1");
            Map(x => x.Puk2).Column("PUK2");
            Map(x => x.PhoneNumber).Column("PHONE_NUMBER");
            Map(x => x.ImeiNumber).Column("IMEI_NUMBER");
            Map(x => x.UserDef1Value).Column("USER_DEF1_VALUE");
            Map(x => x.UserDef2Value).Column("USER_DEF2_VALUE");
            Map(x => x.UserDef3Value).Column("USER_DEF3_VALUE");
            Map(x => x.Disposed).Column("DISPOSED");

            References(x => x.ResponsiblePerson).Column("RESPONSIBLE_AZON_K");

            Map(x => x.GaranteeEnd).Column("GARANTEE_END");
            Map(x => x.LoyalityEnd).Column("LOYALITY_END");

            // These collections are keyed by ASSET_ID in the child tables and are not marked
            // Inverse. The asset side therefore maintains that key when the collection changes.
            HasMany(x => x.AmAssetLicences).KeyColumn("ASSET_ID");
            HasMany(x => x.AmAssetHistories).KeyColumn("ASSET_ID");
            HasMany(x => x.AmTransactions).KeyColumn("ASSET_ID");
        }
    }
}
