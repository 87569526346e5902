using FluentNHibernate.Mapping;
using System;
using System.Linq.Expressions;
using VTP.DAL.DataAccessEntities.VtpRights.User;

namespace VTP.DAL.DataAccessMappings.VtpRights.User
{
	public class DAEVtpPasswordHistoryMap : ClassMap<DAEVtpPasswordHistory>
	{
		public DAEVtpPasswordHistoryMap()
		{
			this.Table("VTP_PASSWORD_HISTORY");
			base.LazyLoad();
			Expression<Func<DAEVtpPasswordHistory, object>> expression = (DAEVtpPasswordHistory x) => x.PasswordHistoryId;
			base.Id(expression).GeneratedBy.Assigned().Column("PASSWORD_HISTORY_ID");
			Expression<Func<DAEVtpPasswordHistory, object>> expression2 = (DAEVtpPasswordHistory x) => x.UserId;
			base.Map(expression2).Column("USER_ID").Not.Nullable().Precision(15);
			Expression<Func<DAEVtpPasswordHistory, object>> expression3 = (DAEVtpPasswordHistory x) => x.DateStart;
			base.Map(expression3).Column("DATE_START").Length(8);
			Expression<Func<DAEVtpPasswordHistory, object>> expression4 = (DAEVtpPasswordHistory x) => x.DateEnd;
			base.Map(expression4).Column("DATE_END").Length(8);
			Expression<Func<DAEVtpPasswordHistory, object>> expression5 = (DAEVtpPasswordHistory x) => x.Password;
			base.Map(expression5).Column("PASSWORD").Length(50);
			Expression<Func<DAEVtpPasswordHistory, object>> expression6 = (DAEVtpPasswordHistory x) => x.ModUserId;
			base.Map(expression6).Column("MOD_USER_ID").Not.Nullable().Precision(15);
		}
	}
}
