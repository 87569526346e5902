using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpParameterTextMap : ClassMap<VtpParameterText>
    {
        public VtpParameterTextMap()
        {
            Table("VTP_PARAMETER_TEXT");
            LazyLoad();
            // Increment: the DAE map of this table keeps a plain (Assigned) integer key; new rows come with id 0.
            Id(x => x.ParameterTextId).GeneratedBy.Increment().UnsavedValue(0).Column("PARAMETER_TEXT_ID");
            // The values map lists no texts, so texts are queried and saved on their own, with the
            // value and the language set here.
            References(x => x.VtpParameterValues).Column("VALUE_ID");
            References(x => x.Language).Column("LANGUAGE_ID");
            Map(x => x.Text).Column("TEXT").Length(2000);
        }
    }
}
