using System;
using System.Collections.Generic;
using VTPortal.Enums;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Class that represents the entry stored in the HW_TERMINAL table.
    /// </summary>
    [Serializable]
    public class HwTerminal : EntityBase
    {
        #region Table Columns
        /// <summary>
        /// Each value is spelled like the property it names. Keep the two in step when renaming a
        /// property.
        /// </summary>
        public const string COLUMN_HWTERMINAL_TERMINAL_ID = "TerminalId";
        public const string COLUMN_HWTERMINAL_TERMINAL_CODE = "TerminalCode";
        public const string COLUMN_HWTERMINAL_TERMINAL_DESCRIPTION = "TerminalDescription";
        public const string COLUMN_HWTERMINAL_VALIDFROM = "ValidFrom";
        public const string COLUMN_HWTERMINAL_VALIDTO = "ValidTo";
        public const string COLUMN_HWTERMINAL_TYPE = "Type";
        public const string COLUMN_HWTERMINAL_STATUS = "Status";
        #endregion

        #region Member variables
        private int m_terminal_id;
        private string m_terminal_code;
        private string m_terminal_description;
        /// <summary>
        /// Unlike the string dates of other entities, the validity bounds are nullable DateTime
        /// values that start as null.
        /// </summary>
        private DateTime? m_valid_from;
        private DateTime? m_valid_to;
        private int m_type;
        private TerminalStatusEnum m_status;        
        /// <summary>
        /// Binary serialization under [Serializable] copies these lists too. HwEntryMovementDetails
        /// and HwTerminalOrgUnit must be serializable for a terminal to serialize.
        /// </summary>
        private IList<HwEntryMovementDetails> m_HwEntryMovementDetailsList;
        private IList<HwTerminalOrgUnit> m_HwTerminalOrgUnitList;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for HwTerminal class
        /// </summary>
        public HwTerminal()
        {
            m_terminal_id = 0;
            m_terminal_code = string.Empty;
            m_terminal_description = string.Empty;
            m_valid_from = null;
            m_valid_to = null;
            // Type starts at -1, not 0, so a default-built terminal does not carry type 0.
            m_type = -1;
            // Status is the enum's zero value, whether or not TerminalStatusEnum declares a member
            // for 0.
            m_status = (TerminalStatusEnum)0;
            // Both lists start empty, not null. The setters can still replace them with any list,
            // null included.
            m_HwEntryMovementDetailsList = new List<HwEntryMovementDetails>();
            m_HwTerminalOrgUnitList = new List<HwTerminalOrgUnit>();
        }

        /// <summary>
        /// Constructor for HwTerminal class
        /// </summary>
        /// <param name="terminal_id"></param>
        /// <param name="terminal_code"></param>
        /// <param name="terminal_description"></param>
        /// <param name="valid_from"></param>
        /// <param name="valid_to"></param>
        /// <param name="type"></param>
        /// <param name="status"></param>
        public HwTerminal(int terminal_id, string terminal_code, string terminal_description,
            DateTime? valid_from, DateTime? valid_to, int type, TerminalStatusEnum status) : this()
        {
            // this() runs first, and these assignments replace all of its defaults.
            m_terminal_id = terminal_id;
            m_terminal_code = terminal_code;
            m_terminal_description = terminal_description;
            m_valid_from = valid_from;
            m_valid_to = valid_to;
            m_type = type;
            m_status = status;
            m_HwEntryMovementDetailsList = new List<HwEntryMovementDetails>();
            m_HwTerminalOrgUnitList = new List<HwTerminalOrgUnit>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the TerminalId field of the table.
        /// </summary>
        public virtual int TerminalId
        {
            get { return m_terminal_id; }
            set { m_terminal_id = value; }
        }

        /// <summary>
        /// Gets or sets the TerminalCode field of the table.
        /// </summary>
        public virtual string TerminalCode
        {
            get { return m_terminal_code; }
            set { m_terminal_code = value; }
        }

        /// <summary>
        /// Gets or sets the TerminalDescription field of the table.
        /// </summary>
        public virtual string TerminalDescription
        {
            get { return m_terminal_description; }
            set { m_terminal_description = value; }
        }

        /// <summary>
        /// Gets or sets the ValidFrom field of the table.
        /// </summary>
        public virtual DateTime? ValidFrom
        {
            get { return m_valid_from; }
            set { m_valid_from = value; }
        }

        /// <summary>
        /// Gets or sets the ValidTo field of the table.
        /// </summary>
        public virtual DateTime? ValidTo
        {
            get { return m_valid_to; }
            set { m_valid_to = value; }
        }

        /// <summary>
        /// Gets or sets the Type field of the table.
        /// </summary>
        public virtual int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Gets or sets the Status field of the table.
        /// </summary>
        public virtual TerminalStatusEnum Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// Gets or sets the HwEntryMovementDetailsList field of the table.
        /// </summary>
        public virtual IList<HwEntryMovementDetails> HwEntryMovementDetailsList
        {
            get { return m_HwEntryMovementDetailsList; }
            set { m_HwEntryMovementDetailsList = value; }
        }

        /// <summary>
        /// Gets or sets the HwTerminalOrgUnitList field of the table.
        /// </summary>
        public virtual IList<HwTerminalOrgUnit> HwTerminalOrgUnitList
        {
            get { return m_HwTerminalOrgUnitList; }
            set { m_HwTerminalOrgUnitList = value; }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Returns the terminal code.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the code as stored. It is empty for a default-built terminal and null if
            // TerminalCode was set to null.
            return TerminalCode;
        }

        /// <summary>
        /// Equalse method for the class.
        /// This method is governing both reflexivity and consistency. That is: x.Equals(x)
        /// returns true, and: x.Equals(y) if and only if y.Equals(x)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Checks reference first, then exact runtime type, then id. A derived-type instance
            // such as a lazy-load proxy is never equal, and unsaved terminals (id 0) all equal
            // each other.
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            var castObj = (HwTerminal)obj;
            return (castObj != null) && m_terminal_id == castObj.TerminalId;
        }

        /// <summary>
        /// Hash used by hashtables to check for unique objects.
        /// Overriden because Equal() overriden as well. This method must return
        /// the same hashcode if the Equals returned true;
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Yields 1539 * id (27 * 57 = 1539), for example 4617 for id 3. Id 0 hashes to 0. It
            // depends only on the id, like Equals.
            int hash = 57;
            hash = 27 * hash * m_terminal_id.GetHashCode();
            return hash;
        }
        #endregion
    }
}
