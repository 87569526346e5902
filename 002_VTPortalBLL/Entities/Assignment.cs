/*
 * Wraps a data-layer assignment record as a localizable business object whose properties read and
 * write straight through to that record. The item and entitlement collections are built lazily on
 * first access, by wrapping each child record with the same session and culture. The two lists are
 * created with this object as their listener. Through the explicit listener methods, adds and
 * removes are copied into the record's own child lists. Saving passes the wrapped record, the
 * session and the acting user to PortalAssignmentManager.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using VTPortal.BLL.Localization;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Assignment : Localizable,
        IAddRemoveListener<AssignmentItem>,
        IAddRemoveListener<EntitlementAssignment>
    {

        #region Members

        /// <summary>
        /// The wrapped record; every public property, ToString and the listener methods go through
        /// it, so it must be set before any of them is used.
        /// </summary>
        private HwAssignment m_hwAssignment;
        private List<HwAssignmentItem> m_hwAssignmentItem;
        private VtpList<AssignmentItem> m_assignmentItemList;
        private VtpList<EntitlementAssignment> m_entitlementAssignmentList;
        private IDictionary<string, AssignmentItem> m_assignmentItemDict;

        #endregion Members

        #region Constructors
        /// <summary>
        /// Passes a null session and culture to the base and wraps no record.
        /// </summary>
        public Assignment()
            : base(null, null)
        {

        }

        public Assignment(NHibernate.ISession session, HwAssignment assignment,
                VTPCultureInfo culture)
            : base(session, culture)
        {
            m_hwAssignment = assignment;
            m_culture = culture;
        }
        #endregion Constructors

        #region Properties
        public virtual int AssignmentId
        {
            get
            {
                return m_hwAssignment.AssignmentId;
            }
            set
            {
                m_hwAssignment.AssignmentId = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return m_hwAssignment.Name;
            }
            set
            {
                m_hwAssignment.Name = value;
            }
        }

        public virtual int Active
        {
            get
            {
                return m_hwAssignment.Active;
            }

            set
            {
                m_hwAssignment.Active = value;
            }
        }

        public virtual string Description
        {
            get
            {
                return m_hwAssignment.Description;
            }

            set
            {
                m_hwAssignment.Description = value;
            }
        }

        public HwAssignment GetDalAssignment()
        {
            return this.m_hwAssignment;
        }

        /// <summary>
        /// Built once on first read and cached; later changes to the record's item list are not
        /// picked up by an existing cache.
        /// </summary>
        private VtpList<AssignmentItem> AssignmentItemList
        {
            get
            {
                if (m_assignmentItemList == null)
                {
                    m_assignmentItemList = new
                        VtpList<AssignmentItem>(this);
                    IList<HwAssignmentItem> assignmentItemList = m_hwAssignment.HwAssignmentItemList;

                    if (assignmentItemList != null)
                    {
                        // The existing child records are wrapped one by one between Suspend and
                        // Resume on a list that already has this object as its listener.
                        m_assignmentItemList.Suspend();
                        foreach (HwAssignmentItem item in assignmentItemList)
                            m_assignmentItemList.Add(new AssignmentItem(m_session, item, m_culture));
                        m_assignmentItemList.Resume();
                    }
                }
                return m_assignmentItemList;
            }
        }

        /// <summary>
        /// Keyed by each item's Day; a repeated Day makes Dictionary.Add throw ArgumentException,
        /// and a null Day throws ArgumentNullException. The wrappers here are new objects, separate
        /// from those in AssignmentItemList, even when both wrap the same record.
        /// </summary>
        public IDictionary<string, AssignmentItem> AssignmentItemDict
        {
            get
            {
                if (m_assignmentItemDict == null)
                {
                    m_assignmentItemDict = new Dictionary<string, AssignmentItem>();
                    IList<HwAssignmentItem> assignmentItemList = m_hwAssignment.HwAssignmentItemList;

                    if (assignmentItemList != null)
                    {
                        foreach (HwAssignmentItem item in assignmentItemList)
                            m_assignmentItemDict.Add(item.Day, new AssignmentItem(m_session, item, m_culture));
                    }
                }
                return m_assignmentItemDict;
            }
        }

        /// <summary>
        /// Filled from the record's entitlement list in the same way as AssignmentItemList, with no
        /// Suspend or Resume around the fill.
        /// </summary>
        private VtpList<EntitlementAssignment> EntitlementAssignmentList
        {
            get
            {
                if (m_entitlementAssignmentList == null)
                {
                    m_entitlementAssignmentList = new VtpList<EntitlementAssignment>(this);
                    IList<HwEntitlementAssignment> entitlementAssignmentList = m_hwAssignment.HwEntitlementAssignmentList;
                    if (entitlementAssignmentList != null)
                    {
                        foreach (HwEntitlementAssignment item in entitlementAssignmentList)
                            m_entitlementAssignmentList.Add(new EntitlementAssignment(m_session, item, m_culture));
                    }
                }
                return m_entitlementAssignmentList;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns true once SaveAssignment returns; an exception thrown by the manager reaches the
        /// caller instead.
        /// </summary>
        public bool Save(string loggedUserId)
        {
            PortalAssignmentManager.SaveAssignment(loggedUserId, m_session, this.m_hwAssignment);
            return true;
        }

        public void Delete(bool AreYouSure)
        {
        }
        
        #endregion Methods

        #region Miscellaneous

        public override string ToString()
        {
            return m_hwAssignment.Name;
        }

        #region IAddRemoveListener<AssignmentItem> Members
        /// <summary>
        /// Appends the item's data record to the wrapped record's item list; the item's link back
        /// to the assignment is not set here.
        /// </summary>
        void IAddRemoveListener<AssignmentItem>.Add(AssignmentItem obj)
        {
            m_hwAssignment.HwAssignmentItemList.Add(obj.GetDalAssignmentItem());

        }

        /// <summary>
        /// Clears the item's link back to this record before removing it from the record's list, so
        /// the detached item no longer refers to this assignment.
        /// </summary>
        void IAddRemoveListener<AssignmentItem>.Remove(AssignmentItem obj)
        {
            HwAssignmentItem item = obj.GetDalAssignmentItem();
            item.HwAssignment = null;
            m_hwAssignment.HwAssignmentItemList.Remove(obj.GetDalAssignmentItem());
        }
        #endregion IAddRemoveListener<AssignmentItem> Members

        #region IAddRemoveListener<EntitlementAssignment> Members

        void IAddRemoveListener<EntitlementAssignment>.Add(EntitlementAssignment obj)
        {
            m_hwAssignment.HwEntitlementAssignmentList.Add(obj.GetDalEntitlementAssignment());
        }

        /// <summary>
        /// Same detach order as the item case: the back-reference is cleared first, then the record
        /// is taken out of the entitlement list.
        /// </summary>
        void IAddRemoveListener<EntitlementAssignment>.Remove(EntitlementAssignment obj)
        {
            HwEntitlementAssignment item = obj.GetDalEntitlementAssignment();
            item.HwAssignment = null;
            m_hwAssignment.HwEntitlementAssignmentList.Remove(obj.GetDalEntitlementAssignment());
        }
        #endregion IAddRemoveListener<EntitlementAssignment> Members

        #endregion Miscellaneous
    }
}
