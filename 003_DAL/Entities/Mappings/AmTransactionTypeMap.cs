/*
 * Maps AmTransactionType onto AM_TRANSACTION_TYPE with Fluent NHibernate. It has a native key, two
 * email references, three required columns, and the transactions that point back through
 * TRANS_TYPE_ID.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmTransactionTypeMap : ClassMap<AmTransactionType>
    {
        public AmTransactionTypeMap()
        {
            Table("AM_TRANSACTION_TYPE");
            LazyLoad();

            // The database generates the key, and an id of 0 marks an entity as not yet saved, so
            // that entity is inserted.
            Id(x => x.TransTypeId).GeneratedBy.Native().Column("TRANS_TYPE_ID").UnsavedValue(0);
            References(x => x.AmEmailFrom).Column("EMAIL_FROM_ID");
            References(x => x.AmEmailTo).Column("EMAIL_TO_ID");
            Map(x => x.TransTypeCode).Column("TRANS_TYPE_CODE").Not.Nullable();
            Map(x => x.TransTypeName).Column("TRANS_TYPE_NAME").Not.Nullable();
            Map(x => x.SendMail).Column("SEND_MAIL").Not.Nullable();

            HasMany(x => x.AmTransactions).KeyColumn("TRANS_TYPE_ID");
        }
    }
}
