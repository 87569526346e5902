/*
 * Maps DAEJogvAdatok to JOGV_ADATOK with lazy loading and a two-column key. Every other column is
 * required, and the lengths and precisions here describe the column sizes that the string and
 * decimal properties must fit.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyEmployments;

namespace VTP.DAL.DataAccessMappings.PyEmployments
{
    public class DAEJogvAdatokMap : ClassMap<DAEJogvAdatok>
    {
        public DAEJogvAdatokMap()
        {
            Table("JOGV_ADATOK");
            LazyLoad();

            // A row is identified by BER_AZON and TETEL together, so neither value alone is
            // unique, and NHibernate loads and saves by both.
            CompositeId()
                .KeyProperty(x => x.BerAzon, "BER_AZON")
                .KeyProperty(x => x.Tetel, "TETEL");
            Map(x => x.AdatCsoport).Column("ADAT_CSOPORT").Not.Nullable().Precision(10);
            Map(x => x.AdatKod).Column("ADAT_KOD").Not.Nullable().Precision(10);
            Map(x => x.Kezd).Column("KEZD").Not.Nullable().Length(8);
            Map(x => x.Vege).Column("VEGE").Not.Nullable().Length(8);
            Map(x => x.OkmSzama).Column("OKM_SZAMA").Not.Nullable().Length(20);
            Map(x => x.Megjegyzes).Column("MEGJEGYZES").Not.Nullable().Length(50);
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(4);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(8);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(6);
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(4);
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(8);
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(6);
        }
    }
}
