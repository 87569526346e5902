/*
 * Maps DAEVtpModuleText to VTP_MODULE_TEXT with lazy loading; the language and module ids are
 * required, and TEXT may be null.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.Module;

namespace VTP.DAL.DataAccessMappings.VtpRights.Module
{
    public class DAEVtpModuleTextMap : ClassMap<DAEVtpModuleText>
    {
        public DAEVtpModuleTextMap()
        {
            Table("VTP_MODULE_TEXT");
            LazyLoad();

            // Assigned key, so the caller supplies ModuleTextId before saving.
            Id(x => x.ModuleTextId).Column("MODULE_TEXT_ID").GeneratedBy.Assigned();
            Map(x => x.LanguageId).Column("LANGUAGE_ID").Not.Nullable().Precision(15);
            Map(x => x.ModuleId).Column("MODULE_ID").Not.Nullable().Precision(15);
            Map(x => x.Text).Column("TEXT").Length(1073741823);
        }
    }
}
