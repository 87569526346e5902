/*
 * Maps DAEJogvtort to the JOGVTORT table, with SORSZAM as a database identity key. Only UTK_KOD,
 * UZEM_KOD, MUNKASZAM, EGYSEG_KOD, ALK_MOD, SZERZODES_LEJAR, KEZD and VEGE may be null; every
 * other column is non-null.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyEmployments;

namespace VTP.DAL.DataAccessMappings.PyEmployments
{
    public class DAEJogvtortMap : ClassMap<DAEJogvtort>
    {
        public DAEJogvtortMap()
        {
            Table("JOGVTORT");
            LazyLoad();
            // UnsavedValue(0) makes NHibernate treat an entity whose Sorszam is 0 as new. For that
            // entity, SaveOrUpdate inserts a row and the identity column supplies the number,
            // while any non-zero Sorszam is treated as an existing row and updated.
            Id(x => x.Sorszam).GeneratedBy.Identity().UnsavedValue(0).Column("SORSZAM").Not.Nullable().Precision(19);
            Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable().Precision(19);
            // These four code columns allow null and up to 40 characters, unlike the one-character
            // columns further down.
            Map(x => x.UtkKod).Column("UTK_KOD").Length(40);
            Map(x => x.UzemKod).Column("UZEM_KOD").Length(40);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Length(40);
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Length(40);
            Map(x => x.AzonK).Column("AZON_K").Not.Nullable().Precision(19);
            // Length(1) caps this string column at one character, as it does for the other
            // single-character columns below.
            Map(x => x.MvIdotartama).Column("MV_IDOTARTAMA").Not.Nullable().Length(1);
            Map(x => x.AlkMod).Column("ALK_MOD").Length(10);
            Map(x => x.SzerzodesLejar).Column("SZERZODES_LEJAR").Length(8);
            Map(x => x.KifHely).Column("KIF_HELY").Not.Nullable().Length(1);
            Map(x => x.Berezes).Column("BEREZES").Not.Nullable().Precision(10);
            Map(x => x.Szellemi).Column("SZELLEMI").Not.Nullable().Length(1);
            Map(x => x.Feor).Column("FEOR").Not.Nullable().Length(1);
            Map(x => x.Kezd).Column("KEZD").Length(8);
            Map(x => x.Vege).Column("VEGE").Length(8);
            Map(x => x.HivSorsz).Column("HIV_SORSZ").Not.Nullable().Precision(10);
            Map(x => x.MkRend).Column("MK_REND").Not.Nullable().Length(1);
            Map(x => x.Koltsegh).Column("KOLTSEGH").Not.Nullable().Length(1);
            Map(x => x.Ekod).Column("EKOD").Not.Nullable().Length(1);
            Map(x => x.AKOD1).Column("AKOD1").Not.Nullable().Precision(10);
            Map(x => x.AKOD2).Column("AKOD2").Not.Nullable().Precision(10);
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(1);
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(1);
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(1);
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(1);
            Map(x => x.Feor2).Column("FEOR2").Not.Nullable().Length(1);
            Map(x => x.BoAzon).Column("BO_AZON").Not.Nullable().Precision(10);
            Map(x => x.AKOD3).Column("AKOD3").Not.Nullable().Precision(10);
            Map(x => x.AKOD4).Column("AKOD4").Not.Nullable().Precision(10);
            Map(x => x.AKOD5).Column("AKOD5").Not.Nullable().Precision(10);
            Map(x => x.AKOD6).Column("AKOD6").Not.Nullable().Precision(10);
        }
    }
}
