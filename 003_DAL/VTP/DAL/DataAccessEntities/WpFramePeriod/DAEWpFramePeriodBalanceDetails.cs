/*
 * Holds one balance-details row as virtual properties with no logic.
 * DAEWpFramePeriodBalanceDetailsMap maps it to WP_FRAME_PERIOD_BALANCE_DETAILS, where
 * FramePeriodBalanceId is the database-generated key and zero marks an unsaved row.
 */
using System;

namespace VTP.DAL.DataAccessEntities.WpFramePeriod
{
	public class DAEWpFramePeriodBalanceDetails
	{
		public virtual int FramePeriodBalanceId
		{
			get;
			set;
		}

		public virtual int FramePeriodId
		{
			get;
			set;
		}

		public virtual int FrameBalanceId
		{
			get;
			set;
		}

		public virtual decimal WorkHourBalance
		{
			get;
			set;
		}

		public virtual string WorkHourBalanceCode
		{
			get;
			set;
		}

		public virtual decimal RestdayBalanceHour
		{
			get;
			set;
		}

		public virtual decimal ResttimeBalance
		{
			get;
			set;
		}

		public virtual string RestdaytimeBalanceCode
		{
			get;
			set;
		}

		public virtual decimal PaidholidayHour
		{
			get;
			set;
		}

		public virtual string PaidholidayBalanceCode
		{
			get;
			set;
		}

		/// <summary>
		/// DivCode01 to DivCode12 are nullable ints mapped to nullable columns, so any of them may
		/// be absent.
		/// </summary>
		public virtual int? DivCode01
		{
			get;
			set;
		}

		public virtual int? DivCode02
		{
			get;
			set;
		}

		public virtual int? DivCode03
		{
			get;
			set;
		}

		public virtual int? DivCode04
		{
			get;
			set;
		}

		public virtual int? DivCode05
		{
			get;
			set;
		}

		public virtual int? DivCode06
		{
			get;
			set;
		}

		public virtual int? DivCode07
		{
			get;
			set;
		}

		public virtual int? DivCode08
		{
			get;
			set;
		}

		public virtual int? DivCode09
		{
			get;
			set;
		}

		public virtual int? DivCode10
		{
			get;
			set;
		}

		public virtual int? DivCode11
		{
			get;
			set;
		}

		public virtual int? DivCode12
		{
			get;
			set;
		}

		public virtual DateTime CreatedDate
		{
			get;
			set;
		}

		/// <summary>
		/// User ids here are doubles while the other ids are ints. CreatedUserId and CreatedDate
		/// are mapped as required, but Deleted, DeletedDate and DeletedUserId below are nullable
		/// and may all stay null.
		/// </summary>
		public virtual double CreatedUserId
		{
			get;
			set;
		}

		public virtual int? CorrectionType
		{
			get;
			set;
		}

		public virtual int? Deleted
		{
			get;
			set;
		}

		public virtual DateTime? DeletedDate
		{
			get;
			set;
		}

		public virtual double? DeletedUserId
		{
			get;
			set;
		}
	}
}
