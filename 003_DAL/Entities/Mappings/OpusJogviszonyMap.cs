/*
 * Maps OpusJogviszony onto JOGVISZONY, whose key combines JOGV_AZ, TETELSZ_J and BER_AZON, so the
 * class must override Equals and GetHashCode over all three. The row reaches its person record
 * through AZON_K, and every other column is a plain value.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusJogviszonyMap : ClassMap<OpusJogviszony>
    {
        public OpusJogviszonyMap()
        {
            Table("JOGVISZONY");
            LazyLoad();
            // Same key as DAEJogviszonyMap.
            CompositeId()
                .KeyProperty(x => x.JogvAz, "JOGV_AZ")
                .KeyProperty(x => x.TetelszJ, "TETELSZ_J")
                .KeyProperty(x => x.BerAzon, "BER_AZON");
            // Only this reference maps AZON_K, so the column is written from OpusTorzs; a null
            // OpusTorzs saves a null AZON_K.
            References(x => x.OpusTorzs).Column("AZON_K");
            // JOGV_TOL and JOGV_IG are 8 characters; no other column in this map has a length.
            Map(x => x.JogvTol).Column("JOGV_TOL").Length(8);
            Map(x => x.JogvIg).Column("JOGV_IG").Length(8);
            Map(x => x.MKod).Column("M_KOD");
            Map(x => x.MunkKod).Column("MUNK_KOD");
            Map(x => x.JgvfKod).Column("JGVF_KOD");
            Map(x => x.JogvKod).Column("JOGV_KOD");
            Map(x => x.Aktualis).Column("AKTUALIS");
            Map(x => x.Szamf).Column("SZAMF");
            Map(x => x.KkMost).Column("KK_MOST");
            Map(x => x.Feor).Column("FEOR");
            Map(x => x.BSzEv).Column("B_SZ_EV");
            Map(x => x.FelhNapok).Column("FELH_NAPOK");
            Map(x => x.TanBesz).Column("TAN_BESZ");
            Map(x => x.JogvJelleg).Column("JOGV_JELLEG");
            Map(x => x.Torzssz).Column("TORZSSZ");
            Map(x => x.Javitva).Column("JAVITVA");
            Map(x => x.TbTrsz).Column("TB_TRSZ");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.TbigKiad).Column("TBIG_KIAD");
            Map(x => x.TbigDatum).Column("TBIG_DATUM");
        }
    }
}
