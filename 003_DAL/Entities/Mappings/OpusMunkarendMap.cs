/*
 * Maps OpusMunkarend onto MUNKAREND, keyed by MK_REND and DATUM together, so the class must
 * override Equals and GetHashCode over both. The M_NEV row's OpusMunakrendList is the inverse
 * collection over MK_REND.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusMunkarendMap : ClassMap<OpusMunkarend>
    {
        public OpusMunkarendMap()
        {
            Table("MUNKAREND");
            LazyLoad();
            // One row per work schedule (MK_REND) and day (DATUM).
            CompositeId()
                .KeyProperty(x => x.MkRend, "MK_REND")
                .KeyProperty(x => x.Datum, "DATUM");
            // Read-only, since MK_REND is written as part of the key; the reference only loads the
            // M_NEV row with the same MK_REND.
            References(x => x.OpusMNev).Column("MK_REND").Not.Insert().Not.Update();
            Map(x => x.Ev).Column("EV");
            Map(x => x.Jelleg).Column("JELLEG");
            Map(x => x.Ora).Column("ORA");
            Map(x => x.Targyho).Column("TARGYHO");
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.TorHo).Column("TOR_HO");
            Map(x => x.MgTor).Column("MG_TOR");
            Map(x => x.TorDat).Column("TOR_DAT");
            Map(x => x.UtElszHo).Column("UT_ELSZ_HO");
            Map(x => x.UtModHo).Column("UT_MOD_HO");
            Map(x => x.TorElsz).Column("TOR_ELSZ");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.TkodSorszam).Column("TKOD_SORSZAM");
            // NapJellege is computed from Jelleg: not persisted.
        }
    }
}
