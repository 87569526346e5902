/*
 * Maps transactions to AM_TRANSACTION with a natively generated key, many-to-one links to type,
 * employees, stocks and asset, and a required user and date.
 */
using System;

using VTPortal.DAL.Entities;
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmTransactionMap : ClassMap<AmTransaction>
    {
        public AmTransactionMap()
        {
            Table("AM_TRANSACTION");
            LazyLoad();

            // A key of 0 means the entity is unsaved, so saving it inserts the row and the
            // database assigns the key.
            Id(x => x.TransId).GeneratedBy.Native().Column("TRANS_ID").UnsavedValue(0);
            References(x => x.AmTransactionType).Column("TRANS_TYPE_ID");
            References(x => x.EmpIdFrom).Column("EMP_ID_FROM");
            References(x => x.EmpIdTo).Column("EMP_ID_TO");
            References(x => x.AmStockFrom).Column("STOCK_ID_FROM");
            References(x => x.AmStockTo).Column("STOCK_ID_TO");
            References(x => x.AmAsset).Column("ASSET_ID");
            References(x => x.VtpUser).Column("USER_ID").Not.Nullable();
            Map(x => x.TransDate).Column("TRANS_DATE").Not.Nullable();
        }
    }
}
