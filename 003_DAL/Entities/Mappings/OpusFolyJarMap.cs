/*
 * Maps OpusFolyJar onto FOLY_JAR, one row per TETEL_FOLY, attached to an employment through
 * BER_AZON.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusFolyJarMap : ClassMap<OpusFolyJar>
    {
        public OpusFolyJarMap()
        {
            Table("FOLY_JAR");
            LazyLoad();
            // Same generator as DAEFolyJarMap (shared table).
            Id(x => x.ID).GeneratedBy.Identity().UnsavedValue(0).Column("TETEL_FOLY");
            Map(x => x.BerAzon).Column("BER_AZON");
            // Read-only over the column that BerAzon writes; the employment's OpusFolyJarList is
            // the inverse side of this link.
            References(x => x.OpusJogviszonyber).Column("BER_AZON").Not.Insert().Not.Update();
            // JOGCIM_KOD has the same 40-character length as the JOGCIMEK key, but it is mapped as
            // a plain value, not a reference.
            Map(x => x.JogcimKod).Column("JOGCIM_KOD").Length(40);
            Map(x => x.JogcimKezdete).Column("JOGCIM_KEZD").Length(8);
            Map(x => x.JogcimVege).Column("JOGCIM_VEGE");
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.Ertek).Column("ERTEK");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
        }
    }
}
