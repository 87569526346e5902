/*
 * Holds one detail line of an entry movement: the owning HwEntryMovement, the HwTerminal, a check
 * date and a direction kept as a string plus a separate direction type. DirectionEnum gives a
 * typed view of Direction by reading and writing its first character as a numeric enum value,
 * falling back to NONE when that fails. Equality and hashing use only DetailsId.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Entity for hw_entry_movement_details
    /// </summary>
    [Serializable]
    public class HwEntryMovementDetails: EntityBase
	{
		#region constructors

        /// <summary>
        /// References and the check date start as null and both direction strings as empty, so
        /// callers must set the movement and terminal before use.
        /// </summary>
        public HwEntryMovementDetails()
		{
            m_details_id = 0;
            m_movement = null;
            m_terminal = null;
            m_direction = string.Empty;
            m_check_date = null;
            m_directionType = string.Empty;
		}
        /// <summary>
        /// DirectionType keeps the empty string set by the default constructor.
        /// </summary>
        public HwEntryMovementDetails(int details_id, HwEntryMovement movement_id, HwTerminal terminal_id, string direction, DateTime? check_date)
            : this()
		{
            this.m_details_id = details_id;
            this.m_movement = movement_id;
            this.m_terminal = terminal_id;
            this.m_direction = direction;
            this.m_check_date = check_date;
        }

        public HwEntryMovementDetails(int details_id, HwEntryMovement movement_id, HwTerminal terminal_id, string direction, DateTime? check_date, string directionType)
            : this()
        {
            this.m_details_id = details_id;
            this.m_movement = movement_id;
            this.m_terminal = terminal_id;
            this.m_direction = direction;
            this.m_check_date = check_date;
            this.m_directionType = directionType;
        }

		#endregion

		#region public properties
        private int m_details_id;

		/// <summary>
        /// Required field.
		/// </summary>
        public virtual int DetailsId
		{
            get { return m_details_id; }
            set { m_details_id = value; }
		}
        private HwEntryMovement m_movement;

		/// <summary>
        /// Required field.
		/// </summary>
        public virtual HwEntryMovement HwEntryMovement
		{
            get { return m_movement; }
            set { m_movement = value; }
		}
        private HwTerminal m_terminal;

		/// <summary>
        /// Required field.
		/// </summary>
        public virtual HwTerminal HwTerminal
		{
            get { return m_terminal; }
            set { m_terminal = value; }
		}
        private string m_direction;

		/// <summary>
        /// Required field.
		/// </summary>
        public virtual string Direction
		{
            get { return m_direction; }
            set { m_direction = value; }
		}
        private DateTime? m_check_date;

		/// <summary>
        /// Required field.
		/// </summary>
        public virtual DateTime? CheckDate
		{
            get { return m_check_date; }
            set { m_check_date = value; }
		}

        /// <summary>
        /// The getter takes the first character of Direction, converts its character code to a byte
        /// and casts that to the enum; a character with code 65 yields the enum value 65. A null or
        /// empty Direction, or a character code above 255, throws inside the try and the getter
        /// returns NONE instead.
        /// </summary>
        public virtual VTPortal.Enums.EntryMovementDirectionEnum DirectionEnum
        {
            get
            {
                try
                {
                    return (VTPortal.Enums.EntryMovementDirectionEnum)Convert.ToByte(this.Direction[0]);
                }
                catch
                {
                    return VTPortal.Enums.EntryMovementDirectionEnum.NONE;
                }
                
            }
            set
            {
                // Stores a one-character string whose character code is the enum's numeric value,
                // the same form the getter reads back, and drops anything else that was in
                // Direction.
                this.Direction = string.Empty + Convert.ToChar(value);
            }
        }

        private string m_directionType;

        public virtual string DirectionType
        {
            get { return m_directionType; }
            set { m_directionType = value; }
        }

		#endregion
		
		#region public column names
        /// <summary>
        /// DB column name for DetailsId property.
        /// Mapped to column DETAILS_ID.
        /// </summary>
        public const string COLUMN_HWENTRYMOVEMENTDETAILS_DETAILS_ID = "DetailsId";
        /// <summary>
        /// DB column name for MovementId property.
        /// Mapped to column MOVEMENT_ID.
        /// </summary>
        public const string COLUMN_HWENTRYMOVEMENTDETAILS_MOVEMENT_ID = "HwEntryMovement";
        /// <summary>
        /// DB column name for TerminalId property.
        /// Mapped to column TERMINAL_ID.
        /// </summary>
        public const string COLUMN_HWENTRYMOVEMENTDETAILS_TERMINAL_ID = "HwTerminal";
        /// <summary>
        /// DB column name for Direction property.
        /// Mapped to column DIRECTION.
        /// </summary>
        public const string COLUMN_HWENTRYMOVEMENTDETAILS_DIRECTION = "Direction";
        /// <summary>
        /// DB column name for CheckDate property.
        /// Mapped to column CHECK_DATE.
        /// </summary>
        public const string COLUMN_HWENTRYMOVEMENTDETAILS_CHECK_DATE = "CheckDate";
		#endregion
		
        #region Equals and HashCode

        /// <summary>
        /// Two instances are equal when they have exactly the same runtime type and the same
        /// DetailsId; every other field is ignored.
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
            HwEntryMovementDetails castObj = (HwEntryMovementDetails)obj;
            	return    (castObj != null) && 
            (this.m_details_id == castObj.DetailsId);
        }

        /// <summary>
        /// The int's own hash is its value, so this is 27 * 57 * id = 1539 * id: id 2 gives 3078
        /// and id 0 gives 0. Larger ids wrap around in the default unchecked context, and equal ids
        /// still give equal hashes as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * this.m_details_id.GetHashCode();
            return result;
        }

        #endregion /* Equals and HashCode */
	} // end class HwEntryMovementDetails
} // end namespace DAL
