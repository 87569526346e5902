/*
 * Maps OpusJogviszonyber onto JOGVISZONYBER, the row that many of the other maps point to through
 * BER_AZON. It reads its unit through EGYSEG_KOD and its person through AZON_K. The child tables
 * are exposed as lazy, inverse collections, so each child writes its own BER_AZON and the
 * collections only read. HwAttendanceList is narrowed by two session filters, and HwHolidayList is
 * a dictionary keyed by day.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusJogviszonyberMap : ClassMap<OpusJogviszonyber>
    {
        public OpusJogviszonyberMap()
        {
            Table("JOGVISZONYBER");
            LazyLoad();
            // Same generator as DAEJogviszonyberMap (shared table).
            Id(x => x.BerAzon).GeneratedBy.Identity().UnsavedValue(0).Column("BER_AZON");
            // UTK_KOD, UZEM_KOD, MUNKASZAM and EGYSEG_KOD are 40 characters each, the same lengths
            // as on JOGVTORT.
            Map(x => x.UtkKod).Column("UTK_KOD").Length(40);
            Map(x => x.UzemKod).Column("UZEM_KOD").Length(40);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Length(40);
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Length(40);
            // Read-only over EGYSEG_KOD, which EgysegKod writes. To change the unit, set
            // EgysegKod; the reference only loads the unit.
            References(x => x.OpusEgyseg).Column("EGYSEG_KOD").Not.Insert().Not.Update();
            // AZON_K has no scalar mapping, so the column is written from OpusTorzs, and a null
            // OpusTorzs saves a null AZON_K.
            References(x => x.OpusTorzs).Column("AZON_K");
            Map(x => x.MvIdotartama).Column("MV_IDOTARTAMA");
            Map(x => x.ElsoMhely).Column("ELSO_MHELY");
            Map(x => x.ElozoMvvege).Column("ELOZO_MVVEGE");
            Map(x => x.ElozoMvMegszmod).Column("ELOZO_MV_MEGSZMOD");
            Map(x => x.KBerAzon).Column("K_BER_AZON");
            Map(x => x.SzolgIdoKezd).Column("SZOLG_IDO_KEZD");
            // BELEPES, PROBAIDO_VEGE, SZERZODES_LEJAR and KILEPES are 8 characters, and ALK_MOD is
            // 10.
            Map(x => x.Belepes).Column("BELEPES").Length(8);
            Map(x => x.AlkMod).Column("ALK_MOD").Length(10);
            Map(x => x.ProbaidoVege).Column("PROBAIDO_VEGE").Length(8);
            Map(x => x.ProbaidoNap).Column("PROBAIDO_NAP");
            Map(x => x.SzerzodesLejar).Column("SZERZODES_LEJAR").Length(8);
            Map(x => x.Kilepes).Column("KILEPES").Length(8);
            Map(x => x.KilepMod).Column("KILEP_MOD");
            Map(x => x.FelmondasiIdo).Column("FELMONDASI_IDO");
            Map(x => x.KifHely).Column("KIF_HELY");
            Map(x => x.KifCsoport).Column("KIF_CSOPORT");
            Map(x => x.Berezes).Column("BEREZES");
            Map(x => x.Szellemi).Column("SZELLEMI");
            Map(x => x.MhTel).Column("MH_TEL");
            Map(x => x.AlkIg).Column("ALK_IG");
            Map(x => x.ErkBiz).Column("ERK_BIZ");
            Map(x => x.KulfMvEng).Column("KULF_MV_ENG");
            Map(x => x.SzerzodesSzama).Column("SZERZODES_SZAMA");
            Map(x => x.FoMunkahely).Column("FO_MUNKAHELY");
            Map(x => x.MegbizJogcim).Column("MEGBIZ_JOGCIM");
            Map(x => x.MunkavegzTipus).Column("MUNKAVEGZ_TIPUS");
            Map(x => x.FolyTipus).Column("FOLY_TIPUS");
            Map(x => x.SzerzodesOssz).Column("SZERZODES_OSSZ");
            Map(x => x.HaviOssz).Column("HAVI_OSSZ");
            Map(x => x.Jogdij).Column("JOGDIJ");
            Map(x => x.SzamfJogdij).Column("SZAMF_JOGDIJ");
            Map(x => x.MunkaDij).Column("MUNKA_DIJ");
            Map(x => x.SzamfMdij).Column("SZAMF_MDIJ");
            Map(x => x.SzerzSzemelyi).Column("SZERZ_SZEMELYI");
            Map(x => x.SzamfSzemelyi).Column("SZAMF_SZEMELYI");
            Map(x => x.SzamfOssz).Column("SZAMF_OSSZ");
            Map(x => x.KifizOssz).Column("KIFIZ_OSSZ");
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.Targyho).Column("TARGYHO");
            Map(x => x.TorHo).Column("TOR_HO");
            Map(x => x.MgTor).Column("MG_TOR");
            Map(x => x.TorDat).Column("TOR_DAT");
            Map(x => x.Valtozott).Column("VALTOZOTT");
            Map(x => x.MnypJelent).Column("MNYP_JELENT");
            Map(x => x.MkRend).Column("MK_REND");
            Map(x => x.Koltsegh).Column("KOLTSEGH");
            Map(x => x.UtLedMnap).Column("UT_LED_MNAP").Length(8);
            Map(x => x.JogcKod).Column("JOGC_KOD");
            Map(x => x.Ekod).Column("EKOD");
            Map(x => x.Szamfejt).Column("SZAMFEJT");
            Map(x => x.Feor2).Column("FEOR2");
            Map(x => x.BoAzon).Column("BO_AZON");
            Map(x => x.FolyKezd).Column("FOLY_KEZD");
            Map(x => x.TorzsKezd).Column("TORZS_KEZD");
            // Nev and Torzssz are read from OpusTorzs: not persisted.
            // ImpEmplJogv is not mapped: IMP_EMPL_JOGV.BER_AZON points here (no column on this side), and nothing reads it.

            HasMany(x => x.OpusBerHianyzasList).KeyColumn("BER_AZON").Inverse().LazyLoad().AsBag();
            // With Inverse, NHibernate writes no foreign key from the parent's side. Adding a
            // child to one of these lists stores nothing until the child itself is saved with its
            // BER_AZON set. LazyLoad defers each query to the first access, and the session must
            // still be open at that point.
            HasMany(x => x.OpusSzabadsagList).KeyColumn("BER_AZON").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusJogvtortList).KeyColumn("BER_AZON").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusFolyJarList).KeyColumn("BER_AZON").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusElofeldExtList).KeyColumn("BER_AZON").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusMKapcsList).KeyColumn("BER_AZON").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusJogvAdatokList).KeyColumn("BER_AZON").Inverse().LazyLoad().AsBag();
            // FromFilter and ToFilter narrow the rows only when they are enabled on the session
            // before the collection loads. With them off, every attendance row of the employment
            // is loaded.
            HasMany(x => x.HwAttendanceList).KeyColumn("BER_AZON").Inverse().LazyLoad().AsBag()
                .ApplyFilter<FromFilter>().ApplyFilter<ToFilter>();
            // HW_ENTITLEMENT_ASSIGNMENT.ENTITLEMENT_ID holds the BER_AZON (HwEntitlementAssignmentMap).
            HasMany(x => x.HwEntitlementAssignmentList).KeyColumn("ENTITLEMENT_ID").Inverse().LazyLoad().AsBag();
            // HW_DELEGATION.LEGAL_RELATIONSHIP_ID holds the BER_AZON (HwDelegationMap).
            HasMany(x => x.HwDelegationList).KeyColumn("LEGAL_RELATIONSHIP_ID").Inverse().LazyLoad().AsBag();
            // The holidays of the employment, by day (HW_HOLIDAY.DAY, yyyyMMdd).
            HasMany(x => x.HwHolidayList).KeyColumn("BER_AZON").AsMap<string>("DAY").Inverse().LazyLoad();
        }
    }
}
