/*
 * Maps DAEVtpUserHasEgyseg to table VTP_USER_HAS_EGYSEG with lazy loading, a non-null ID key with
 * no generator given here, and required USER_ID and EXT_ID columns, all of precision 15.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.UserRight;
using System;
using System.Linq.Expressions;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserRight
{
    public class DAEVtpUserHasEgysegMap : ClassMap<DAEVtpUserHasEgyseg>
    {
        public DAEVtpUserHasEgysegMap()
        {
            Table("VTP_USER_HAS_EGYSEG");
			LazyLoad();
			Id(x => x.Id).Column("ID").Not.Nullable().Precision(15);
			Map(x => x.UserId).Column("USER_ID").Not.Nullable().Precision(15);
			Map(x => x.ExtId).Column("EXT_ID").Not.Nullable().Precision(15);
        }
    }
}
