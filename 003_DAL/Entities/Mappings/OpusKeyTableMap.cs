/*
 * Maps OpusKeyTable onto KEY_TABLE, one row per KT_KOD holding KT_NEXT_KEY and a description of up
 * to 80 characters.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusKeyTableMap : ClassMap<OpusKeyTable>
    {
        public OpusKeyTableMap()
        {
            Table("KEY_TABLE");
            LazyLoad();
            // Assigned: the caller supplies KT_KOD.
            Id(x => x.KtKod).GeneratedBy.Assigned().Column("KT_KOD");
            Map(x => x.KtNextKey).Column("KT_NEXT_KEY");
            Map(x => x.KtLeiras).Column("KT_LEIRAS").Length(80);
        }
    }
}
