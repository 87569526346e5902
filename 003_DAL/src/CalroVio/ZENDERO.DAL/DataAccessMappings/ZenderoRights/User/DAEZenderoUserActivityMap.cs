using System;

using FluentNHibernate.Mapping;
using ZENDERO.DAL.DataAccessEntities.ZenderoRights.User;

namespace ZENDERO.DAL.DataAccessMappings.ZenderoRights.User
{
    public class DAEZenderoUserActivityMap : ClassMap<DAEZenderoUserActivity>
    {
        public DAEZenderoUserActivityMap()
        {
            this.Table("ZENDERO_USER_ACTIVITY");
            this.LazyLoad();

            Id(x => x.Id).GeneratedBy.Identity().Column("ID");
            Map(x => x.UserId).Column("USER_ID").Precision(15);
            Map(x => x.UserName).Column("USER_NAME").Length(200).Not.Nullable();
            Map(x => x.AttemptType).Column("ATTEMPT_TYPE").Precision(10).Not.Nullable();
            Map(x => x.Result).Column("RESULT").Precision(10).Not.Nullable();
            Map(x => x.UserIp).Column("USER_IP").Length(46).Not.Nullable();
            Map(x => x.ModDate).Column("MOD_DATE").Length(20).Not.Nullable();
            Map(x => x.ModUserName).Column("MOD_USER_NAME").Length(200);
        }
    }
}
