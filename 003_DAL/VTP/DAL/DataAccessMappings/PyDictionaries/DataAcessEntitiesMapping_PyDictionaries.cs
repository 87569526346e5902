/*
 * Maps the BGENERATOR table onto DAEBgenerator, taking the key from BGEN_KULCS and binding each
 * remaining column one to one. Every mapped column is declared not-null with precision 10, except
 * TARGYHO.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyDictionaries;

namespace VTP.DAL.DataAccessMappings.PyDictionaries
{
  public class DAEBgeneratorMap : ClassMap<DAEBgenerator>
  {
    public DAEBgeneratorMap()
    {
      Table("BGENERATOR");

      // With lazy loading, a proxy of this entity fetches its row on first property access, which
      // needs the session to be still open.
      LazyLoad();

      // No generator is named here, so the key follows FluentNHibernate's default for the
      // property's type.
      Id(x => x.BgenKulcs).Column("BGEN_KULCS").Not.Nullable().Precision(10);
      Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable().Precision(10);
      Map(x => x.RendAzon).Column("REND_AZON").Not.Nullable().Precision(10);
      Map(x => x.PartnerKod).Column("PARTNER_KOD").Not.Nullable().Precision(10);
      Map(x => x.AdatCsoport).Column("ADAT_CSOPORT").Not.Nullable().Precision(10);
      Map(x => x.ElszAzon).Column("ELSZ_AZON").Not.Nullable().Precision(10);
      Map(x => x.HianyAzon).Column("HIANY_AZON").Not.Nullable().Precision(10);
      Map(x => x.HnaploAzon).Column("HNAPLO_AZON").Not.Nullable().Precision(10);
      Map(x => x.EsetiAzon).Column("ESETI_AZON").Not.Nullable().Precision(10);
      Map(x => x.FolyAzon).Column("FOLY_AZON").Not.Nullable().Precision(10);
      // TARGYHO is the only column here without Not.Nullable, so it may hold null.
      Map(x => x.Targyho).Column("TARGYHO").Length(6);
      Map(x => x.Kezdes).Column("KEZDES").Not.Nullable().Precision(10);
      Map(x => x.TeljKod).Column("TELJ_KOD").Not.Nullable().Precision(10);
      Map(x => x.TeljSorsz).Column("TELJ_SORSZ").Not.Nullable().Precision(10);
      Map(x => x.MnypSorsz).Column("MNYP_SORSZ").Not.Nullable().Precision(10);
      Map(x => x.MKapcs).Column("M_KAPCS").Not.Nullable().Precision(10);
      Map(x => x.MkRend).Column("MK_REND").Not.Nullable().Precision(10);
      Map(x => x.OraSorszam).Column("ORA_SORSZAM").Not.Nullable().Precision(10);
      Map(x => x.Bonus1).Column("BONUS1").Not.Nullable().Precision(10);
      Map(x => x.Bonus2).Column("BONUS2").Not.Nullable().Precision(10);
    }
  }
}
