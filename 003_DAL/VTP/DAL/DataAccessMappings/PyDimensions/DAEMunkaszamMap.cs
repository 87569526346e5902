/*
 * Maps DAEMunkaszam to the MUNKASZAM table, keyed by the MUNKASZAM string itself rather than a
 * numeric id. ERV_KEZD and ERV_VEGE are optional eight-character strings, and every other column,
 * NEV included, is required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyDimensions;

namespace VTP.DAL.DataAccessMappings.PyDimensions
{
    public class DAEMunkaszamMap : ClassMap<DAEMunkaszam>
    {
        public DAEMunkaszamMap()
        {
            Table("MUNKASZAM");
            LazyLoad();
            // The row key is the code string of up to 40 characters, so changing Munkaszam means
            // pointing at a different row.
            Id(x => x.Munkaszam).Column("MUNKASZAM").Not.Nullable().Length(40);
            Map(x => x.Nev).Column("NEV").Not.Nullable().Length(250);
            Map(x => x.ErvKezd).Column("ERV_KEZD").Length(8);
            Map(x => x.ErvVege).Column("ERV_VEGE").Length(8);
            Map(x => x.EgysegSzur).Column("EGYSEG_SZUR").Not.Nullable().Length(1);
            Map(x => x.FokonyvSzla).Column("FOKONYV_SZLA").Not.Nullable().Length(1);
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(1);
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(1);
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(1);
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(1);
            // SORSZAM is a required number of precision 10 and is not part of the key.
            Map(x => x.Sorszam).Column("SORSZAM").Not.Nullable().Precision(10);
        }
    }
}
