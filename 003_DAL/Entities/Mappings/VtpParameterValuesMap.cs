using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpParameterValuesMap : ClassMap<VtpParameterValues>
    {
        public VtpParameterValuesMap()
        {
            Table("VTP_PARAMETER_VALUES");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.ValueId).GeneratedBy.Native().UnsavedValue(0).Column("VALUE_ID");
            References(x => x.VtpParameter).Column("PARAMETER_ID");
            Map(x => x.ValueType).Column("VALUE_TYPE").Length(20);
            Map(x => x.Value).Column("VALUE").Length(250);
            HasMany(x => x.VtpParameterSettings).KeyColumn("VALUE_ID").Inverse().LazyLoad().AsBag();
        }
    }
}
