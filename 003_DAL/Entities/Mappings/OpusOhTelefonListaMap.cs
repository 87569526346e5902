/*
 * Maps OpusOhTelefonLista onto OH_TELEFON_LISTA, one TF_SZAM and TF_NEV per TF_AZON, owned by an
 * OpusOhTorzs row through TF_DG_AZON.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusOhTelefonListaMap : ClassMap<OpusOhTelefonLista>
    {
        public OpusOhTelefonListaMap()
        {
            Table("OH_TELEFON_LISTA");
            LazyLoad();
            // Native lets the dialect pick the generator, and a TfAzon of 0 marks an unsaved row.
            Id(x => x.TfAzon).GeneratedBy.Native().UnsavedValue(0).Column("TF_AZON");
            Map(x => x.TfAkAzon).Column("TF_AK_AZON");
            Map(x => x.TfSzam).Column("TF_SZAM");
            Map(x => x.TfJgAzon).Column("TF_JG_AZON");
            Map(x => x.TfNev).Column("TF_NEV");
            // The owner (OH_TORZS.DG_AZON); column named like TF_AK_AZON / TF_JG_AZON.
            References(x => x.OpusOhTorzs).Column("TF_DG_AZON");
        }
    }
}
