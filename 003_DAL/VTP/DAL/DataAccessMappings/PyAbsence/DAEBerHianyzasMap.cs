/*
 * Maps DAEBerHianyzas to the BER_HIANYZAS table with Fluent NHibernate, keyed by three columns
 * together. Each key column is mapped twice: once in the composite id and once as a read-only
 * property. That way it can be queried by name, while only the id writes it.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyAbsence;

namespace VTP.DAL.DataAccessMappings.PyAbsence
{
    public class DAEBerHianyzasMap : ClassMap<DAEBerHianyzas>
    {
        public DAEBerHianyzasMap()
        {
            Table("BER_HIANYZAS");
            // LazyLoad lets NHibernate hand out proxies for this entity, and those proxies must be
            // able to override its mapped members.
            LazyLoad();
            // A row is identified only by the combination of BER_AZON, SORSZAM and AZON_K, so two
            // rows may share any one or two of these values.
            CompositeId()
                .KeyProperty(x => x.BerAzon, "BER_AZON")
                .KeyProperty(x => x.Sorszam, "SORSZAM")
                .KeyProperty(x => x.AzonK, "AZON_K");
            // Not.Insert and Not.Update stop NHibernate from writing BER_AZON a second time, since
            // the composite id already writes it. Without them, the insert would list the column
            // twice.
            Map(x => x.BerAzon).Column("BER_AZON").Not.Insert().Not.Update().Not.Nullable().Precision(19);
            Map(x => x.Sorszam).Column("SORSZAM").Not.Insert().Not.Update().Not.Nullable().Precision(19);
            Map(x => x.AzonK).Column("AZON_K").Not.Insert().Not.Update().Not.Nullable().Precision(19);
            Map(x => x.HiOka).Column("HI_OKA").Length(40);
            Map(x => x.HKezd).Column("H_KEZD").Length(8);
            Map(x => x.HVege).Column("H_VEGE").Length(8);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(1);
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(1);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(1);
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(1);
            Map(x => x.TorElsz).Column("TOR_ELSZ").Not.Nullable().Precision(10);
            Map(x => x.UtkKod).Column("UTK_KOD").Not.Nullable().Length(1);
            Map(x => x.UzemKod).Column("UZEM_KOD").Not.Nullable().Length(1);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Not.Nullable().Length(1);
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Not.Nullable().Length(1);
            Map(x => x.HiOra).Column("HI_ORA").Not.Nullable().Precision(10);
            Map(x => x.HiMnap).Column("HI_MNAP").Not.Nullable().Precision(10);
            // HI_SZAM_MNAP is the one nullable numeric column here and keeps up to 4 digits after
            // the point, for example 12.5000 within 18 digits in total.
            Map(x => x.HiSzamMnap).Column("HI_SZAM_MNAP").Precision(18).Scale(4);
            Map(x => x.HiKezdHo).Column("HI_KEZD_HO").Not.Nullable().Length(1);
            Map(x => x.ModStatusz).Column("MOD_STATUSZ").Not.Nullable().Precision(10);
        }
    }
}
