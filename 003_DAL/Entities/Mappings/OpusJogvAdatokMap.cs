/*
 * Maps OpusJogvAdatok onto JOGV_ADATOK, where rows are numbered by TETEL under each employment
 * (BER_AZON). Together the two columns form the key, so the class must override Equals and
 * GetHashCode over both.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusJogvAdatokMap : ClassMap<OpusJogvAdatok>
    {
        public OpusJogvAdatokMap()
        {
            Table("JOGV_ADATOK");
            LazyLoad();
            // Same key as DAEJogvAdatokMap.
            CompositeId()
                .KeyProperty(x => x.BerAzon, "BER_AZON")
                .KeyProperty(x => x.Tetel, "TETEL");
            // Read-only, because BER_AZON is already written as part of the key; the employment's
            // OpusJogvAdatokList reads rows back through the same column.
            References(x => x.OpusJogviszonyber).Column("BER_AZON").Not.Insert().Not.Update();
            // ADAT_CSOPORT and ADAT_KOD are the two key columns of ADAT_KOD, but here they stay
            // plain values with no reference to OpusAdatKod.
            Map(x => x.AdatCsoport).Column("ADAT_CSOPORT");
            Map(x => x.AdatKod).Column("ADAT_KOD");
            Map(x => x.Kezd).Column("KEZD").Length(8);
            Map(x => x.Vege).Column("VEGE").Length(8);
            Map(x => x.OkmSzama).Column("OKM_SZAMA").Length(20);
            Map(x => x.Megjegyzes).Column("MEGJEGYZES").Length(50);
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.Mg).Column("MG").Length(4);
            Map(x => x.MgDat).Column("MG_DAT").Length(8);
            Map(x => x.Targyho).Column("TARGYHO").Length(6);
            Map(x => x.TorHo).Column("TOR_HO").Length(6);
            Map(x => x.MgTor).Column("MG_TOR").Length(4);
            Map(x => x.TorDat).Column("TOR_DAT").Length(8);
        }
    }
}
