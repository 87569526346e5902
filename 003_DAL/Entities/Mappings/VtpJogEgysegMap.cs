using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpJogEgysegMap : ClassMap<VtpJogEgyseg>
    {
        public VtpJogEgysegMap()
        {
            Table("VTP_JOG_EGYSEG");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.JogEgysegId).GeneratedBy.Native().UnsavedValue(0).Column("JOG_EGYSEG_ID");
            References(x => x.OpusEgyseg).Column("EGYSEG_KOD");
            References(x => x.VtpUser).Column("USER_ID");
            Map(x => x.JogKezd).Column("JOG_KEZD").Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Length(8);
            Map(x => x.Readonly).Column("READONLY");
        }
    }
}
