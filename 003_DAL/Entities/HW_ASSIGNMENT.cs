/*
 * Represents an assignment with an id, a name, an active value, a description, and two child lists
 * for items and entitlement links. Both constructors leave every string non-null and both lists
 * empty. Identity rests on AssignmentId: Equals matches only equal non-zero ids, and GetHashCode
 * mixes that id with the type name.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class HwAssignment : EntityBase
    {
        #region Constants
        public const string COLUMN_ASSIGNMENT_NAME = "Name";
        #endregion
        #region Members

        //AssignmentID
        private int m_assignment_id;

        //Name
        private string m_name;

        //Active
        private int m_active;

        //Description
        private string m_description;

        //HW_ASSIGNMENT_ITEM
        private System.Collections.Generic.IList<VTPortal.DAL.Entities.HwAssignmentItem> m_HW_ASSIGNMENT_ITEM;

        //HW_ENTITLEMENT_ASSIGNMENT
        private System.Collections.Generic.IList<VTPortal.DAL.Entities.HwEntitlementAssignment> m_HW_ENTITLEMENT_ASSIGNMENT;



        #endregion
        #region Constructors
        /// <summary>
        /// Id 0 marks an instance with no id yet, since Equals never matches a zero id. Strings
        /// start as a single space and Active starts at 1.
        /// </summary>
        public HwAssignment()
        {
            //AssignmentID
            m_assignment_id = 0;

            //Name
            m_name = " ";

            //Active
            m_active = 1;

            //Description
            m_description = " ";

            //HW_ASSIGNMENT_ITEM
            m_HW_ASSIGNMENT_ITEM = new System.Collections.Generic.List<VTPortal.DAL.Entities.HwAssignmentItem>();

            //HW_ENTITLEMENT_ASSIGNMENT
            m_HW_ENTITLEMENT_ASSIGNMENT = new System.Collections.Generic.List<VTPortal.DAL.Entities.HwEntitlementAssignment>();
        }

        /// <summary>
        /// Runs the default constructor first, then stores the four values as given, so a null name
        /// or description stays null.
        /// </summary>
        public HwAssignment(int assignment_id, string name, int active, string description)
            : this()
        {
            m_assignment_id = assignment_id;
            m_name = name;
            m_active = active;
            m_description = description;
            //HW_ASSIGNMENT_ITEM
            m_HW_ASSIGNMENT_ITEM = new System.Collections.Generic.List<VTPortal.DAL.Entities.HwAssignmentItem>();

            //HW_ENTITLEMENT_ASSIGNMENT
            m_HW_ENTITLEMENT_ASSIGNMENT = new System.Collections.Generic.List<VTPortal.DAL.Entities.HwEntitlementAssignment>();
        }
        #endregion
        #region Properties
        public virtual int AssignmentId
        {
            get { return m_assignment_id; }
            set { m_assignment_id = value; }
        }

        public virtual string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public virtual int Active
        {
            get { return m_active; }
            set { m_active = value; }
        }

        public virtual string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public virtual System.Collections.Generic.IList<VTPortal.DAL.Entities.HwAssignmentItem> HwAssignmentItemList
        {
            get { return m_HW_ASSIGNMENT_ITEM; }
            set { m_HW_ASSIGNMENT_ITEM = value; }
        }

        public virtual System.Collections.Generic.IList<VTPortal.DAL.Entities.HwEntitlementAssignment> HwEntitlementAssignmentList
        {
            get { return m_HW_ENTITLEMENT_ASSIGNMENT; }
            set { m_HW_ENTITLEMENT_ASSIGNMENT = value; }
        }
        #endregion


        public override bool Equals(object obj)
        {
            // The reference check comes first, so an instance with id 0 still equals itself.
            if (this == obj)
            {
                return true;
            }

            // Compares exact runtime types, so a subclass instance never equals a base instance
            // even with the same id.
            if ((obj == null) || (obj.GetType() != this.GetType()))
            {
                return false;
            }

            HwAssignment hwAssignment = (HwAssignment)obj;
            // Checks this id for zero. For example, ids 5 and 5 give true, and ids 0 and 0 give
            // false.
            return (m_assignment_id != 0 && hwAssignment.AssignmentId == m_assignment_id);
        }

        public override int GetHashCode()
        {
            // This is an XOR of the type-name hash and the id. If AssignmentId changes while the
            // instance is in a hash set or used as a dictionary key, it sits under its old hash.
            return GetType().FullName.GetHashCode() ^ m_assignment_id.GetHashCode();
        }
    }

}
