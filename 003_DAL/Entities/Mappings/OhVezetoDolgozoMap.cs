/*
 * Maps OhVezetoDolgozo onto OH_VEZETO_DOLGOZO, where each row pairs VEZ_USER_ID with DOLG_USER_ID
 * from an ERV_KEZD onward. The key columns are written through the scalar key properties and read
 * back as user objects through the two references. Because the key is composite, the class must
 * override Equals and GetHashCode over all three key properties.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OhVezetoDolgozoMap : ClassMap<OhVezetoDolgozo>
    {
        public OhVezetoDolgozoMap()
        {
            Table("OH_VEZETO_DOLGOZO");
            LazyLoad();
            // Same key as DAEOhVezetoDolgozoMap.
            CompositeId()
                .KeyProperty(x => x.VezUserId, "VEZ_USER_ID")
                .KeyProperty(x => x.DolgUserId, "DOLG_USER_ID")
                .KeyProperty(x => x.ErvKezd, "ERV_KEZD");
            Map(x => x.VezAzonK).Column("VEZ_AZON_K");
            Map(x => x.DolgBerAzon).Column("DOLG_BER_AZON");
            Map(x => x.ErvVege).Column("ERV_VEGE").Length(8);
            Map(x => x.ModUser).Column("MOD_USER");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.DsAzon).Column("DS_AZON");
            // VtpUser.OpusBeosztottList (VEZ_USER_ID) and VtpUser.OpusVezetoList (DOLG_USER_ID) are the other sides.
            References(x => x.VezetoUser).Column("VEZ_USER_ID").Not.Insert().Not.Update();
            // Both references share their columns with key properties, so they are read-only:
            // otherwise NHibernate would list each column twice in INSERT and UPDATE. Changing a
            // referenced user does not change the row's key.
            References(x => x.DolgozoUser).Column("DOLG_USER_ID").Not.Insert().Not.Update();
        }
    }
}
