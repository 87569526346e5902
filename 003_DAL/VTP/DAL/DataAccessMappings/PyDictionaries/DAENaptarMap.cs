/*
 * Maps NAPTAR rows keyed by the datum column of length 8, with a year, a two-character type and
 * two required one-character flags.
 */
using System;
using VTP.DAL.DataAccessEntities.PyDictionaries;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.PyDictionaries
{
    public class DAENaptarMap : ClassMap<DAENaptar>
    {
        public DAENaptarMap()
        {
            Table("NAPTAR");
            LazyLoad();

            // No generator is set, so Fluent NHibernate's default for the key's type applies.
            Id(x => x.Datum).Column("datum").Length(8);
            Map(x => x.Ev).Column("ev").Precision(10);
            Map(x => x.Jelleg).Column("jelleg").Length(2);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
        }
    }
}
