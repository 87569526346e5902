/*
 * Maps the FOLY_JAR table onto DAEFolyJar, with a key the database fills in on insert and one
 * column per property.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyEmployments;

namespace VTP.DAL.DataAccessMappings.PyEmployments
{
  public class DAEFolyJarMap : ClassMap<DAEFolyJar>
  {
    public DAEFolyJarMap()
    {
      Table("FOLY_JAR");

      LazyLoad();

      // Identity means the key comes back from the database after the insert, and UnsavedValue(0)
      // makes an entity that still holds 0 count as new.
      Id(x => x.TetelFoly).GeneratedBy.Identity().UnsavedValue(0).Column("TETEL_FOLY").Not.Nullable().Precision(19);
      Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable().Precision(19);
      Map(x => x.JogcimKod).Column("JOGCIM_KOD").Length(40);
      Map(x => x.JogcimKezd).Column("JOGCIM_KEZD").Length(8);
      Map(x => x.JogcimVege).Column("JOGCIM_VEGE").Not.Nullable().Length(1);
      Map(x => x.JogcimVege2).Column("JOGCIM_VEGE2").Length(8);
      // Precision 18 with scale 4 allows 14 digits before the point and 4 after, for example
      // 12345678901234.5678.
      Map(x => x.Ertek).Column("ERTEK").Not.Nullable().Precision(18).Scale(4);
      Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
      Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
      Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
    }
  }
}
