using System;

namespace VTPortal.DAL.Entities
{
    #region HwHolidayPassHoliday
    /// <summary>
    /// Object representation of VTPORTAL.HW_HOLIDAY_PASS_HOLIDAY table
    /// <param> <b>Description</b> : 
    /// HW_HOLIDAY_PASS_HOLIDAY
    /// </param>
    /// </summary>
    [Serializable]
    public class HwHolidayPassHoliday : EntityBase
	{
		#region Construct
		/// <summary>
		/// HwHolidayPassHoliday constructor
		/// </summary>
		public HwHolidayPassHoliday()
		{
			// A new link starts with all three ids at zero.
			m_pass_id = 0;
			m_holiday_id = 0;
			m_hw_holiday_pass_holiday_id = 0;
		}
		/// <summary>
		/// HwHolidayPassHoliday constructor
		/// </summary>
		public HwHolidayPassHoliday(
			 int pass_id,
			 int holiday_id,
			 int hw_holiday_pass_holiday_id)
			: this()
		{
			// this() has already run; these values then replace its zeros.
			m_pass_id = pass_id;
			m_holiday_id = holiday_id;
			m_hw_holiday_pass_holiday_id = hw_holiday_pass_holiday_id;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// COLUMN NAME : PASS_ID ([NUMBER])
		/// <param> <b>Description</b> : 
		/// Pass id
		/// </param>
		/// </summary>
		public virtual int PassId
		{
			get { return m_pass_id; }
			set { m_pass_id = value; }
		}
		/// <summary>
		/// COLUMN NAME : HOLIDAY_ID ([NUMBER])
		/// <param> <b>Description</b> : 
		/// Holiday id
		/// </param>
		/// </summary>
		public virtual int HolidayId
		{
			get { return m_holiday_id; }
			set { m_holiday_id = value; }
		}
		/// <summary>
		/// COLUMN NAME : HW_HOLIDAY_PASS_HOLIDAY_ID ([NUMBER])
		/// <param> <b>Description</b> : 
		/// HW_HOLIDAY_PASS_HOLIDAY
		/// </param>
		/// </summary>
		public virtual int HwHolidayPassHolidayId
		{
			get { return m_hw_holiday_pass_holiday_id; }
			set { m_hw_holiday_pass_holiday_id = value; }
		}

		#endregion
		#region Equals And HashCode
		/// <summary>
		/// Local Equals
		/// </summary>
		public override bool Equals(object obj)
		{
			// Identity rests on HwHolidayPassHolidayId alone. Two links with the same PassId and
			// HolidayId but different ids are not equal, and any two links still at id 0 are.
			if (this == obj)
			{
				return true;
			}
			// An object of a different runtime type is never equal, even with the same id.
			if (obj == null || obj.GetType() != this.GetType())
			{
				return false;
			}
			HwHolidayPassHoliday castObj = (HwHolidayPassHoliday)obj;
			return (castObj != null) && (this.m_hw_holiday_pass_holiday_id == castObj.HwHolidayPassHolidayId);
		}

		/// <summary>
		/// Local HashCode
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 57;
			// Example: id 3 gives 27 * 57 * 3 = 4617, and id 0 gives 0.
			hash = 27 * hash * this.m_hw_holiday_pass_holiday_id.GetHashCode();
			return hash;
		}
		#endregion

		#region Private Members

		private int m_pass_id;
		private int m_holiday_id;
		private int m_hw_holiday_pass_holiday_id;
		#endregion
	}
	#endregion HwHolidayPassHoliday

}
