/*
 * Maps DAEWpErrorCodeText to WP_ERROR_CODE_TEXT. Only VERSION may be null, and TEXT holds up to
 * 250 characters.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEWpErrorCodeTextMap : ClassMap<DAEWpErrorCodeText>
    {
        public DAEWpErrorCodeTextMap()
        {
            Table("WP_ERROR_CODE_TEXT");
            LazyLoad();
            // With identity generation, the database assigns ERROR_CODE_TEXT_ID when the row is
            // inserted, so the id is not known before saving.
            Id(x => x.ErrorCodeTextId).GeneratedBy.Identity().Column("ERROR_CODE_TEXT_ID");
            Map(x => x.ErrorCodeId).Column("ERROR_CODE_ID").Not.Nullable().Precision(10);
            Map(x => x.LanguageId).Column("LANGUAGE_ID").Not.Nullable().Precision(10);
            Map(x => x.Text).Column("TEXT").Not.Nullable().Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            Map(x => x.Version).Column("VERSION").Precision(10);
        }
    }
}
