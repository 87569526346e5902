/*
 * Maps DAEMNev to table M_NEV; the MkRend key is assigned, so it must be set before saving, and
 * both text columns are required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;


namespace VTP.DAL.DataAccessMappings
{
    public class DAEMNevMap : ClassMap<DAEMNev>
    {
        public DAEMNevMap()
        {
            Table("M_NEV");
            LazyLoad();


            this.Id(x => x.MkRend).GeneratedBy.Assigned().Column("MK_REND");
            this.Map(x => x.Nev).Column("NEV").Not.Nullable().Length(30);
            this.Map(x => x.Tipus).Column("TIPUS").Not.Nullable().Length(4);
        }
    }
}
