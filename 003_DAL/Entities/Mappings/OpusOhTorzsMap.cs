/*
 * Maps OH_TORZS rows to OpusOhTorzs: a record with a database-generated DG_AZON that carries
 * AZON_K as a plain value, points to its organisation through SZ_AZON, and exposes its e-mail and
 * phone rows as lazily loaded collections.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusOhTorzsMap : ClassMap<OpusOhTorzs>
    {
        public OpusOhTorzsMap()
        {
            Table("OH_TORZS");
            LazyLoad();
            // An entity whose DgAzon is 0 is treated as new, and the database assigns its key on
            // insert.
            Id(x => x.DgAzon).GeneratedBy.Native().UnsavedValue(0).Column("DG_AZON");
            // AZON_K = TORZS.AZON_K (key of OpusTorzs.OpusOhTorzsList).
            Map(x => x.AzonK).Column("AZON_K");
            Map(x => x.Torzssz).Column("TORZSSZ");
            Map(x => x.Nev).Column("NEV");
            Map(x => x.SzulIdo).Column("SZUL_IDO");
            Map(x => x.Adoszam).Column("ADOSZAM");
            References(x => x.OpusOhSzervezet).Column("SZ_AZON");
            // Inverse: the e-mail and phone rows own EM_DG_AZON and TF_DG_AZON, so adding to these
            // lists by itself writes no key.
            HasMany(x => x.OpusOhEmailListaList).KeyColumn("EM_DG_AZON").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusOhTelefonListaList).KeyColumn("TF_DG_AZON").Inverse().LazyLoad().AsBag();
            // EmailPrimary and PhonePrimary are computed from the lists: not persisted.
        }
    }
}
