/*
 * Wraps a data-layer HwAssignmentItem so the business layer can read and change one day of an
 * assignment: day, day type, arrival time and leaving time. Every property reads and writes
 * straight through to the wrapped record. No copy is kept, so changes are visible to anything
 * holding the same record. Save hands that record, the session and the logged user's id to
 * PortalAssignmentManager. The record and session come only from the three-argument constructor;
 * an instance built with the parameterless one has nothing to delegate to.
 */
using System;
using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;

using VTPortal.DAL.DAO;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class AssignmentItem
    {
        #region Member  
        private VTPCultureInfo m_culture;
        private ISession m_session;
        private HwAssignmentItem m_HwAssignmentItem;
        #endregion Member

        #region CTOR
        /// <summary>
        /// Leaves every field null, so reading a property or calling Save on such an instance fails
        /// until a record is supplied some other way.
        /// </summary>
        public AssignmentItem()
        {}

        /// <summary>
        /// Stores the arguments as given, with no null checks, so a null record surfaces only
        /// later, when a property or Save is used.
        /// </summary>
        public AssignmentItem(ISession session, HwAssignmentItem hwAssignmentItem, VTPCultureInfo culture)
        {
            m_culture = culture;
            m_session = session;
            m_HwAssignmentItem = hwAssignmentItem;
        } 
        #endregion CTOR

        #region Properties
        /// <summary>
        /// Nap (string)
        /// </summary>
        public virtual string Day
        {
            get
            {
                return m_HwAssignmentItem.Day;
            }
            set
            {
                m_HwAssignmentItem.Day = value;
            }
        }
        /// <summary>
        /// Nap típus (string)
        /// </summary>
        public virtual string DayType
        {
            get
            {
                return m_HwAssignmentItem.DayType;
            }
            set
            {
                m_HwAssignmentItem.DayType = value;
            }
        }
        /// <summary>
        /// Érkezési idő (string)
        /// </summary>
        public virtual string ArrivingTime
        {
            get
            {
                return m_HwAssignmentItem.ArrivingTime;
            }
            set
            {
                m_HwAssignmentItem.ArrivingTime = value;
            }
        }
        /// <summary>
        /// Távozási idő (string)
        /// </summary>
        public virtual string LeavingTime
        {
            get
            {
                return m_HwAssignmentItem.LeavingTime;
            }
            set
            {
                m_HwAssignmentItem.LeavingTime = value;
            }
        }
        public ISession Session
        {
            get 
            {
                return m_session; 
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns the wrapped record itself, so edits made through the properties are already on
        /// it.
        /// </summary>
        public HwAssignmentItem GetDalAssignmentItem()
        {
            return m_HwAssignmentItem;
        }

        /// <summary>
        /// Returns true whenever the manager call returns; a failure inside the manager comes out
        /// as an exception, never as false.
        /// </summary>
        public bool Save(string loggedUserID)
        {
            PortalAssignmentManager.SaveAssignmentItem(loggedUserID, m_session, m_HwAssignmentItem);
            return true;
        }
        #endregion Methods
    }
}
