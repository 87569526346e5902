/*
 * Maps DAEEgyseg onto the EGYSEG table with Fluent NHibernate. The row is keyed by the EGYSEG_KOD
 * string, and NEV has up to 250 characters. ERV_KEZD and ERV_VEGE are optional strings of up to
 * eight characters. The remaining columns are required single-character strings.
 */
using VTP.DAL.DataAccessEntities.PyDimensions;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.PyDimensions
{
    public class DAEEgysegMap : ClassMap<DAEEgyseg>
    {
        public DAEEgysegMap()
        {
            Table("EGYSEG");
            LazyLoad();

            // The key is a string of up to 40 characters, not a generated number, so each unit is
            // found by the value of its code.
            Id(x => x.EgysegKod).Column("EGYSEG_KOD").Not.Nullable().Length(40);
            
            Map(x => x.Nev).Column("NEV").Not.Nullable().Length(250);
            Map(x => x.ErvKezd).Column("ERV_KEZD").Length(8);
            Map(x => x.ErvVege).Column("ERV_VEGE").Length(8);
            // This and every mapping below it declare a required column of length 1, so an entity
            // saved with null in any of these properties breaks the not-null rule.
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
            Map(x => x.BankSzlasz).Column("BANK_SZLASZ").Not.Nullable().Length(1);
            Map(x => x.Cim).Column("CIM").Not.Nullable().Length(1);
            Map(x => x.Megye).Column("MEGYE").Not.Nullable().Length(1);
            Map(x => x.FelEgyseg).Column("FEL_EGYSEG").Not.Nullable().Length(1);
            Map(x => x.KifHely).Column("KIF_HELY").Not.Nullable().Length(1);
            Map(x => x.KifCsoport).Column("KIF_CSOPORT").Not.Nullable().Length(1);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(1);
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(1);
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(1);
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(1);
        }
    }
}
