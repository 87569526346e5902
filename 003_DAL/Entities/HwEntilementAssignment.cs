using System;
using VTPortal.DAL;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Object representation for table HW_ENTITLEMENT_ASSIGNMENT.
	/// </summary>
    [Serializable]
	public class HwEntitlementAssignment : EntityBase
	{
		#region Variables
		
		private OpusJogviszonyber m_OpusJogviszonyber;
		private int m_entitlementAssignmentId;
		private HwAssignment m_HwAssignment;
		private string m_validFrom;
		private string m_validTo;
		#endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public HwEntitlementAssignment()
		{
			// The default constructor never leaves the references null. It builds fresh
			// OpusJogviszonyber and HwAssignment objects and sets both dates to a single space.
			m_OpusJogviszonyber = new OpusJogviszonyber();
			m_HwAssignment = new HwAssignment();
			m_entitlementAssignmentId = 0;
			m_validFrom = " ";
			m_validTo = " ";
		}

		/// <summary>
		/// Minimal constructor
		/// </summary>
		public HwEntitlementAssignment(OpusJogviszonyber opusJogviszonyber, HwAssignment hwAssignment, int entitlementAssignmentId, string validFrom, string validTo) : this()
		{
			// this() runs first, so these assignments replace its defaults. A null argument leaves
			// the reference null.
			m_OpusJogviszonyber = opusJogviszonyber;
			m_HwAssignment = hwAssignment;
			m_entitlementAssignmentId = entitlementAssignmentId;
			m_validFrom = validFrom;
			m_validTo = validTo;
		}

        #region Properties
				
		
		/// <summary>
		/// Alkalmazásban definiált jogviszony azonosított
		/// </summary>
		public virtual OpusJogviszonyber OpusJogviszonyber
		{
			get { return m_OpusJogviszonyber; }
			set { m_OpusJogviszonyber = value; }
		}
				/// <summary>
		/// ENTITLEMENT_ASSIGNMENT_ID
		/// </summary>
		public virtual int EntitlementAssignmentId
		{
			get { return m_entitlementAssignmentId; }
			set { m_entitlementAssignmentId = value; }
		}
				/// <summary>
		/// ASSIGNMENT_ID
		/// </summary>
		public virtual HwAssignment HwAssignment
		{
			get { return m_HwAssignment; }
			set { m_HwAssignment = value; }
		}
				/// <summary>
		/// Jogosultság érvényesség kezdete (ÉÉÉÉHHNN)
		/// </summary>
		public virtual string ValidFrom
		{
			get { return m_validFrom; }
			set { m_validFrom = value; }
		}
				/// <summary>
		/// Érvényesség vége (ÉÉÉÉHHNN)
		/// </summary>
		public virtual string ValidTo
		{
			get { return m_validTo; }
			set { m_validTo = value; }
		}
		#endregion

        #region Equals and GetHashCode implementation

        /// <summary>
        /// Local implementation of Equals based on unique value members
        /// </summary>
        public override bool Equals(object obj)
        {
            // Identity is EntitlementAssignmentId alone. The exact-type check makes a derived-type
            // instance, such as a lazy-load proxy, unequal even with the same id. Two unsaved
            // instances with id 0 compare equal.
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
              HwEntitlementAssignment castObj = (HwEntitlementAssignment)obj; 
              return (castObj != null) &&
                (this.EntitlementAssignmentId == castObj.EntitlementAssignmentId);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// integer / A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            // Equal ids give equal hashes, as Equals requires. For example, id 0 hashes to
            // 374474026 itself.
            return hash ^ m_entitlementAssignmentId;
        }
        private static readonly int hash = 374474026;
        #endregion
    }
}
