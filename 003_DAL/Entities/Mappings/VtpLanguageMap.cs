/*
 * Fluent NHibernate mapping that stores each language's name and culture string and exposes the
 * module texts and user group texts that point to it.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpLanguageMap : ClassMap<VtpLanguage>
    {
        //represents the mapping bewtween the VtpLanguage class and the VTP_LANGUAGE table
        public VtpLanguageMap()
        {
            Table("VTP_LANGUAGE");
            LazyLoad();
            // The key is generated natively, and an id of 0 means the language is not yet saved.
            Id(x => x.LanguageId).GeneratedBy.Native().UnsavedValue(0).Column("LANGUAGE_ID");
            Map(x => x.LanguageName).Column("LANGUAGE_NAME");
            Map(x => x.CultureName).Column("CULTURE");

            HasMany(x => x.VtpModuleTexts).KeyColumn("LANGUAGE_ID");
            HasMany(x => x.VtpUserGroupTexts).KeyColumn("LANGUAGE_ID");
        }
    }
}
