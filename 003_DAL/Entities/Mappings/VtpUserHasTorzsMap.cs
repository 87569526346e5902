/*
 * Maps VTP_USER_HAS_TORZS link rows between a user id and a TORZS employee key. The pair is the
 * whole key, so each link can exist only once.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserHasTorzsMap : ClassMap<VtpUserHasTorzs>
    {
        public VtpUserHasTorzsMap()
        {
            Table("VTP_USER_HAS_TORZS");
            LazyLoad();
            CompositeId()
                .KeyProperty(x => x.UserId, "USER_ID")
                .KeyProperty(x => x.TorzsAzonK, "TORZS_AZON_K");
        }
    }
}
