/*
 * Wraps one HwEntitlementAssignment data row as a business object that exposes its id, its
 * validity strings and its linked HwAssignment. The constructor also caches the row's
 * OpusJogviszonyber in a field of its own. The session and culture passed in are kept so that the
 * Assignment getter can build an Assignment wrapper on each call and Save can hand the session to
 * PortalAssignmentManager. The setters change the wrapped data object directly, and nothing
 * reaches the database until Save is called.
 */
using System;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using NHibernate;
using VTPortal.BLL.Exceptions;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Az jogosultságok hozzárendelések üzleti réteg objektum
    /// </summary>
    [Serializable]
    public class EntitlementAssignment
    {

        #region Privates

        private VTPCultureInfo m_culture;

        /// <summary>
        /// A peremeterként megkapott <c>ISession</c> objektumot eltarolja a code Behind modon felhasznalhato modon
        /// </summary>
        private ISession m_session;

        private OpusJogviszonyber m_OpusJogviszonyber;

        private HwEntitlementAssignment m_HwEntitlementAssignment;

        private Assignment m_assignment;
        private bool m_modified;

        #endregion

        #region Constructors
        /// <summary>
        /// Az objektum létrehozása
        /// </summary>
        public EntitlementAssignment()
        {
        }

        /// <summary>
        /// Az objektum létrehozása
        /// </summary>
        /// <param name="session">Az aktuális session objektum referenciája, amelyet a perzisztencia rétegben létrehoztak</param>
        public EntitlementAssignment(ISession session, HwEntitlementAssignment hwEntitlementAssignment, VTPCultureInfo culture)
        {
           
            m_HwEntitlementAssignment = hwEntitlementAssignment;
            // Only the reference is taken here. A later OpusJogviszonyber set replaces this field
            // and leaves the row's own OpusJogviszonyber unchanged. A null hwEntitlementAssignment
            // throws NullReferenceException on this line.
            m_OpusJogviszonyber = hwEntitlementAssignment.OpusJogviszonyber;
            m_culture = culture;
            m_session = session;
        }
        #endregion Constructors

        #region Properties

        public virtual OpusJogviszonyber OpusJogviszonyber
        {
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value; }
        }

        public virtual int Entitlement
        {
            // Reads BerAzon from the cached OpusJogviszonyber, so this throws
            // NullReferenceException on an instance made with the parameterless constructor or
            // built from a row without one.
            get { return m_OpusJogviszonyber.BerAzon; }
        }

        public virtual int EntitlementAssignmentId
        {
            get { return m_HwEntitlementAssignment.EntitlementAssignmentId; }
            set { m_HwEntitlementAssignment.EntitlementAssignmentId = value; }
        }

        public virtual HwAssignment HwAssignment
        {
            get { return m_HwEntitlementAssignment.HwAssignment; }
            set {m_HwEntitlementAssignment.HwAssignment= value; }
        }

        public virtual Assignment Assignment
        {
            get { 
                // Each read creates a new Assignment around the current HwAssignment. Two reads
                // give two distinct wrapper objects over the same DAL object.
                return new Assignment(m_session, m_HwEntitlementAssignment.HwAssignment, m_culture);
            }
            set {
                // A null value unlinks the assignment. Otherwise only the value's DAL object is
                // stored and the Assignment wrapper itself is dropped.
                if (value == null)
                {
                    m_HwEntitlementAssignment.HwAssignment = null;
                }
                else
                {
                    m_HwEntitlementAssignment.HwAssignment = value.GetDalAssignment();
                }
            }
        }

        public virtual string AssignmentName
        {
            get
            {
                // Throws NullReferenceException when no HwAssignment is linked, for example after
                // Assignment was set to null. AssignmentId below behaves the same way.
                return m_HwEntitlementAssignment.HwAssignment.Name;
            }
        }

        public virtual int AssignmentId
        {
            get
            {
                return m_HwEntitlementAssignment.HwAssignment.AssignmentId;
            }
        }

        public virtual string ValidFrom
        {
            get { return m_HwEntitlementAssignment.ValidFrom; }
            set { m_HwEntitlementAssignment.ValidFrom = value; }
        }

        public virtual string ValidTo
        {
            get { return m_HwEntitlementAssignment.ValidTo; }
            set { m_HwEntitlementAssignment.ValidTo = value; }
        }
        public String DisplayValidFrom
        {
            get
            {
                // If the stored string converts to DateTime.MinValue, a single space is returned
                // instead of a formatted date. Otherwise the string is parsed a second time for
                // formatting.
                if (Helper.StringToDate(m_HwEntitlementAssignment.ValidFrom) == DateTime.MinValue)
                {
                    return " ";
                }
                return Helper.DateToStringDisplay(Helper.StringToDate(m_HwEntitlementAssignment.ValidFrom));

            }
        }

        public String DisplayValidTo
        {
            get
            {
                // Same rule as DisplayValidFrom, applied to ValidTo.
                if (Helper.StringToDate(m_HwEntitlementAssignment.ValidTo) == DateTime.MinValue)
                {
                    return " ";
                }
                return Helper.DateToStringDisplay(Helper.StringToDate(m_HwEntitlementAssignment.ValidTo));
            }
        }



        /// <summary>
        /// Only held by this object. Neither Save nor any other member shown here reads it.
        /// </summary>
        public Boolean Modified
        {
            get { return m_modified; }
            set { m_modified = value; }
        }

        public ISession Session
        {
            get { return this.m_session; }
        }
        #endregion Properties

        #region Public methods
        #endregion


        public HwEntitlementAssignment GetDalEntitlementAssignment()
        {
            return m_HwEntitlementAssignment;
        }


        #region Management methods

        /// <summary>
        /// Elmenti az üzleti reteg objektumot az adatbazisba
        /// </summary>
        /// <returns></returns>
        public bool Save(String loggedUserId)
        {


            // Returns true unconditionally. Nothing here catches an exception from the manager, so
            // a failure reaches the caller as an exception rather than as false.
            PortalAssignmentManager.SaveEntitlementAssignment(loggedUserId, m_session, m_HwEntitlementAssignment);
            return true;
        }
        #endregion

      

    }
}
