/*
 * Tells NHibernate, through Fluent NHibernate, how user activity entities persist to the
 * VTP_USER_ACTIVITY table: the constructor names the table, turns on lazy loading and declares the
 * key plus each column's size and nullability.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.User;

namespace VTP.DAL.DataAccessMappings.VtpRights.User
{
    public class DAEVtpUserActivityMap : ClassMap<DAEVtpUserActivity>
    {
        public DAEVtpUserActivityMap()
        {
            this.Table("VTP_USER_ACTIVITY");
            this.LazyLoad();

            // Identity generation leaves the key to the database, so Id is filled in only after
            // the insert.
            Id(x => x.Id).GeneratedBy.Identity().Column("ID");
            // USER_ID may hold null, as may MOD_USER_NAME below; every other mapped column is
            // required.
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
