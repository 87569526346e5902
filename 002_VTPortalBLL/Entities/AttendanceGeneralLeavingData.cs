using System;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Jelenléti ív általános távozás objektum
    /// </summary>
    [Serializable]
    public class AttendanceGeneralLeavingData
    {
        #region Private fields

        /// <summary>
        /// Név
        /// </summary>
        private string m_name = "";

        /// <summary>
        /// Oszlop 2
        /// </summary>
        private string m_column2 = "";

        /// <summary>
        /// Oszlop 3
        /// </summary>
        private string m_column3 = "";

        /// <summary>
        /// Oszlop 4
        /// </summary>
        private string m_column4 = "";

        /// <summary>
        /// Oszlop 5
        /// </summary>
        private string m_column5 = "";

        /// <summary>
        /// Általános távozás sor státusz
        /// </summary>
        private GeneralLeaveRowStatus m_generalLeaveRowStatus;

        #endregion Private fields

        #region Public properties

        /// <summary>
        /// Név
        /// </summary>
        public string Name
        {
            // Starts as an empty string, but the setter stores whatever it gets, so Name can
            // become null after assignment.
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Oszlop 2
        /// </summary>
        public string Column2
        {
            // Columns 2 to 5 work the same way: they are empty strings by default, and null is
            // accepted and kept as assigned.
            get { return m_column2; }
            set { m_column2 = value; }
        }

        /// <summary>
        /// Oszlop 3
        /// </summary>
        public string Column3
        {
            get { return m_column3; }
            set { m_column3 = value; }
        }

        /// <summary>
        /// Oszlop 4
        /// </summary>
        public string Column4
        {
            get { return m_column4; }
            set { m_column4 = value; }
        }

        /// <summary>
        /// Oszlop 5
        /// </summary>
        public string Column5
        {
            get { return m_column5; }
            set { m_column5 = value; }
        }

        /// <summary>
        /// Általános távozás sor státusz
        /// </summary>
        public GeneralLeaveRowStatus GeneralLeaveRowStatus
        {
            // Until it is set, this holds the enum's zero value, whichever member that is.
            get { return m_generalLeaveRowStatus; }
            set { m_generalLeaveRowStatus = value; }
        }

        #endregion Public properties
    }
}
