/*
 * Wraps an HwTerminal record with its session and culture. It passes the terminal fields through
 * and adds display and history values built from the record. FromDate, ToDate and StatusName
 * format the validity dates and the status for the screen. HasMovement, LastMovementDate,
 * HasOrgUnit and the last org-unit dates are read from the record's movement list and org-unit
 * list. Save and Delete pass the record and the session to PortalTerminalManager and return its
 * result.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using Resources;
using NHibernate;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Terminal
    {
        /// <summary>
        /// The text of these three constants equals the names of the FromDate, ToDate and
        /// StatusName properties.
        /// </summary>
        public const string COLUMN_TERMINAL_FROMDATE = "FromDate";
        public const string COLUMN_TERMINAL_TODATE = "ToDate";
        public const string COLUMN_TERMINAL_STATUSNAME = "StatusName";

        private VTPCultureInfo m_culture;
        private ISession m_session;
        private HwTerminal m_HwTerminal;

        /// <summary>
        /// CTOR OF NEW OBJECT
        /// </summary>
        public Terminal()
        {
            
        }

        /// <summary>
        /// There are no null checks, so a null hwTerminal makes every record-backed member throw.
        /// </summary>
        public Terminal(ISession session, HwTerminal hwTerminal, VTPCultureInfo culture)
        {
            m_culture = culture;
            m_session = session;
            m_HwTerminal = hwTerminal;
        }

        #region POCO PROPERTIES

        public int TerminalId
        {
            get
            {
                return m_HwTerminal.TerminalId;
            }
            set
            {
                m_HwTerminal.TerminalId  = value;
            }
        }
        
        public string TerminalCode
        {
            get
            {
                return m_HwTerminal.TerminalCode;
            }
            set
            {
                m_HwTerminal.TerminalCode = value;
            }
        }
        
        public string TerminalDescription
        {
            get
            {
                return m_HwTerminal.TerminalDescription;
            }
            set
            {
                m_HwTerminal.TerminalDescription = value;
            }
        }
        
        public DateTime? ValidFrom
        {
            get
            {
                return m_HwTerminal.ValidFrom;
            }
            set
            {
                m_HwTerminal.ValidFrom = value;
            }
        }
        
        public DateTime? ValidTo
        {
            get
            {
                return m_HwTerminal.ValidTo;
            }
            set
            {
                m_HwTerminal.ValidTo = value;
            }
        }
        
        public int Type
        {
            get
            {
                return m_HwTerminal.Type;
            }
            set
            {
                m_HwTerminal.Type = value;
            }
        }
        
        public TerminalStatusEnum Status
        {
            get
            {
                return m_HwTerminal.Status;
            }
            set
            {
                m_HwTerminal.Status = value;
            }
        }

        #endregion

        #region UI PROPERTIES

        /// <summary>
        /// ValidFrom
        /// </summary>
        public string FromDate
        {
            get
            {
                // ToShortDateString formats with the current thread culture, not with m_culture.
                if (ValidFrom != null)
                    return ValidFrom.Value.ToShortDateString();
                return null;
            }
        }

        /// <summary>
        /// ValidTo
        /// </summary>
        public string ToDate
        {
            get
            {
                if (ValidTo != null)
                    return ValidTo.Value.ToShortDateString();
                return null;
            }
        }

        /// <summary>
        /// Status
        /// </summary>
        public string StatusName
        {
            get
            {
                // The resource key is "TERMINAL_STATUS_" plus the enum value's ToString: a member
                // named X looks up "TERMINAL_STATUS_X", and an unnamed numeric value gives its
                // digits instead. GetString returns null when the key is missing.
                return Resources.VTPortal.ResourceManager.GetString("TERMINAL_STATUS_" + this.Status.ToString(), (CultureInfo)m_culture);
            }
        }

        #endregion

        /// <summary>
        /// Visszaadja azt, hogy volt -e rögzites erre a terminalra
        /// </summary>
        public bool HasMovement
        {
            get
            {
                // True as soon as the record's movement list has one entry.
                return m_HwTerminal.HwEntryMovementDetailsList.Count > 0;
            }
        }

        /// <summary>
        /// Visszaadja az utolsó logolás dátumát erre a terminalra
        /// </summary>
        public DateTime? LastMovementDate
        {
            get
            {
                // Max is reached only on a non-empty list; with no movements the result is null.
                if (this.HasMovement)
                {
                    return m_HwTerminal.HwEntryMovementDetailsList.Max(node => node.CheckDate);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// True,ha volt olyan szervezeti egység, amihez ez a terminal tartozott
        /// </summary>
        public bool HasOrgUnit
        {
            get
            {
                return m_HwTerminal.HwTerminalOrgUnitList.Count > 0;
            }
        }

        /// <summary>
        /// Utolsó terminal-szervezeti egység érvényesség vége
        /// </summary>
        public DateTime? LastOrgUnitEndDate
        {
            get
            {
                if (this.HasOrgUnit)
                {
                    // Last() picks by list position, not by latest date, so the result depends on
                    // the order in which HwTerminalOrgUnitList holds its rows.
                    return m_HwTerminal.HwTerminalOrgUnitList.Last().ValidTo;
                }
                else
                    return null;

            }
        }

        /// <summary>
        /// Utolsó terminal-szervezeti egység érvényesség kezdete
        /// </summary>
        public DateTime? LastOrgUnitStartDate
        {
            get
            {
                if (this.HasOrgUnit)
                {
                    // Takes the same last row as LastOrgUnitEndDate, so the two values always come
                    // from one record.
                    return m_HwTerminal.HwTerminalOrgUnitList.Last().ValidFrom;
                }
                else
                    return null;

            }
        }

        /// <summary>
        /// Mentes
        /// </summary>
        /// <param name="loggedUser"></param>
        /// <param name="closeLastOrgUnit">Az elozo terminal-szervezet rekord lezárása</param>
        public bool Save(string loggedUser, bool closeLastOrgUnit)
        {
            // closeLastOrgUnit is passed on unchanged to SaveTerminal, together with the wrapped
            // record.
            return PortalTerminalManager.SaveTerminal(loggedUser, m_session, m_HwTerminal, closeLastOrgUnit);
        }

        /// <summary>
        /// Torles
        /// </summary>
        /// <param name="loggedUser"></param>
        public bool Delete(string loggedUser)
        {
            return PortalTerminalManager.DeleteTerminal(loggedUser, m_session, m_HwTerminal);
        }

        /// <summary>
        /// A terminal visszaadása dalstructúrában
        /// </summary>
        public HwTerminal GetDalTerminal()
        {
            // Returns the wrapped record itself, so changes made through it show up in this
            // object's properties.
            return m_HwTerminal;
        }

    }
}
