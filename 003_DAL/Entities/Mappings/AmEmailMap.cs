/*
 * Maps AmEmail to AM_EMAIL with a native key, a name and a content column, and two collections of
 * transaction types that point at an email through EMAIL_FROM_ID or EMAIL_TO_ID.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmEmailMap : ClassMap<AmEmail>
    {
        public AmEmailMap()
        {
            Table("AM_EMAIL");
            LazyLoad();

            Id(x => x.EmailFormId).GeneratedBy.Native()
                .Column("EMAIL_FORM_ID").UnsavedValue(0);

            Map(x => x.EmailName).Column("EMAIL_NAME");
            Map(x => x.EmailContent).Column("EMAIL_CONTENT");

            HasMany(x => x.AmTransactionTypeFrom).KeyColumn("EMAIL_FROM_ID");
            HasMany(x => x.AmTransactionTypeTo).KeyColumn("EMAIL_TO_ID");

        }
    }
}
