using FluentNHibernate.Mapping;
using System;
using System.Linq.Expressions;
using VTP.DAL.DataAccessEntities.WpFramePeriod;

namespace VTP.DAL.DataAccessMappings.WpFramePeriod
{
	public class DAEWpFramePeriodBalanceDetailsMap : ClassMap<DAEWpFramePeriodBalanceDetails>
	{
		public DAEWpFramePeriodBalanceDetailsMap()
		{
			this.Table("WP_FRAME_PERIOD_BALANCE_DETAILS");
			base.LazyLoad();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression = (DAEWpFramePeriodBalanceDetails x) => x.FramePeriodBalanceId;
			base.Id(expression).GeneratedBy.Identity().Column("ID").UnsavedValue(0);
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression2 = (DAEWpFramePeriodBalanceDetails x) => x.FramePeriodId;
			base.Map(expression2).Column("FRAME_PERIOD_ID").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression3 = (DAEWpFramePeriodBalanceDetails x) => x.FrameBalanceId;
			base.Map(expression3).Column("FRAME_BALANCE_ID").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression4 = (DAEWpFramePeriodBalanceDetails x) => x.WorkHourBalance;
			base.Map(expression4).Column("WORK_HOUR_BALANCE").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression5 = (DAEWpFramePeriodBalanceDetails x) => x.WorkHourBalanceCode;
			base.Map(expression5).Column("WORK_HOUR_BALANCE_CODE").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression6 = (DAEWpFramePeriodBalanceDetails x) => x.RestdayBalanceHour;
			base.Map(expression6).Column("RESTDAY_BALANCE_HOUR").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression7 = (DAEWpFramePeriodBalanceDetails x) => x.ResttimeBalance;
			base.Map(expression7).Column("RESTTIME_BALANCE").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression8 = (DAEWpFramePeriodBalanceDetails x) => x.RestdaytimeBalanceCode;
			base.Map(expression8).Column("RESTDAYTIME_BALANCE_CODE").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression9 = (DAEWpFramePeriodBalanceDetails x) => x.PaidholidayHour;
			base.Map(expression9).Column("PAIDHOLIDAY_HOUR").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression10 = (DAEWpFramePeriodBalanceDetails x) => x.PaidholidayBalanceCode;
			base.Map(expression10).Column("PAIDHOLIDAY_BALANCE_CODE").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression11 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode01;
			base.Map(expression11).Column("DivCode01");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression12 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode02;
			base.Map(expression12).Column("DivCode02");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression13 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode03;
			base.Map(expression13).Column("DivCode03");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression14 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode04;
			base.Map(expression14).Column("DivCode04");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression15 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode05;
			base.Map(expression15).Column("DivCode05");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression16 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode06;
			base.Map(expression16).Column("DivCode06");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression17 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode07;
			base.Map(expression17).Column("DivCode07");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression18 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode08;
			base.Map(expression18).Column("DivCode08");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression19 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode09;
			base.Map(expression19).Column("DivCode09");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression20 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode10;
			base.Map(expression20).Column("DivCode10");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression21 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode11;
			base.Map(expression21).Column("DivCode11");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression22 = (DAEWpFramePeriodBalanceDetails x) => x.DivCode12;
			base.Map(expression22).Column("DivCode12");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression23 = (DAEWpFramePeriodBalanceDetails x) => x.CreatedDate;
			base.Map(expression23).Column("CREATED_DATE").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression24 = (DAEWpFramePeriodBalanceDetails x) => x.CreatedUserId;
			base.Map(expression24).Column("CREATED_USER_ID").Not.Nullable();
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression25 = (DAEWpFramePeriodBalanceDetails x) => x.CorrectionType;
			base.Map(expression25).Column("CORRECTION_TYPE");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression26 = (DAEWpFramePeriodBalanceDetails x) => x.Deleted;
			base.Map(expression26).Column("DELETED");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression27 = (DAEWpFramePeriodBalanceDetails x) => x.DeletedDate;
			base.Map(expression27).Column("DELETED_DATE");
			Expression<Func<DAEWpFramePeriodBalanceDetails, object>> expression28 = (DAEWpFramePeriodBalanceDetails x) => x.DeletedUserId;
			base.Map(expression28).Column("DELETED_USER_ID");
		}
	}
}
