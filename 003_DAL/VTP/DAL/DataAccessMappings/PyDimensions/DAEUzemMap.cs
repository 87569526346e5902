/*
 * Maps the DAEUzem entity to the UZEM table, keyed by a caller-assigned UzemKod of up to 40
 * characters.
 */
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.PyDimensions
{
    public class DAEUzemMap : ClassMap<VTP.DAL.DataAccessEntities.PyDimensions.DAEUzem>
    {
        public DAEUzemMap()
        {
            Table("UZEM");
            LazyLoad();
            // With assigned generation NHibernate never creates the key, so UzemKod has to be set
            // before saving.
            Id(x => x.UzemKod).GeneratedBy.Assigned().Column("UZEM_KOD").Not.Nullable().Length(40);
            Map(x => x.Nev).Column("NEV").Not.Nullable().Length(250);
            Map(x => x.Cim).Column("CIM").Not.Nullable().Length(1);
            Map(x => x.Szamla).Column("SZAMLA").Not.Nullable().Length(1);
            Map(x => x.Megjegyzes).Column("MEGJEGYZES").Not.Nullable().Length(1);
            // ERV_KEZD and ERV_VEGE are the only optional columns, each limited to 8 characters.
            Map(x => x.ErvKezd).Column("ERV_KEZD").Length(8);
            Map(x => x.ErvVege).Column("ERV_VEGE").Length(8);
            Map(x => x.Tipus).Column("TIPUS").Not.Nullable().Length(1);
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
        }
    }
}
