/*
 * Maps the JOGCIMEK table to DAEJogcimek for Fluent NHibernate with lazy loading, keyed by
 * jogcim_kod with no generator declared.
 */
using System;
using VTP.DAL.DataAccessEntities.PyDictionaries;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.PyDictionaries
{
    public class DAEJogcimekMap : ClassMap<DAEJogcimek>
    {
        public DAEJogcimekMap()
        {
            Table("JOGCIMEK");
            LazyLoad();

            Id(x => x.JogcimKod)
            .Column("jogcim_kod")
            .Length(40);
            // nev is the only optional column, up to 250 characters; the five that follow are
            // not-null and declared with length 1.
            Map(x => x.Nev)
            .Length(250)
            .Column("nev");
            Map(x => x.NevEn)
            .Length(1)
            .Column("nev_en")
            .Not.Nullable();
            Map(x => x.ErvKezd)
            .Length(1)
            .Column("erv_kezd")
            .Not.Nullable();
            Map(x => x.ErvVege)
            .Length(1)
            .Column("erv_vege")
            .Not.Nullable();
            Map(x => x.VonTip)
            .Length(1)
            .Column("von_tip")
            .Not.Nullable();
            Map(x => x.NevBe)
            .Length(1)
            .Column("nev_be")
            .Not.Nullable();
        }
    }
}
