/*
 * Maps VTP_MODULE_TEXT rows to VtpModuleText, the text of one module in one language.
 * MODULE_TEXT_ID is assigned by the caller and not generated.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpModuleTextMap : ClassMap<VtpModuleText>
    {
        public VtpModuleTextMap()
        {
            Table("VTP_MODULE_TEXT");
            LazyLoad();
            Id(x => x.ModuleTextId).GeneratedBy.Assigned().Column("MODULE_TEXT_ID");
            References(x => x.Language).Column("LANGUAGE_ID");
            References(x => x.Module).Column("MODULE_ID");
            Map(x => x.Text).Column("TEXT").Length(1073741823);
        }
    }
}
