/*
 * Maps one translated text of an error code to WP_ERROR_CODE_TEXT, with an identity key.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpErrorCodeTextMap : ClassMap<WpErrorCodeText>
    {
        public WpErrorCodeTextMap()
        {
            Table("WP_ERROR_CODE_TEXT");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("ERROR_CODE_TEXT_ID");
            // The parent's collection is inverse, so only this reference writes ERROR_CODE_ID; set
            // it before saving.
            References(x => x.WpErrorCode).Column("ERROR_CODE_ID");
            Map(x => x.LanguageId).Column("LANGUAGE_ID");
            Map(x => x.Text).Column("TEXT").Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
