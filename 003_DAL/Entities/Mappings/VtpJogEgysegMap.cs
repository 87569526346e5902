using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpJogEgysegMap : ClassMap<VtpJogEgyseg>
    {
        public VtpJogEgysegMap()
        {
            Table("VTP_JOG_EGYSEG");
            LazyLoad();
            // Increment: the DAE map of this table keeps a plain (Assigned) integer key; new rows come with id 0.
            Id(x => x.JogEgysegId).GeneratedBy.Increment().UnsavedValue(0).Column("JOG_EGYSEG_ID");
            References(x => x.OpusEgyseg).Column("EGYSEG_KOD");
            References(x => x.VtpUser).Column("USER_ID");
            Map(x => x.JogKezd).Column("JOG_KEZD").Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Length(8);
            // Readonly is a stored column of the right, not NHibernate's ReadOnly(): these rows
            // stay updatable.
            Map(x => x.Readonly).Column("READONLY");
        }
    }
}
