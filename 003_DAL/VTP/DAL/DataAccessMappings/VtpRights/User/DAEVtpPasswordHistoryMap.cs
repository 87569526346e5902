/*
 * Maps DAEVtpPasswordHistory onto VTP_PASSWORD_HISTORY with lazy loading. PasswordHistoryId is
 * assigned, not generated, so the caller supplies it before saving. UserId and ModUserId are
 * required, while the dates and Password may be null, with Password limited to 50 characters.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.User;

namespace VTP.DAL.DataAccessMappings.VtpRights.User
{
	public class DAEVtpPasswordHistoryMap : ClassMap<DAEVtpPasswordHistory>
	{
		public DAEVtpPasswordHistoryMap()
		{
			this.Table("VTP_PASSWORD_HISTORY");
			base.LazyLoad();
			base.Id(x => x.PasswordHistoryId).GeneratedBy.Assigned().Column("PASSWORD_HISTORY_ID");
			base.Map(x => x.UserId).Column("USER_ID").Not.Nullable().Precision(15);
			base.Map(x => x.DateStart).Column("DATE_START").Length(8);
			base.Map(x => x.DateEnd).Column("DATE_END").Length(8);
			base.Map(x => x.Password).Column("PASSWORD").Length(50);
			base.Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
		}
	}
}
