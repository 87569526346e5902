/*
 * Maps DAEAdatKod to ADAT_KOD with a composite key of ADAT_CSOPORT and ADAT_KOD, the same pair the
 * entity's Equals and GetHashCode compare. The other columns are mapped with their lengths and
 * nullability.
 */
using System;
using VTP.DAL.DataAccessEntities.PyDictionaries;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.PyDictionaries
{
    public class DAEAdatKodMap : ClassMap<DAEAdatKod>
    {
        public DAEAdatKodMap()
        {
            Table("ADAT_KOD");
            LazyLoad();
            // A composite id has no generator, so both key parts must be set before saving, and
            // NHibernate relies on the entity's Equals and GetHashCode to identify instances with
            // this key.
            CompositeId()
                .KeyProperty(x => x.AdatCsoport, "ADAT_CSOPORT")
                .KeyProperty(x => x.AdatKod, "ADAT_KOD");
            // The two key columns are mapped a second time as plain properties. Not.Insert and
            // Not.Update mean insert and update statements write each column only through the
            // composite id, never twice.
            Map(x => x.AdatCsoport).Column("ADAT_CSOPORT").Not.Insert().Not.Update().Not.Nullable().Precision(19);
            Map(x => x.AdatKod).Column("ADAT_KOD").Not.Insert().Not.Update().Not.Nullable().Precision(19);
            Map(x => x.Nev).Column("NEV").Not.Nullable().Length(250);
            Map(x => x.ErvKezd).Column("ERV_KEZD").Length(8);
            Map(x => x.ErvVege).Column("ERV_VEGE").Length(8);
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
            Map(x => x.Compid).Column("CompId").Precision(19);
            Map(x => x.SKod).Column("S_KOD").Not.Nullable().Length(1);
            Map(x => x.Torolheto).Column("TOROLHETO").Not.Nullable().Length(1);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(1);
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(1);
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(1);
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(1);
        }
    }
}
