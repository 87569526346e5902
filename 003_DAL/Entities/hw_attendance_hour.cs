/*
 * Holds one block of attendance hours tied to an HwAttendance, with a type string, a type flag, a
 * comment and modifying user, date and time kept as plain fields. The default constructor fills
 * every field with a placeholder, and the full constructor chains to it and then overwrites each
 * field. Equality and hashing depend only on the attendance hour id, so two instances with the
 * same id are treated as the same record whatever their other values.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Entity for hw_attendance_hour
    /// </summary>
    [Serializable]
    public class HwAttendanceHour: EntityBase
	{
		#region constructors

        /// <summary>
        /// Strings start as a single space rather than empty or null, and a fresh HwAttendance is
        /// created, so a newly built instance holds no null fields until a setter assigns one.
        /// </summary>
        public HwAttendanceHour()
		{
            m_attendance_hour_id = 0;
            m_HwAttendance = new HwAttendance();
            m_attendance_hours = 0.0;
            m_comment = " ";
            m_attendance_hours_type = " ";
            m_mod_user_id = 0;
            m_mod_date = " ";
            m_mod_time = " ";
            m_attendance_hour_type_flag = 0;
		}
        /// <summary>
        /// Because of the chaining, a throwaway HwAttendance is built first and then replaced by
        /// the attendance argument, which is stored as given even if null.
        /// </summary>
        public HwAttendanceHour(HwAttendance attendance, int attendance_hour_id, int attendance_hours, string comment, string attendance_hours_type, int mod_user_id, string mod_date, string mod_time, int attendance_hour_type_flag)
            : this()
		{
            this.m_HwAttendance = attendance;
            this.m_attendance_hour_id = attendance_hour_id;
            // The int argument widens to double here, for example 8 becomes 8.0, so fractional
            // hours can only be set through AttendanceHours.
            this.m_attendance_hours = attendance_hours;
            this.m_comment = comment;
            this.m_attendance_hours_type = attendance_hours_type;
            this.m_mod_user_id = mod_user_id;
            this.m_mod_date = mod_date;
            this.m_mod_time = mod_time;
            this.m_attendance_hour_type_flag = attendance_hour_type_flag;
		}
		#endregion

		#region public properties
        private int m_attendance_hour_id;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual int AttendanceHourId
        {
            get { return m_attendance_hour_id; }
            set { m_attendance_hour_id = value; }
        }
		
        private HwAttendance m_HwAttendance;

		/// <summary>
        /// Required field.
		/// </summary>
        public virtual HwAttendance HwAttendance
		{
            get { return m_HwAttendance; }
            set { m_HwAttendance = value; }
        }

        private double m_attendance_hours;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual double AttendanceHours
        {
            get { return m_attendance_hours; }
            set { m_attendance_hours = value; }
        }

        private string m_comment;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }
        
        private string m_attendance_hours_type;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string AttendanceHoursType
        {
            get { return m_attendance_hours_type; }
            set { m_attendance_hours_type = value; }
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
		
        private string m_mod_date;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string ModDate
        {
            get { return m_mod_date; }
            set { m_mod_date = value; }
        }
		
        private string m_mod_time;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual string ModTime
        {
            get { return m_mod_time; }
            set { m_mod_time = value; }
        }

        private int m_attendance_hour_type_flag;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual int AttendanceHourTypeFlag
        {
            get { return m_attendance_hour_type_flag; }
            set { m_attendance_hour_type_flag = value; }
        }
		#endregion
		
		#region public column names
        /// <summary>
        /// DB column name for AttendanceHourId property.
        /// Mapped to column ATTENDANCE_HOUR_ID.
        /// </summary>
        public const string COLUMN_ATTENDANCE_HOUR_ID = "AttendanceHourId";
        /// <summary>
        /// DB column name for AttendanceId property.
        /// Mapped to column ATTENDANCE_ID.
        /// </summary>
        public const string COLUMN_ATTENDANCE_ID = "AttendanceId";
		#endregion
		
        #region Equals and HashCode

        /// <summary>
        /// Equal only for the exact same runtime type; matching hash codes then decide. Since the
        /// hash is a fixed constant XOR the id, and XOR with a fixed value maps distinct ids to
        /// distinct results, this is in effect a comparison of AttendanceHourId alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if ((obj == null) || !(obj.GetType().Equals(this.GetType())))
            {
                return false;
            }
            HwAttendanceHour castObj = (HwAttendanceHour)obj;
            return (castObj != null) && (this.GetHashCode() == castObj.GetHashCode());
        }

        /// <summary>
        /// A fixed value shared by every instance, mixed into each hash code.
        /// </summary>
        private static readonly int hash = 287606922; 

        public override int GetHashCode()
        {
            // An instance with id 0 hashes to the constant itself, so all instances still at id 0
            // compare equal to each other in Equals.
            return (hash ^ m_attendance_hour_id);
        }

        #endregion /* Equals and HashCode */       	
	} // end class HwAttendanceHour
} // end namespace DAL
