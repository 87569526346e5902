/*
 * Turns data-layer assignment records from PortalAssignmentManager into business entities bound to
 * the PortalManager's NHibernate session and culture. The constructor closes the session this
 * manager already holds and adopts the portal's, so everything it loads or wraps shares that one
 * session. Lookups return wrapped lists, or null when nothing matches. The active entitlement
 * assignment is chosen by comparing a day against each record's validity strings.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using VTPortal.BLL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Management
{   
    public class AssignmentManager :ManagerBase
    {
        public AssignmentManager(PortalManager portalManager)
        {
            // Closes the inherited session before the reference is replaced, so it is not left
            // open once the shared portal session takes over.
            m_session.Close();
            m_session = portalManager.ISession;
            m_culture = portalManager.Culture;           
        }

        public override void Initialize()
        {
            
        }


        public virtual Assignment CreateAssignment(string name, string description)
        {
            HwAssignment dalAssignment = PortalAssignmentManager.CreateHwAssignment(name, description);

            return new Assignment(m_session, dalAssignment, m_culture);
        }

        public virtual AssignmentItem CreateAssignmentItem(Assignment assignment, string day, string day_type, string arrivingTime, string leavingTime)
        {
            HwAssignment dalAssignment = assignment.GetDalAssignment();

            HwAssignmentItem dalAssignmentItem = PortalAssignmentManager.CreateHwAssignmentItem(dalAssignment, day, day_type, arrivingTime, leavingTime);
             
            return new AssignmentItem(m_session, dalAssignmentItem, m_culture);
        }

        public virtual Assignment GetAssignmentByName(string assignmentName)
        {
            HwAssignment dalAssignment = PortalAssignmentManager.GetAssignmentByName(m_session, assignmentName);

            if (dalAssignment == null)
            {
                return null;
            }

            return new Assignment(m_session, dalAssignment, m_culture);
        }

        /// <summary>
        /// Deletes the assignment's items one at a time, passing the logged-in user's id. The
        /// assignment itself is left in place.
        /// </summary>
        public virtual void DeleteAssignmentItemListByAssignment(Assignment assignment)
        {
            IList assignmentItemList = PortalAssignmentManager.GetAssignmentItemList(m_session, assignment.GetDalAssignment());

            foreach (HwAssignmentItem item in assignmentItemList)
            {
                PortalAssignmentManager.DeleteHwAssignmentItem(m_loggedUserID, m_session, item);
            }
        }

        public virtual List<Assignment> GetAssignmentList()
        {
            List<Assignment> beosztaslista = new List<Assignment>();
            IList list = PortalAssignmentManager.GetAssignmentList(m_session);

            foreach (HwAssignment dal in list)
            {
                beosztaslista.Add(new Assignment(m_session, dal, m_culture));
            }

            return beosztaslista;
        }

        public virtual System.Collections.Generic.List<EntitlementAssignment> GetAssignmentsByEntitlement(int berazon)
        {
            System.Collections.Generic.List<EntitlementAssignment> beosztaslista =
                new System.Collections.Generic.List<EntitlementAssignment>();
            IList list = PortalAssignmentManager.GetAssignmentByEntitlement(m_session, berazon);

            foreach (HwEntitlementAssignment dal in list)
            {
                beosztaslista.Add(new EntitlementAssignment(m_session, dal, m_culture));
            }

            return beosztaslista;
        }

        public EntitlementAssignment GetActiveAssignmentByEntitlement(System.DateTime day, int berazon)
        {
            return GetActiveAssignmentByEntitlement(day, m_session, m_culture, berazon);
        }

        
        /// <summary>
        /// Returns the first record, in the order the data layer lists them, whose ValidFrom is on
        /// or before the day. Its ValidTo must also be on or after the day, or be empty, or be a
        /// single space, either of which counts as open-ended. Returns null when no record
        /// qualifies.
        /// </summary>
        public static EntitlementAssignment GetActiveAssignmentByEntitlement(System.DateTime day, ISession session, VTPCultureInfo culture, int berazon)
        {            
            IList list = PortalAssignmentManager.GetAssignmentByEntitlement(session, berazon);

            foreach (HwEntitlementAssignment dal in list)
            {
                if (day.CompareTo(Helper.StringToDate(dal.ValidFrom)) >= 0)
                {
                    if (day.CompareTo(Helper.StringToDate(dal.ValidTo)) <= 0 || string.IsNullOrEmpty((dal.ValidTo)) || dal.ValidTo == " ")
                    {
                        return new EntitlementAssignment(session, dal, culture);
                    }
                }
            }
            return null;
        }


        public virtual EntitlementAssignment CreateEntitlementAssignment(Assignment assignment, int berAzon)
        {
            HwEntitlementAssignment dalAssignment = PortalAssignmentManager.CreateHwEntitlementAssignment();
            dalAssignment.HwAssignment = assignment.GetDalAssignment();
            dalAssignment.OpusJogviszonyber = PortalManager.GetOpusJogviszonyByBerAzon(m_session, berAzon);
            // ValidFrom is the current year with "0101" appended. The empty ValidTo makes the
            // record open-ended for GetActiveAssignmentByEntitlement.
            dalAssignment.ValidFrom = System.DateTime.Now.Year.ToString() + "0101";
            dalAssignment.ValidTo = string.Empty;

            return new EntitlementAssignment(m_session, dalAssignment, m_culture);
        }
    }
}
