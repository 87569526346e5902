/*
 * Maps OpusJogcimek onto JOGCIMEK, a code list keyed by JOGCIM_KOD.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusJogcimekMap : ClassMap<OpusJogcimek>
    {
        public OpusJogcimekMap()
        {
            Table("JOGCIMEK");
            LazyLoad();
            // Assigned: NHibernate generates nothing, so the caller sets the code, up to 40
            // characters, before saving.
            Id(x => x.JogcimKod).GeneratedBy.Assigned().Column("JOGCIM_KOD").Length(40);
            Map(x => x.Nev).Column("NEV").Length(250);
            Map(x => x.NevEn).Column("NEV_EN");
            Map(x => x.ErvKezd).Column("ERV_KEZD");
            Map(x => x.ErvVege).Column("ERV_VEGE");
            Map(x => x.VonTip).Column("VON_TIP");
            Map(x => x.NevBe).Column("NEV_BE");
        }
    }
}
