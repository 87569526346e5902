/*
 * Fluent NHibernate mapping of AmStock to table AM_STOCK, with a many-to-one physical location and
 * three child collections.
 */
using FluentNHibernate.Mapping;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmStockMap : ClassMap<AmStock>
    {

        public AmStockMap()
        {
            Table("AM_STOCK");
            LazyLoad();
            Id(x => x.StockId).GeneratedBy.Native().Column("STOCK_ID").UnsavedValue(0);
            // Many-to-one link read through the foreign key column PH_LOCATION_ID.
            References<AmPhysicalLocation>(x => x.AmPhysicalLocation).Column("PH_LOCATION_ID");
            Map(x => x.StockName).Column("STOCK_NAME").Not.Nullable();
            Map(x => x.StockType).Column("STOCK_TYPE").Not.Nullable();
            Map(x => x.Descr).Column("DESCR");
            Map(x => x.CostCenterCode).Column("MUNKASZAM");
            Map(x => x.DivisionCode).Column("EGYSEG_KOD");
            HasMany(x => x.AmAssets).KeyColumn("STOCK_ID");
            // Transactions are split into two collections by which column holds this stock's key,
            // STOCK_ID_FROM or STOCK_ID_TO.
            HasMany(x => x.AmTransactionsFrom).KeyColumn("STOCK_ID_FROM");
            HasMany(x => x.AmTransactionsTo).KeyColumn("STOCK_ID_TO");
        }
    }
}
