/*
 * Maps OpusJogvtort onto JOGVTORT, a row numbered by SORSZAM under an employment (BER_AZON). It
 * repeats many JOGVISZONYBER columns with the same lengths and adds KEZD, VEGE, HIV_SORSZ and six
 * AKOD columns. Only BER_AZON is mapped as an association, and it is read-only.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusJogvtortMap : ClassMap<OpusJogvtort>
    {
        public OpusJogvtortMap()
        {
            Table("JOGVTORT");
            LazyLoad();
            // Same generator as DAEJogvtortMap (shared table).
            Id(x => x.Sorszam).GeneratedBy.Identity().UnsavedValue(0).Column("SORSZAM");
            Map(x => x.BerAzon).Column("BER_AZON");
            // Read-only: BerAzon writes BER_AZON, and the employment's OpusJogvtortList reads rows
            // back through the same column.
            References(x => x.OpusJogviszonyber).Column("BER_AZON").Not.Insert().Not.Update();
            Map(x => x.UtkKod).Column("UTK_KOD").Length(40);
            Map(x => x.UzemKod).Column("UZEM_KOD").Length(40);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Length(40);
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Length(40);
            // AZON_K is a plain value here, whereas JOGVISZONYBER reaches it through OpusTorzs, so
            // no person record is loaded with this row.
            Map(x => x.AzonK).Column("AZON_K");
            Map(x => x.MvIdotartama).Column("MV_IDOTARTAMA");
            Map(x => x.AlkMod).Column("ALK_MOD").Length(10);
            Map(x => x.SzerzodesLejar).Column("SZERZODES_LEJAR").Length(8);
            Map(x => x.KifHely).Column("KIF_HELY");
            Map(x => x.Berezes).Column("BEREZES");
            Map(x => x.Szellemi).Column("SZELLEMI");
            Map(x => x.Feor).Column("FEOR");
            // KEZD and VEGE are 8 characters; ALK_MOD above is 10 and SZERZODES_LEJAR is 8, as on
            // JOGVISZONYBER.
            Map(x => x.Kezd).Column("KEZD").Length(8);
            Map(x => x.Vege).Column("VEGE").Length(8);
            Map(x => x.HivSorsz).Column("HIV_SORSZ");
            Map(x => x.MkRend).Column("MK_REND");
            Map(x => x.Koltsegh).Column("KOLTSEGH");
            Map(x => x.Ekod).Column("EKOD");
            Map(x => x.AKOD1).Column("AKOD1");
            Map(x => x.AKOD2).Column("AKOD2");
            Map(x => x.AKOD3).Column("AKOD3");
            Map(x => x.AKOD4).Column("AKOD4");
            Map(x => x.AKOD5).Column("AKOD5");
            Map(x => x.AKOD6).Column("AKOD6");
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.Targyho).Column("TARGYHO");
            Map(x => x.TorHo).Column("TOR_HO");
            Map(x => x.MgTor).Column("MG_TOR");
            Map(x => x.TorDat).Column("TOR_DAT");
            Map(x => x.Feor2).Column("FEOR2");
            Map(x => x.BoAzon).Column("BO_AZON");
            // ModifiedByImport is an in-memory flag of the import: not persisted.
        }
    }
}
