/*
 * Serializable parameter entity naming a control and its type, with a group number, an order
 * number and two child lists of VtpParameterSettings and VtpParameterValues. Both constructors
 * leave the lists empty and the group and order at 0. Equals and GetHashCode depend on ParameterId
 * alone, so every instance whose id is still 0 equals every other such instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace VTPortal.DAL.Entities
{
	[Serializable]
	public class VtpParameter: EntityBase
	{
        private int m_parameter_id;
        private IList<VtpParameterSettings> m_VTP_PARAMETER_SETTINGS;
        private IList<VtpParameterValues> m_VTP_PARAMETER_VALUES;
        private string m_control_name;
        private string m_control_type;
        private int m_parameter_group;
        private int m_order_number;

		#region Constructors
		public VtpParameter()
		{
			m_parameter_id = 0;
            // Both child lists start empty, so callers can add to them at once; the property
            // setters can later swap in another list or null.
            m_VTP_PARAMETER_SETTINGS = new List<VtpParameterSettings>();
            m_VTP_PARAMETER_VALUES = new List<VtpParameterValues>();
			m_control_name = string.Empty;
			m_control_type = string.Empty;
			m_parameter_group = 0;
			m_order_number = 0;
		}
		public VtpParameter(int parameter_id, string control_name, string control_type)
			: this()
		{
            m_parameter_id = parameter_id;
			m_control_name = control_name;
			m_control_type = control_type;
			// Group and order are set to 0 a second time here, as this() has already set them to
			// 0.
			m_parameter_group = 0;
			m_order_number = 0;
		}
		#endregion

		#region Properties
		public virtual int ParameterId
		{
			get { return m_parameter_id; }
			set { m_parameter_id = value; }
		}
        public virtual IList<VtpParameterSettings> VtpParameterSettings
        {
            get { return m_VTP_PARAMETER_SETTINGS; }
            set { m_VTP_PARAMETER_SETTINGS = value; }
        }
        public virtual IList<VtpParameterValues> VtpParameterValues
        {
            get { return m_VTP_PARAMETER_VALUES; }
            set { m_VTP_PARAMETER_VALUES = value; }
        }
		public virtual string ControlName
		{
			get { return m_control_name; }
			set { m_control_name = value; }
		}
		public virtual string ControlType
		{
			get { return m_control_type; }
			set { m_control_type = value; }
		}
		public virtual int ParameterGroup
		{
			get { return m_parameter_group; }
			set { m_parameter_group = value; }
		}
		public virtual int OrderNumber
		{
			get { return m_order_number; }
			set { m_order_number = value; }
		}
		#endregion

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            VtpParameter p = (VtpParameter)obj;
            // Only the same runtime type and the same ParameterId make two parameters equal;
            // control name, type, group and order are ignored.
            return ((object)p != null && m_parameter_id == p.ParameterId);
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // An int hashes to its own value, so this is 1539 * ParameterId: id 2 gives 3078, and
            // id 0 gives 0. Ids above 1,395,375 overflow int and wrap in an unchecked context.
            hash = 27 * hash * m_parameter_id.GetHashCode();
            return hash;
        }
	}
}
