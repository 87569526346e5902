/*
 * Maps OpusOhEmailLista onto OH_EMAIL_LISTA, one EM_CIM of up to 128 characters per EM_AZON, owned
 * by an OpusOhTorzs row.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusOhEmailListaMap : ClassMap<OpusOhEmailLista>
    {
        public OpusOhEmailListaMap()
        {
            Table("OH_EMAIL_LISTA");
            LazyLoad();
            // Native lets the dialect pick the generator, and an EmAzon of 0 marks an unsaved row.
            Id(x => x.EmAzon).GeneratedBy.Native().UnsavedValue(0).Column("EM_AZON");
            Map(x => x.EmAkAzon).Column("EM_AK_AZON");
            Map(x => x.EmCim).Column("EM_CIM").Length(128);
            Map(x => x.EmJgAzon).Column("EM_JG_AZON");
            // The owner (OH_TORZS.DG_AZON); column named like EM_AK_AZON / EM_JG_AZON.
            References(x => x.OpusOhTorzs).Column("EM_DG_AZON");
        }
    }
}
