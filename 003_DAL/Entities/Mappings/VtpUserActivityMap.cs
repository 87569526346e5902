/*
 * Maps VTP_USER_ACTIVITY rows to VtpUserActivity, a record of one user attempt with its type, its
 * result, the IP address and modification details.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserActivityMap : ClassMap<VtpUserActivity>
    {
        public VtpUserActivityMap()
        {
            Table("VTP_USER_ACTIVITY");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("ID");
            // UserId is a plain column, not a reference, and USER_NAME is stored beside it, so a
            // row keeps its name even when no matching user exists.
            Map(x => x.UserId).Column("USER_ID");
            Map(x => x.UserName).Column("USER_NAME").Length(200);
            Map(x => x.AttemptType).Column("ATTEMPT_TYPE");
            Map(x => x.Result).Column("RESULT");
            Map(x => x.UserIp).Column("USER_IP").Length(46);
            Map(x => x.ModDate).Column("MOD_DATE").Length(20);
            Map(x => x.ModUserName).Column("MOD_USER_NAME").Length(200);
        }
    }
}
