/*
 * Maps the ELOFELD_ELFOGAD table for Fluent NHibernate with lazy loading, and every non-key column
 * is required.
 */
using System;
using VTP.DAL.DataAccessEntities;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEElofeldElfogadMap : ClassMap<DAEElofeldElfogad>
    {
        public DAEElofeldElfogadMap()
        {
            Table("ELOFELD_ELFOGAD");
            LazyLoad();

            // With Identity generation the database supplies EfeAzon, so its value is known only
            // after the row is inserted.
            Id(x => x.EfeAzon).GeneratedBy.Identity()
                .Column("EFE_AZON");
            Map(x => x.EfxAzon)
                .Column("EFX_AZON")
                .Not.Nullable()
                .Precision(10);
            // The string columns below are bounded to 1, 12 and 8 characters.
            Map(x => x.Elfogadva)
                .Column("ELFOGADVA")
                .Not.Nullable()
                .Length(1);
            Map(x => x.Mg)
                .Column("MG")
                .Not.Nullable()
                .Length(12);
            Map(x => x.MgDat)
                .Column("MG_DAT")
                .Not.Nullable()
                .Length(8);
        }
    }
}
