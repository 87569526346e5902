/*
 * Maps OpusMKapcs onto M_KAPCS, which links an employment (BER_AZON) to a work schedule (MK_REND).
 * The key is SORSZAM, BER_AZON and MK_REND together, so the class must override Equals and
 * GetHashCode over all three. One employment may hold several rows for the same schedule if their
 * SORSZAM values differ.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusMKapcsMap : ClassMap<OpusMKapcs>
    {
        public OpusMKapcsMap()
        {
            Table("M_KAPCS");
            LazyLoad();
            // Same key as DAEMKapcsMap.
            CompositeId()
                .KeyProperty(x => x.Sorszam, "SORSZAM")
                .KeyProperty(x => x.BerAzon, "BER_AZON")
                .KeyProperty(x => x.MkRend, "MK_REND");
            // Both references are read-only because their columns are already written through the
            // key; they only load the employment and the M_NEV row.
            References(x => x.OpusJogviszonyber).Column("BER_AZON").Not.Insert().Not.Update();
            References(x => x.OpusMNev).Column("MK_REND").Not.Insert().Not.Update();
            Map(x => x.Tipus).Column("TIPUS").Length(4);
            // ERV_KEZD, ERV_VEGE and ERV_VEGE2 are 8 characters, and TARGYHO and UT_ELSZ_HO are 6.
            Map(x => x.ErvKezd).Column("ERV_KEZD").Length(8);
            Map(x => x.ErvVege).Column("ERV_VEGE").Length(8);
            Map(x => x.ErvVege2).Column("ERV_VEGE2").Length(8);
            Map(x => x.Targyho).Column("TARGYHO").Length(6);
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.TorHo).Column("TOR_HO").Length(6);
            Map(x => x.MgTor).Column("MG_TOR").Length(4);
            Map(x => x.TorDat).Column("TOR_DAT").Length(8);
            Map(x => x.UtElszHo).Column("UT_ELSZ_HO").Length(6);
            Map(x => x.TorElsz).Column("TOR_ELSZ");
            Map(x => x.Mg).Column("MG").Length(4);
            Map(x => x.MgDat).Column("MG_DAT").Length(8);
            // OpusMunkarendList (IDictionary<string, OpusMunkarend>) is not mapped: nothing reads it, and the
            // MUNKAREND rows hang on M_NEV (OpusMNev.OpusMunakrendList), not on this composite key.
        }
    }
}
