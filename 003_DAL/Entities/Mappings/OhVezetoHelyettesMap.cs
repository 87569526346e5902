/*
 * Maps OhVezetoHelyettes onto OH_VEZETO_HELYETTES, which allows at most one row per VH_VEZ_AZON_K
 * and stores the other columns as plain values.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OhVezetoHelyettesMap : ClassMap<OhVezetoHelyettes>
    {
        public OhVezetoHelyettesMap()
        {
            Table("OH_VEZETO_HELYETTES");
            LazyLoad();
            // "PK, FK": the deputy's TORZS.AZON_K, so the value is given, not generated.
            Id(x => x.VhVezAzonK).GeneratedBy.Assigned().Column("VH_VEZ_AZON_K");
            // VH_H_AZON_K is a plain value, not a reference, so reading the row loads no other
            // entity.
            Map(x => x.VhHAzonK).Column("VH_H_AZON_K");
            Map(x => x.VhErvKezd).Column("VH_ERV_KEZD");
            Map(x => x.VhErvVege).Column("VH_ERV_VEGE");
            Map(x => x.VhModUser).Column("VH_MOD_USER");
            Map(x => x.VhModDate).Column("VH_MOD_DATE");
        }
    }
}
