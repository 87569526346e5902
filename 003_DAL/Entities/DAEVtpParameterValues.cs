/*
 * Holds one stored value for a VtpParameter: its id, a value-type string, the value itself as a
 * string and a list of VtpParameterSettings. Equality and hashing go by ValueId only.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// class VtpParameterValues
    /// </summary>
    [Serializable()]
    public class VtpParameterValues : EntityBase
    {
        #region Public Properties

        public virtual int ValueId
        {
            get { return m_value_id; }
            set { m_value_id = value; }
        }

        /// <summary>
        /// Starts as an empty list from the default constructor; the setter can replace it with any
        /// list or with null.
        /// </summary>
        public virtual IList<VtpParameterSettings> VtpParameterSettings
        {
            get { return m_VTP_PARAMETER_SETTINGS; }
            set { m_VTP_PARAMETER_SETTINGS = value; }
        }

        public virtual VtpParameter VtpParameter
        {
            get { return m_parameter; }
            set { m_parameter = value; }
        }

        public virtual string ValueType
        {
            get { return m_value_type; }
            set { m_value_type = value; }
        }

        public virtual string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        #endregion

        #region Private Fields

        private int m_value_id;
        private IList<VtpParameterSettings> m_VTP_PARAMETER_SETTINGS;
        private VtpParameter m_parameter;
        private string m_value_type;
        private string m_value;

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// ValueId is left at its default 0; the settings list is created here, and the full
        /// constructor keeps it because it chains through this().
        /// </summary>
        public VtpParameterValues()
        {
            m_VTP_PARAMETER_SETTINGS = new List<VtpParameterSettings>();
            m_parameter = null;
            m_value_type = string.Empty;
            m_value = string.Empty;
        }

        public VtpParameterValues(int value_id,
            VtpParameter parameter_id,
            string value_type,
            string value) : this()
        {
            m_value_id = value_id;
            // The parameter_id argument is the VtpParameter object itself, stored as VtpParameter.
            m_parameter = parameter_id;
            m_value_type = value_type;
            m_value = value;
        }

        #endregion

        #region Equals Members

        /// <summary>
        /// Same runtime type and same ValueId decide equality, so two new values both at ValueId 0
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if ((obj == null) || (obj.GetType() != this.GetType()))
            {
                return false;
            }

            VtpParameterValues vtpParameterValues = (VtpParameterValues)obj;
            return (vtpParameterValues != null) &&
                (m_value_id == vtpParameterValues.ValueId);
        }

        #endregion

        #region GetHashCode Members
        /// <summary>
        /// Returns 1539 * ValueId, for example ValueId 4 gives 6156; reads only ValueId, in line
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 57;
            hashCode = 27 * hashCode * m_value_id.GetHashCode();
            return hashCode;
        }
        #endregion
    }
}
