/*
 * Maps OpusBerHianyzas to BER_HIANYZAS with a native SORSZAM key, thirteen scalar columns that are
 * all declared not nullable, and a read-only reference to OpusJogviszonyber.
 */
using System;
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class BerHianyzasMap : ClassMap<OpusBerHianyzas>
    {
        public BerHianyzasMap()
        {
            Table("BER_HIANYZAS");
            LazyLoad();

            Id(x => x.Sorszam).GeneratedBy.Native().Column("SORSZAM").UnsavedValue(0);

            Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable();
            Map(x => x.AzonK).Column("AZON_K").Not.Nullable();
            Map(x => x.HiOka).Column("HI_OKA").Not.Nullable();
            Map(x => x.HKezd).Column("H_KEZD").Not.Nullable();
            Map(x => x.HVege).Column("H_VEGE").Not.Nullable();
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable();
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable();
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable();
            Map(x => x.Mg).Column("MG").Not.Nullable();
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable();
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable();
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable();
            Map(x => x.TorElsz).Column("TOR_ELSZ").Not.Nullable();

            // BER_AZON is mapped twice, as the scalar BerAzon and as this reference. Not.Insert
            // and Not.Update keep the reference out of INSERT and UPDATE statements, so the column
            // is written only through BerAzon and NHibernate accepts the repeated column.
            References(x => x.OpusJogviszonyber)
                .Column("BER_AZON")
                .Not.Insert()
                .Not.Update();
        }
    }
}
