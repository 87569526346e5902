/*
 * Maps DAEWpFramePeriodBalanceDetails onto WP_FRAME_PERIOD_BALANCE_DETAILS with lazy loading. The
 * balance values, their codes and the creation data are marked not-null, while the division codes,
 * correction type and deletion columns are left nullable.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpFramePeriod;

namespace VTP.DAL.DataAccessMappings.WpFramePeriod
{
	public class DAEWpFramePeriodBalanceDetailsMap : ClassMap<DAEWpFramePeriodBalanceDetails>
	{
		public DAEWpFramePeriodBalanceDetailsMap()
		{
			this.Table("WP_FRAME_PERIOD_BALANCE_DETAILS");
			base.LazyLoad();
			// The key comes from an identity column. UnsavedValue(0) tells NHibernate that an
			// entity whose id is still 0 is new, so SaveOrUpdate inserts it and reads back the
			// generated ID.
			base.Id(x => x.FramePeriodBalanceId).GeneratedBy.Identity().Column("ID").UnsavedValue(0);
			base.Map(x => x.FramePeriodId).Column("FRAME_PERIOD_ID").Not.Nullable();
			base.Map(x => x.FrameBalanceId).Column("FRAME_BALANCE_ID").Not.Nullable();
			base.Map(x => x.WorkHourBalance).Column("WORK_HOUR_BALANCE").Not.Nullable();
			base.Map(x => x.WorkHourBalanceCode).Column("WORK_HOUR_BALANCE_CODE").Not.Nullable();
			base.Map(x => x.RestdayBalanceHour).Column("RESTDAY_BALANCE_HOUR").Not.Nullable();
			base.Map(x => x.ResttimeBalance).Column("RESTTIME_BALANCE").Not.Nullable();
			base.Map(x => x.RestdaytimeBalanceCode).Column("RESTDAYTIME_BALANCE_CODE").Not.Nullable();
			base.Map(x => x.PaidholidayHour).Column("PAIDHOLIDAY_HOUR").Not.Nullable();
			base.Map(x => x.PaidholidayBalanceCode).Column("PAIDHOLIDAY_BALANCE_CODE").Not.Nullable();
			// The twelve DivCode columns share their property names and carry no Not.Nullable,
			// matching the int? properties on the entity.
			base.Map(x => x.DivCode01).Column("DivCode01");
			base.Map(x => x.DivCode02).Column("DivCode02");
			base.Map(x => x.DivCode03).Column("DivCode03");
			base.Map(x => x.DivCode04).Column("DivCode04");
			base.Map(x => x.DivCode05).Column("DivCode05");
			base.Map(x => x.DivCode06).Column("DivCode06");
			base.Map(x => x.DivCode07).Column("DivCode07");
			base.Map(x => x.DivCode08).Column("DivCode08");
			base.Map(x => x.DivCode09).Column("DivCode09");
			base.Map(x => x.DivCode10).Column("DivCode10");
			base.Map(x => x.DivCode11).Column("DivCode11");
			base.Map(x => x.DivCode12).Column("DivCode12");
			base.Map(x => x.CreatedDate).Column("CREATED_DATE").Not.Nullable();
			base.Map(x => x.CreatedUserId).Column("CREATED_USER_ID").Not.Nullable();
			base.Map(x => x.CorrectionType).Column("CORRECTION_TYPE");
			// DELETED, DELETED_DATE and DELETED_USER_ID are all nullable, so a row can leave all
			// three empty.
			base.Map(x => x.Deleted).Column("DELETED");
			base.Map(x => x.DeletedDate).Column("DELETED_DATE");
			base.Map(x => x.DeletedUserId).Column("DELETED_USER_ID");
		}
	}
}
