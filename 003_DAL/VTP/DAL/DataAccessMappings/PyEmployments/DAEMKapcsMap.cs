/*
 * Maps DAEMKapcs onto M_KAPCS with lazy loading. A row is identified by three key columns
 * together, and every other column is required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyEmployments;

namespace VTP.DAL.DataAccessMappings.PyEmployments
{
    /// <summary>
    /// Dolgozó személyes adatai tábla mapping osztálya
    /// </summary>
    public class DAEMKapcsMap : ClassMap<DAEMKapcs>
    {
        public DAEMKapcsMap()
        {
            Table("M_KAPCS");
            LazyLoad();

            // A row is keyed by the combination of SORSZAM, BER_AZON and MK_REND, so getting or
            // saving a row needs all three values. None of them is generated.
            CompositeId()
                    .KeyProperty(x => x.Sorszam, "SORSZAM")
                    .KeyProperty(x => x.BerAzon, "BER_AZON")
                    .KeyProperty(x => x.MkRend, "MK_REND");
            // Every mapped column from here on is Not.Nullable, so each property needs a value
            // before an insert or update. This includes the date strings of at most 8 characters.
            Map(x => x.Tipus).Column("TIPUS").Not.Nullable().Length(4);
            Map(x => x.ErvKezd).Column("ERV_KEZD").Not.Nullable().Length(8);
            Map(x => x.ErvVege).Column("ERV_VEGE").Not.Nullable().Length(8);
            Map(x => x.ErvVege2).Column("ERV_VEGE2").Not.Nullable().Length(8);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(6);
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(6);
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(4);
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(8);
            Map(x => x.UtElszHo).Column("UT_ELSZ_HO").Not.Nullable().Length(6);
            // TOR_ELSZ is the only column here mapped with a precision instead of a length.
            Map(x => x.TorElsz).Column("TOR_ELSZ").Not.Nullable().Precision(53);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(4);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(8);
        }
    }
}
