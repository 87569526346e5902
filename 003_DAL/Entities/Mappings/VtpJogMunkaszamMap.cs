using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpJogMunkaszamMap : ClassMap<VtpJogMunkaszam>
    {
        public VtpJogMunkaszamMap()
        {
            Table("VTP_JOG_MUNKASZAM");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.JogMunkaszamId).GeneratedBy.Native().UnsavedValue(0).Column("JOG_MUNKASZAM_ID");
            References(x => x.OpusMunkaszam).Column("MUNKASZAM");
            References(x => x.VtpUser).Column("USER_ID");
            Map(x => x.JogKezd).Column("JOG_KEZD").Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Length(8);
        }
    }
}
