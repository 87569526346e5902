/*
 * Holds one planned day of a WpPlan: date, day, shift, work and absence types, start and finish
 * times, three numeric shift values, each with overtime, compensate and break counterparts, a
 * status, the modifying user and four further code strings. The full constructor sets every field
 * except Id, which stays 0. Copy clones all values into a new instance attached to a plan supplied
 * by the caller, again leaving Id at 0, so one plan's values can be duplicated under another plan.
 */
using System;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Entity for wp_plan_value
	/// </summary>
	[Serializable]
	public class WpPlanValue: EntityBase
	{
		#region constructors

		public WpPlanValue()
		{
		}
		/// <summary>
		/// Arguments are assigned in the same order they are declared, with no checks. Many of them
		/// are consecutive doubles or strings, so swapping two of them still compiles and silently
		/// stores values in the wrong fields.
		/// </summary>
		public WpPlanValue(WpPlan plan_id, string plan_date, string day_type, int shift_type, int work_type, string absence_type, string start_work, string finish_work, double day_shift, double swing_shift, double night_shift, double overtime_day_shift, double overtime_swing_shift, double overtime_night_shift, double compensate_day_shift, double compensate_swing_shift, double compensate_night_shift, double break_day_shift, double break_swing_shift, double break_night_shift, string status, int mod_user_id, string utk_code, string plant_code, string munkaszam, string unit_code)
			: this()
		{
			this.m_plan = plan_id;
			this.m_plan_date = plan_date;
			this.m_day_type = day_type;
			this.m_shift_type = shift_type;
			this.m_work_type = work_type;
			this.m_absence_type = absence_type;
			this.m_start_work = start_work;
			this.m_finish_work = finish_work;
			this.m_day_shift = day_shift;
			this.m_swing_shift = swing_shift;
			this.m_night_shift = night_shift;
			this.m_overtime_day_shift = overtime_day_shift;
			this.m_overtime_swing_shift = overtime_swing_shift;
			this.m_overtime_night_shift = overtime_night_shift;
			this.m_compensate_day_shift = compensate_day_shift;
			this.m_compensate_swing_shift = compensate_swing_shift;
			this.m_compensate_night_shift = compensate_night_shift;
			this.m_break_day_shift = break_day_shift;
			this.m_break_swing_shift = break_swing_shift;
			this.m_break_night_shift = break_night_shift;
			this.m_status = status;
			this.m_mod_user_id = mod_user_id;
			this.m_utk_code = utk_code;
			this.m_plant_code = plant_code;
			this.m_munkaszam = munkaszam;
			this.m_unit_code = unit_code;
		}
		#endregion

		#region public properties

		/// <summary>
		/// Neither constructor nor Copy sets this; it stays 0 until assigned by a setter.
		/// </summary>
		private int m_id;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		private WpPlan m_plan;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual WpPlan WpPlan
		{
			get { return m_plan; }
			set { m_plan = value; }
		}
		/// <summary>
		/// The date, the start and finish times and all type codes are plain strings; nothing in
		/// this class parses or validates them, so their format is whatever the caller stores.
		/// </summary>
		private string m_plan_date;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string PlanDate
		{
			get { return m_plan_date; }
			set { m_plan_date = value; }
		}
		private string m_day_type;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string DayType
		{
			get { return m_day_type; }
			set { m_day_type = value; }
		}
		private int m_shift_type;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual int ShiftType
		{
			get { return m_shift_type; }
			set { m_shift_type = value; }
		}
		private int m_work_type;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual int WorkType
		{
			get { return m_work_type; }
			set { m_work_type = value; }
		}
		private string m_absence_type;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string AbsenceType
		{
			get { return m_absence_type; }
			set { m_absence_type = value; }
		}
		private string m_start_work;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string StartWork
		{
			get { return m_start_work; }
			set { m_start_work = value; }
		}
		private string m_finish_work;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string FinishWork
		{
			get { return m_finish_work; }
			set { m_finish_work = value; }
		}
		/// <summary>
		/// Each of the twelve numeric values below is a double with no range check, so negative or
		/// fractional values are kept as given.
		/// </summary>
		private double m_day_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double DayShift
		{
			get { return m_day_shift; }
			set { m_day_shift = value; }
		}
		private double m_swing_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double SwingShift
		{
			get { return m_swing_shift; }
			set { m_swing_shift = value; }
		}
		private double m_night_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double NightShift
		{
			get { return m_night_shift; }
			set { m_night_shift = value; }
		}
		private double m_overtime_day_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double OvertimeDayShift
		{
			get { return m_overtime_day_shift; }
			set { m_overtime_day_shift = value; }
		}
		private double m_overtime_swing_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double OvertimeSwingShift
		{
			get { return m_overtime_swing_shift; }
			set { m_overtime_swing_shift = value; }
		}
		private double m_overtime_night_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double OvertimeNightShift
		{
			get { return m_overtime_night_shift; }
			set { m_overtime_night_shift = value; }
		}
		private double m_compensate_day_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double CompensateDayShift
		{
			get { return m_compensate_day_shift; }
			set { m_compensate_day_shift = value; }
		}
		private double m_compensate_swing_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double CompensateSwingShift
		{
			get { return m_compensate_swing_shift; }
			set { m_compensate_swing_shift = value; }
		}
		private double m_compensate_night_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double CompensateNightShift
		{
			get { return m_compensate_night_shift; }
			set { m_compensate_night_shift = value; }
		}
		private double m_break_day_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double BreakDayShift
		{
			get { return m_break_day_shift; }
			set { m_break_day_shift = value; }
		}
		private double m_break_swing_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double BreakSwingShift
		{
			get { return m_break_swing_shift; }
			set { m_break_swing_shift = value; }
		}
		private double m_break_night_shift;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual double BreakNightShift
		{
			get { return m_break_night_shift; }
			set { m_break_night_shift = value; }
		}
		private string m_status;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string Status
		{
			get { return m_status; }
			set { m_status = value; }
		}
		private int m_mod_user_id;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual int ModUserId
		{
			get { return m_mod_user_id; }
			set { m_mod_user_id = value; }
		}
		private string m_utk_code;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string UtkCode
		{
			get { return m_utk_code; }
			set { m_utk_code = value; }
		}
		private string m_plant_code;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string PlantCode
		{
			get { return m_plant_code; }
			set { m_plant_code = value; }
		}
		private string m_munkaszam;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string Munkaszam
		{
			get { return m_munkaszam; }
			set { m_munkaszam = value; }
		}
		private string m_unit_code;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string UnitCode
		{
			get { return m_unit_code; }
			set { m_unit_code = value; }
		}

		/// <summary>
		/// The copy takes every field except Id from this instance and attaches it to the plan
		/// argument, which is stored even if null. A field added to the class must also be added
		/// here, or copies will leave it at its default.
		/// </summary>
		public virtual WpPlanValue Copy(WpPlan plan)
		{
			// The empty constructor leaves every field at its type default, so Id is 0 in the
			// returned copy.
			WpPlanValue wpplanValue = new WpPlanValue();

			wpplanValue.AbsenceType = this.AbsenceType;
			wpplanValue.BreakDayShift = this.BreakDayShift;
			wpplanValue.BreakNightShift = this.BreakNightShift;
			wpplanValue.BreakSwingShift = this.BreakSwingShift;
			wpplanValue.CompensateDayShift = this.CompensateDayShift;
			wpplanValue.CompensateNightShift = this.CompensateNightShift;
			wpplanValue.CompensateSwingShift = this.CompensateSwingShift;
			wpplanValue.DayShift = this.DayShift;
			wpplanValue.DayType = this.DayType;
			wpplanValue.FinishWork = this.FinishWork;
			// The copy keeps the original's modifying user; nothing here replaces it with the user
			// doing the copy.
			wpplanValue.ModUserId = this.ModUserId;
			wpplanValue.NightShift = this.NightShift;
			wpplanValue.OvertimeDayShift = this.OvertimeDayShift;
			wpplanValue.OvertimeNightShift = this.OvertimeNightShift;
			wpplanValue.OvertimeSwingShift = this.OvertimeSwingShift;
			wpplanValue.PlanDate = this.PlanDate;
			wpplanValue.ShiftType = this.ShiftType;
			wpplanValue.Status = this.Status;
			wpplanValue.SwingShift = this.SwingShift;
			wpplanValue.WorkType = this.WorkType;
            wpplanValue.StartWork = this.StartWork;
			// Only the owning plan differs from the source; the source instance itself is not
			// changed.
			wpplanValue.WpPlan = plan;

            // These four code strings are copied too.
            wpplanValue.UtkCode = this.UtkCode;
            wpplanValue.PlantCode = this.PlantCode;
            wpplanValue.Munkaszam = this.Munkaszam;
            wpplanValue.UnitCode = this.UnitCode;
			return wpplanValue;
		}

		#endregion
	} // end class WpPlanValue
} // end namespace DAL
