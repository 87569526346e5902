/*
 * Maps VTP_PARAMETER rows to VtpParameter with a caller-assigned PARAMETER_ID, and exposes its
 * settings and values as inverse lazy collections.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpParameterMap : ClassMap<VtpParameter>
    {
        public VtpParameterMap()
        {
            Table("VTP_PARAMETER");
            LazyLoad();
            Id(x => x.ParameterId).GeneratedBy.Assigned().Column("PARAMETER_ID");
            Map(x => x.ParameterGroup).Column("PARAMETER_GROUP");
            Map(x => x.ControlName).Column("CONTROL_NAME").Length(50);
            Map(x => x.ControlType).Column("CONTROL_TYPE").Length(30);
            Map(x => x.OrderNumber).Column("ORDER_NUMBER");
            // Inverse: the settings and value rows own PARAMETER_ID, so they are linked by setting
            // their VtpParameter reference, because adding to these lists by itself writes
            // nothing.
            HasMany(x => x.VtpParameterSettings).KeyColumn("PARAMETER_ID").Inverse().LazyLoad().AsBag();
            HasMany(x => x.VtpParameterValues).KeyColumn("PARAMETER_ID").Inverse().LazyLoad().AsBag();
        }
    }
}
