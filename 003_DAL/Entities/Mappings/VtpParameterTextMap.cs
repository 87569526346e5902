using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpParameterTextMap : ClassMap<VtpParameterText>
    {
        public VtpParameterTextMap()
        {
            Table("VTP_PARAMETER_TEXT");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.ParameterTextId).GeneratedBy.Native().UnsavedValue(0).Column("PARAMETER_TEXT_ID");
            References(x => x.VtpParameterValues).Column("VALUE_ID");
            References(x => x.Language).Column("LANGUAGE_ID");
            Map(x => x.Text).Column("TEXT").Length(2000);
        }
    }
}
