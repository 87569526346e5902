/*
 * Maps OpusEgyseg to the EGYSEG table, keyed by EgysegKod, with every scalar column required and
 * two lazily loaded child lists joined on EGYSEG_KOD.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class EgysegMap : ClassMap<OpusEgyseg>
    {
        public EgysegMap()
        {
            Table("EGYSEG");

            LazyLoad();
            // Assigned means NHibernate never generates this key: EgysegKod must be set before the
            // object is saved.
            Id(x => x.EgysegKod).GeneratedBy.Assigned().Column("EGYSEG_KOD");
            Map(x => x.Nev).Column("NEV").Not.Nullable();
            Map(x => x.BankSzlasz).Column("BANK_SZLASZ").Not.Nullable();
            Map(x => x.Cim).Column("CIM").Not.Nullable();
            Map(x => x.Megye).Column("MEGYE").Not.Nullable();
            Map(x => x.FelEgyseg).Column("FEL_EGYSEG").Not.Nullable();
            Map(x => x.KifHely).Column("KIF_HELY").Not.Nullable();
            Map(x => x.KifCsoport).Column("KIF_CSOPORT").Not.Nullable();
            Map(x => x.ErvKezd).Column("ERV_KEZD").Not.Nullable();
            Map(x => x.ErvVege).Column("ERV_VEGE").Not.Nullable();
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable();
            Map(x => x.Mg).Column("MG").Not.Nullable();
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable();
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable();
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable();
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable();
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable();
            // Inverse puts ownership of EGYSEG_KOD on the child side, so adding to or removing
            // from this list alone writes nothing; the child's own reference must change. AsBag
            // keeps no order and allows duplicates.
            HasMany(x => x.VtpJogEgysegList)
               .Inverse()
                .LazyLoad()
               .Generic()
               .KeyColumn("EGYSEG_KOD")
               .AsBag();
            HasMany(x => x.JogviszonyberList)
                .Inverse()
                 .LazyLoad()
                .Generic()
                .KeyColumn("EGYSEG_KOD")
                .AsBag();
        }
    }

}
