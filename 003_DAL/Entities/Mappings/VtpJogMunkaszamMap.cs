using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpJogMunkaszamMap : ClassMap<VtpJogMunkaszam>
    {
        public VtpJogMunkaszamMap()
        {
            Table("VTP_JOG_MUNKASZAM");
            LazyLoad();
            // Increment: the DAE map of this table keeps a plain (Assigned) integer key; new rows come with id 0.
            Id(x => x.JogMunkaszamId).GeneratedBy.Increment().UnsavedValue(0).Column("JOG_MUNKASZAM_ID");
            // MUNKASZAM and USER_ID are written only through these references. Set OpusMunkaszam
            // and VtpUser; an unset one stores null.
            References(x => x.OpusMunkaszam).Column("MUNKASZAM");
            References(x => x.VtpUser).Column("USER_ID");
            Map(x => x.JogKezd).Column("JOG_KEZD").Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Length(8);
        }
    }
}
