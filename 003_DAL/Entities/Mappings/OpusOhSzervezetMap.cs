/*
 * Maps OpusOhSzervezet onto OH_SZERVEZET, each row holding SZ_CEG and the OpusOhTorzs rows that
 * point to it through SZ_AZON.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusOhSzervezetMap : ClassMap<OpusOhSzervezet>
    {
        public OpusOhSzervezetMap()
        {
            Table("OH_SZERVEZET");
            LazyLoad();
            Id(x => x.SzAzon).GeneratedBy.Native().UnsavedValue(0).Column("SZ_AZON");
            Map(x => x.SzCeg).Column("SZ_CEG");
            // Inverse and lazy: the OpusOhTorzs rows write SZ_AZON themselves, and the list loads
            // on first access.
            HasMany(x => x.OpusOhTorzsList).KeyColumn("SZ_AZON").Inverse().LazyLoad().AsBag();
        }
    }
}
