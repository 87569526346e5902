/*
 * Maps OpusAdatKod onto ADAT_KOD, where a code row is identified by its ADAT_CSOPORT together with
 * its ADAT_KOD, so the same code may occur in several groups. NHibernate compares instances by
 * that pair, so the class must override Equals and GetHashCode over both properties.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusAdatKodMap : ClassMap<OpusAdatKod>
    {
        public OpusAdatKodMap()
        {
            Table("ADAT_KOD");
            LazyLoad();
            // Same key as DAEAdatKodMap.
            CompositeId()
                .KeyProperty(x => x.AdatCsoport, "ADAT_CSOPORT")
                .KeyProperty(x => x.AdatKod, "ADAT_KOD");
            Map(x => x.SKod).Column("S_KOD");
            // NEV holds up to 250 characters, and ERV_KEZD and ERV_VEGE below hold 8.
            Map(x => x.Nev).Column("NEV").Length(250);
            Map(x => x.Torolheto).Column("TOROLHETO");
            Map(x => x.ErvKezd).Column("ERV_KEZD").Length(8);
            Map(x => x.ErvVege).Column("ERV_VEGE").Length(8);
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.Targyho).Column("TARGYHO");
            Map(x => x.MgTor).Column("MG_TOR");
            Map(x => x.TorDat).Column("TOR_DAT");
            Map(x => x.TorHo).Column("TOR_HO");
        }
    }
}
