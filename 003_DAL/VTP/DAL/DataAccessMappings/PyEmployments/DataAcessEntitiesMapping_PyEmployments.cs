/*
 * Maps the JOGVISZONYBER table onto DAEJogviszonyber for NHibernate, with one column per property
 * under a database identity key. Its key column BER_AZON also appears as a plain column in the
 * holiday, pass, BGENERATOR and FOLY_JAR mappings. Every such link is bound with Map rather than
 * References, so NHibernate loads no related rows, and any join between these tables has to be
 * written into queries. Like the other maps, the class is lazily loaded.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyEmployments;

namespace VTP.DAL.DataAccessMappings.PyEmployments
{
  public class DAEJogviszonyberMap : ClassMap<DAEJogviszonyber>
  {
    public DAEJogviszonyberMap()
    {
      Table("JOGVISZONYBER");

      // A proxy of this entity reads its row only when a property is first touched, so that access
      // must happen while the session is open.
      LazyLoad();

      // The database assigns BerAzon on insert, so until then it must stay 0. UnsavedValue(0) is
      // how NHibernate tells a new row from a stored one, and a nonzero value would make it try an
      // update instead of an insert.
      Id(x => x.BerAzon).GeneratedBy.Identity().UnsavedValue(0).Column("BER_AZON").Not.Nullable().Precision(19);
      Map(x => x.UtkKod).Column("UTK_KOD").Length(40);
      Map(x => x.UzemKod).Column("UZEM_KOD").Length(40);
      Map(x => x.Munkaszam).Column("MUNKASZAM").Length(40);
      Map(x => x.EgysegKod).Column("EGYSEG_KOD").Length(40);
      // Columns marked Not.Nullable need a value on every write. The four above without that mark,
      // UTK_KOD through EGYSEG_KOD, may be null.
      Map(x => x.AzonK).Column("AZON_K").Not.Nullable().Precision(19);
      Map(x => x.MvIdotartama).Column("MV_IDOTARTAMA").Not.Nullable().Length(1);
      Map(x => x.ElsoMhely).Column("ELSO_MHELY").Not.Nullable().Precision(10);
      Map(x => x.ElozoMvvege).Column("ELOZO_MVVEGE").Not.Nullable().Length(1);
      Map(x => x.ElozoMvMegszmod).Column("ELOZO_MV_MEGSZMOD").Not.Nullable().Length(1);
      Map(x => x.KBerAzon).Column("K_BER_AZON").Not.Nullable().Precision(10);
      Map(x => x.SzolgIdoKezd).Column("SZOLG_IDO_KEZD").Not.Nullable().Length(1);
      // Length and Precision only describe column size. In this map, lengths run from 1 to 40
      // characters, and precision is 10 for every numeric column except the 19 on BER_AZON and
      // AZON_K.
      Map(x => x.Belepes).Column("BELEPES").Length(8);
      Map(x => x.AlkMod).Column("ALK_MOD").Length(10);
      Map(x => x.ProbaidoVege).Column("PROBAIDO_VEGE").Length(8);
      Map(x => x.ProbaidoNap).Column("PROBAIDO_NAP").Not.Nullable().Precision(10);
      Map(x => x.SzerzodesLejar).Column("SZERZODES_LEJAR").Length(8);
      Map(x => x.Kilepes).Column("KILEPES").Length(8);
      Map(x => x.KilepMod).Column("KILEP_MOD").Not.Nullable().Length(1);
      Map(x => x.FelmondasiIdo).Column("FELMONDASI_IDO").Not.Nullable().Precision(10);
      Map(x => x.KifHely).Column("KIF_HELY").Not.Nullable().Length(1);
      Map(x => x.KifCsoport).Column("KIF_CSOPORT").Not.Nullable().Precision(10);
      Map(x => x.Berezes).Column("BEREZES").Not.Nullable().Precision(10);
      Map(x => x.Szellemi).Column("SZELLEMI").Not.Nullable().Length(1);
      Map(x => x.MhTel).Column("MH_TEL").Not.Nullable().Length(1);
      Map(x => x.AlkIg).Column("ALK_IG").Not.Nullable().Length(1);
      Map(x => x.ErkBiz).Column("ERK_BIZ").Not.Nullable().Length(1);
      Map(x => x.KulfMvEng).Column("KULF_MV_ENG").Not.Nullable().Length(1);
      Map(x => x.SzerzodesSzama).Column("SZERZODES_SZAMA").Not.Nullable().Length(1);
      Map(x => x.FoMunkahely).Column("FO_MUNKAHELY").Not.Nullable().Length(1);
      Map(x => x.MegbizJogcim).Column("MEGBIZ_JOGCIM").Not.Nullable().Length(1);
      Map(x => x.MunkavegzTipus).Column("MUNKAVEGZ_TIPUS").Not.Nullable().Precision(10);
      Map(x => x.FolyTipus).Column("FOLY_TIPUS").Not.Nullable().Precision(10);
      Map(x => x.SzerzodesOssz).Column("SZERZODES_OSSZ").Not.Nullable().Precision(10);
      Map(x => x.HaviOssz).Column("HAVI_OSSZ").Not.Nullable().Precision(10);
      Map(x => x.Jogdij).Column("JOGDIJ").Not.Nullable().Precision(10);
      Map(x => x.SzamfJogdij).Column("SZAMF_JOGDIJ").Not.Nullable().Precision(10);
      Map(x => x.MunkaDij).Column("MUNKA_DIJ").Not.Nullable().Precision(10);
      Map(x => x.SzamfMdij).Column("SZAMF_MDIJ").Not.Nullable().Precision(10);
      Map(x => x.SzerzSzemelyi).Column("SZERZ_SZEMELYI").Not.Nullable().Precision(10);
      Map(x => x.SzamfSzemelyi).Column("SZAMF_SZEMELYI").Not.Nullable().Precision(10);
      Map(x => x.SzamfOssz).Column("SZAMF_OSSZ").Not.Nullable().Precision(10);
      Map(x => x.KifizOssz).Column("KIFIZ_OSSZ").Not.Nullable().Precision(10);
      Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
      Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
      Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
      // FluentNHibernate does not care about the order of calls in the chain, so putting
      // Not.Nullable before Column gives the same mapping as the other lines.
      Map(x => x.Targyho).Not.Nullable().Column("TARGYHO").Length(1);
      Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(1);
      Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(1);
      Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(1);
      Map(x => x.Valtozott).Column("VALTOZOTT").Not.Nullable().Precision(10);
      Map(x => x.MnypJelent).Column("MNYP_JELENT").Not.Nullable().Length(1);
      Map(x => x.MkRend).Column("MK_REND").Not.Nullable().Length(1);
      Map(x => x.Koltsegh).Column("KOLTSEGH").Not.Nullable().Length(1);
      // UT_LED_MNAP is one of the few columns left nullable. The others are BELEPES, ALK_MOD,
      // PROBAIDO_VEGE, SZERZODES_LEJAR, KILEPES and the four at the top of the map.
      Map(x => x.UtLedMnap).Column("UT_LED_MNAP").Length(8);
      Map(x => x.JogcKod).Column("JOGC_KOD").Not.Nullable().Length(1);
      Map(x => x.Ekod).Column("EKOD").Not.Nullable().Length(1);
      Map(x => x.Szamfejt).Column("SZAMFEJT").Not.Nullable().Length(1);
      Map(x => x.Feor2).Column("FEOR2").Not.Nullable().Length(1);
      Map(x => x.BoAzon).Column("BO_AZON").Not.Nullable().Precision(10);
      Map(x => x.FolyKezd).Column("FOLY_KEZD").Not.Nullable().Length(1);
      Map(x => x.TorzsKezd).Column("TORZS_KEZD").Not.Nullable().Length(1);
      Map(x => x.JuKezd).Column("JU_KEZD").Not.Nullable().Length(1);
      Map(x => x.JbKezd).Column("JB_KEZD").Not.Nullable().Length(1);
      // KARTYASZAM has the same length of 10 as ALK_MOD, but unlike it is required, so every row
      // needs a value here.
      Map(x => x.Kartyaszam).Column("KARTYASZAM").Not.Nullable().Length(10);
    }
  }
}
