/*
 * Wraps a HwDelegation data-layer record as a business object: most properties read and write
 * straight through to that record, and the date properties convert its string-stored dates to and
 * from DateTime through Helper. The three-argument constructor checks its inputs and also builds
 * an Egyseg wrapper around the record's OpusEgyseg, which the Egyseg setter then keeps in step
 * with the record. Save stamps the modifying user and the current date and time onto the record
 * before handing it to PortalRightsManager, while Delete hands it over unchanged; both work in the
 * session passed to them, not the one stored at construction.
 */
using System;
using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities
{
    #region Delegation

    [Serializable]
    public class Delegation
    {
        /// <summary>
        /// m_culture and m_session are set only by the three-argument constructor; after the
        /// parameterless one they stay null.
        /// </summary>
        private VTPCultureInfo m_culture;
        private ISession m_session;
        private HwDelegation m_hwDelegation;
        private Egyseg m_egyseg;

        /// <summary>
        /// Gives an empty record and an empty Egyseg, so the pass-through properties work, but
        /// there is no session or culture.
        /// </summary>
        public Delegation()
        {
            this.m_hwDelegation = new HwDelegation();
            this.m_egyseg = new Egyseg();
        }

        public Delegation(ISession session, HwDelegation hwDelegation, VTPCultureInfo culture)
        {
            // Each null argument raises BLLException before any field is assigned, so a half-built
            // object is never returned.
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }

            if (hwDelegation == null)
            {
                throw new BLLException("HwDelegation 'HwDelegation' is null in CTOR parameter!");
            }

            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            this.m_culture = culture;
            this.m_session = session;
            this.m_hwDelegation = hwDelegation;

            // Egyseg létrehozása
            OpusEgyseg oEgyseg = hwDelegation.OpusEgyseg;
            // When the record has no unit, m_egyseg stays null and the Egyseg getter returns null.
            if (oEgyseg != null)
            {
                this.m_egyseg = new Egyseg(this.m_session, oEgyseg, this.m_culture);
            }
        }

        public int ID
        {
            get
            {
                return m_hwDelegation.DelegationId;
            }
        }

        public Egyseg Egyseg
        {
            get
            {
                return m_egyseg;
            }

            set
            {
                // Null clears the record's link; otherwise the record takes the wrapper's DAL
                // object, so the wrapper and the record refer to the same unit.
                if (value == null)
                {
                    m_hwDelegation.OpusEgyseg = null;
                }
                else
                {
                    m_hwDelegation.OpusEgyseg = value.GetDalEgyseg();
                }
                m_egyseg = value;
            }
        }

        /// <summary>
        /// Gives the same value as ID; neither property can be set here.
        /// </summary>
        public int DelegationId 
        {
	        get { return m_hwDelegation.DelegationId;}
        }   
        public int LegalRelationshipId 
        {
	        get { return m_hwDelegation.LegalRelationshipId;}
	        set { m_hwDelegation.LegalRelationshipId = value;}
        }

        public DateTime ValidFrom
        {
            get
            {
                // The record keeps ValidFrom as a string: the getter parses it with
                // Helper.StringToDate and the setter formats it with Helper.DateToString.
                return Helper.StringToDate(m_hwDelegation.ValidFrom);
            }

            set
            {
                m_hwDelegation.ValidFrom = Helper.DateToString(value);
            }
        }
        public string ValidFromString
        {
            get
            {
                return m_hwDelegation.ValidFrom;
            }
        }

        public string ValidToString
        {
            get
            {
                return m_hwDelegation.ValidTo;
            }
        }

        public DateTime? ValidTo
        {
            get
            {
                return Helper.StringToDate(m_hwDelegation.ValidTo);
            }

            set
            {
                // ValidTo is nullable, so it is formatted with the helper that takes a DateTime?,
                // and a null date is handed to that helper as is.
                m_hwDelegation.ValidTo = Helper.DateNUllToString(value);
            }
        }
        public int ModUserId 
        {
	        get { return m_hwDelegation.ModUserId;}
	        set { m_hwDelegation.ModUserId = value;}
        }   
        public string ModDate 
        {
	        get { return m_hwDelegation.ModDate;}
	        set { m_hwDelegation.ModDate = value;}
        }   
        public string ModTime 
        {
	        get { return m_hwDelegation.ModTime;}
	        set { m_hwDelegation.ModTime = value;}
        }

        /// <summary>
        /// Returns the wrapped record itself, so changes made through it show up in this wrapper's
        /// properties.
        /// </summary>
        public HwDelegation getDalDelegation()
        {
            return m_hwDelegation;
        }

        public string DisplayValidFrom
        {
            get
            {
                // Parses the stored string into a date, then formats that date again for display.
                return Helper.DateToStringDisplay(Helper.StringToDate(m_hwDelegation.ValidFrom));
            }
        }

        public string DisplayValidTo
        {
            get
            {
                return Helper.DateToStringDisplay(Helper.StringToDate(m_hwDelegation.ValidTo));
            }
        }

        public string DisplayEgyseg
        {
            get
            {
                // DisplayEgyseg and DisplayName both return the linked unit's Nev read from the
                // record, or an empty string when no unit is linked.
                return m_hwDelegation.OpusEgyseg == null ? string.Empty : m_hwDelegation.OpusEgyseg.Nev;
            }
        }

        public string DisplayName
        {
            get
            {
                return m_hwDelegation.OpusEgyseg == null ? string.Empty : m_hwDelegation.OpusEgyseg.Nev;
            }
        }

        /// <summary>
        /// Mentés
        /// </summary>
        /// <param name="session"></param>
        /// <param name="loggedUserID"></param>
        /// <exception cref="BLLException"></exception>
        public void Save(ISession session, int loggedUserID)
        {
            // These audit fields are written just before saving, so values set earlier through
            // ModUserId, ModDate or ModTime are overwritten. DateTime.Now is read twice, once for
            // the date and once for the time.
            m_hwDelegation.ModUserId = loggedUserID;
            m_hwDelegation.ModDate = Helper.DateToString(DateTime.Now);
            m_hwDelegation.ModTime = Helper.TimeToString6(DateTime.Now);

            PortalRightsManager.SaveDelegation(session, m_hwDelegation);
        }

        public void Delete(ISession session)
        {
            // Only the record is passed on; m_egyseg and the other fields of this wrapper stay as
            // they were.
            PortalRightsManager.DeleteDelegation(session, m_hwDelegation);
        }
    }

    #endregion
}
