/*
 * Maps VTP_PARAMETER_SETTINGS rows: a database-generated SETTINGS_ID that ties one parameter to
 * one chosen value, together with the modifying user, date and time.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpParameterSettingsMap : ClassMap<VtpParameterSettings>
    {
        public VtpParameterSettingsMap()
        {
            Table("VTP_PARAMETER_SETTINGS");
            LazyLoad();
            Id(x => x.SettingsId).GeneratedBy.Native().UnsavedValue(0).Column("SETTINGS_ID");
            References(x => x.VtpParameter).Column("PARAMETER_ID");
            // VtpParameterValues is a single many-to-one on VALUE_ID here, not a collection.
            References(x => x.VtpParameterValues).Column("VALUE_ID");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
        }
    }
}
