using System;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Műszak definíció egy napjának entitásosztály.
	/// </summary>
	[Serializable]
	public class HwAssignmentItem : EntityBase
	{
		#region Column name definitions
		
		/// <summary>
		/// Jelenlét óra azonosító oszlopának neve.
		/// </summary>
		public const string COLUMN_ATTENDANCE_HOUR_ID = "AttendanceHourId";

        /// <summary>
        /// Jelenlét azonosító oszlopának neve.
        /// </summary>
        public const string COLUMN_ATTENDANCE_ID = "AttendanceId";
		
		#endregion

		#region Private members
		
		private int m_assignmentItemId;			// Azonosító
		private HwAssignment m_HwAssignment;    // Műszak tervező
		private string m_day;                   // Nap
        private string m_day_type;              // Nap típusa
        private string m_arrivingTime;          // Érkezési idő
        private string m_leavingTime;           // Távozási idő
		#endregion
		
		#region Constructor

		/// <summary>
		/// VtpHwAssignmentItem konstruktor.
		/// </summary>
		public HwAssignmentItem() {
			m_assignmentItemId = 0;
			// A fresh HwAssignment is created instead of null, so HwAssignment is non-null unless
			// a caller assigns null.
			m_HwAssignment = new HwAssignment();
            // Text fields default to a single space, not to an empty string.
            m_day = " ";
            m_day_type = " ";
            m_arrivingTime = " ";
            m_leavingTime = " ";
		}

		/// <summary>
		/// VtpHwAssignmentItem konstruktor.
		/// </summary>
		/// <param name="hwAssignment">Műszak.</param>
		/// <param name="assignmentItemId">Azonosító.</param>
		/// <param name="day">Nap.</param>
		/// <param name="day_type">Nap típusa.</param>
		/// <param name="arrivingTime">Érkezési idő.</param>
		/// <param name="leavingTime">Távozási idő.</param>
        public HwAssignmentItem(HwAssignment hwAssignment, int assignmentItemId, string day, string day_type, string arrivingTime, string leavingTime) : this()
        {
			// this() has already run. Every argument, null included, replaces the default set
			// there.
			m_HwAssignment = hwAssignment;
			m_assignmentItemId = assignmentItemId;
            m_day = day;
            m_day_type = day_type;
            m_arrivingTime = arrivingTime;
            m_leavingTime = leavingTime;
		}
		#endregion

		#region Public properties
      
		/// <summary>
		/// Azonosító.
		/// </summary>
		public virtual int AssignmentItemId {
			get { return m_assignmentItemId; }
			set { m_assignmentItemId = value; }
		}
		
		/// <summary>
		/// Műszak tervező.
		/// </summary>
		public virtual HwAssignment HwAssignment {
			get { return m_HwAssignment; }
			set { m_HwAssignment = value; }
		}

        /// <summary>
        /// Nap.
        /// </summary>
        public virtual string Day
        {
            get { return m_day; }
            set { m_day = value; }
        }

        /// <summary>
        /// Nap típusa
        /// </summary>
        public virtual string DayType
        {
            get { return m_day_type; }
            set { m_day_type = value; }
        }

        /// <summary>
        /// Érkezési idő.
        /// </summary>
        public virtual string ArrivingTime
        {
            get { return m_arrivingTime; }
            set { m_arrivingTime = value; }
        }

        /// <summary>
        /// Távozási idő.
        /// </summary>
        public virtual string LeavingTime
        {
            get { return m_leavingTime; }
            set { m_leavingTime = value; }
        }
		#endregion
		#region Overrides

		/// <summary>
		/// Same reference is equal and a different runtime type is not. Otherwise the hash codes
		/// are compared, and these depend on AssignmentItemId alone, so the other fields play no
		/// part.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj == null || obj.GetType() != this.GetType())
			{
				return false;
			}

			HwAssignmentItem realObj = (HwAssignmentItem)obj;

			return realObj.GetHashCode() == this.GetHashCode();
		}

		private static readonly int hash = 287606922;

		/// <summary>
		/// Example: an id of 1 gives 287606922 ^ 1 = 287606923. Changing the id while the item sits
		/// in a hashed collection moves it to another bucket.
		/// </summary>
		public override int GetHashCode() {
			return hash ^ m_assignmentItemId;
		}
		#endregion
	}
}
