/*
 * Holds one assignment item row: both identifiers are doubles, and the day and the two times are
 * kept as strings with no parsing or validation here.
 */
namespace VTP.DAL.DataAccessEntities.HwAssignment
{
	public class DAEHwAssignmentItem
	{
		public virtual double AssignmentItemId
		{
			get;
			set;
		}

		public virtual double AssignmentId
		{
			get;
			set;
		}

		public virtual string Day
		{
			get;
			set;
		}

		public virtual string DayType
		{
			get;
			set;
		}

		public virtual string ArrivingTime
		{
			get;
			set;
		}

		public virtual string LeavingTime
		{
			get;
			set;
		}
	}
}
