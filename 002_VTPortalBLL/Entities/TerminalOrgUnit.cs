/*
 * Wraps an HwTerminalOrgUnit record linking a terminal to an organisational unit for a validity
 * period. Properties pass straight through to the record; FromDate and ToDate format the period's
 * ends as short date strings. HasMovement checks whether the terminal has entry movements within
 * the period. Save and Delete use the session stored by the constructor and delegate to
 * PortalTerminalManager, and Save can hand over another assignment for the manager to close.
 */
using System;
using System.Linq;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;
using Resources;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class TerminalOrgUnit
    {
        /// <summary>
        /// The values match the names of the FromDate and ToDate properties below.
        /// </summary>
        public const string COLUMN_TERMINALORGUNIT_FROMDATE = "FromDate";
        public const string COLUMN_TERMINALORGUNIT_TODATE = "ToDate";

        private VTPCultureInfo m_culture;
        private NHibernate.ISession m_session;
        private HwTerminalOrgUnit m_HwTerminalOrgUnit;

        public TerminalOrgUnit() { 
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TerminalOrgUnit(NHibernate.ISession session, HwTerminalOrgUnit hwTerminalOrgUnit, VTPCultureInfo culture)
        {
            // Arguments are stored without null checks; each property needs a record to work.
            this.m_culture = culture;
            this.m_session = session;
            this.m_HwTerminalOrgUnit = hwTerminalOrgUnit;
        }

        public int TerminalOrgUnitId
        {
            get { return m_HwTerminalOrgUnit.TerminalOrgUnitId; }
            set { m_HwTerminalOrgUnit.TerminalOrgUnitId = value; }
        }
        public HwTerminal HwTerminal
        {
            get { return m_HwTerminalOrgUnit.HwTerminal; }
            set { m_HwTerminalOrgUnit.HwTerminal = value; }
        }
        public OpusEgyseg OpusEgyseg
        {
            get { return m_HwTerminalOrgUnit.OpusEgyseg; }
            set { m_HwTerminalOrgUnit.OpusEgyseg = value; }
        }
        public DateTime? ValidFrom
        {
            get { return m_HwTerminalOrgUnit.ValidFrom; }
            set { m_HwTerminalOrgUnit.ValidFrom = value; }
        }
        public DateTime? ValidTo
        {
            get { return m_HwTerminalOrgUnit.ValidTo; }
            set { m_HwTerminalOrgUnit.ValidTo = value; }
        }

        public string FromDate
        {
            get
            {
                // ToShortDateString uses the thread's current culture, not m_culture; a missing
                // date gives null rather than an empty string.
                return ValidFrom != null ? ValidFrom.Value.ToShortDateString() : null;
            }
        }
        public string ToDate
        {
            get
            {
                return ValidTo != null ? ValidTo.Value.ToShortDateString() : null;
            }
        }

        /// <summary>
        /// Vane a termináladdal ütköző mozgás
        /// </summary>
        public bool HasMovement
        {
            get
            {
                // Counts movements whose CheckDate lies from ValidFrom to ValidTo, both ends
                // included; with no ValidTo the period is open-ended. For example, ValidFrom 1
                // March with no ValidTo matches every movement from 1 March on. ValidFrom must be
                // set, since ValidFrom.Value throws InvalidOperationException when it is null.
                return m_HwTerminalOrgUnit.HwTerminal.HwEntryMovementDetailsList.Where(node => (node.CheckDate >= ValidFrom.Value && (ValidTo != null ? node.CheckDate <= ValidTo.Value : true))).Count() > 0;
            }
        }

        public bool Save(string loggedUser, TerminalOrgUnit lastToClose)
        {
            // Passes the other assignment's record, or null when there is none, and returns the
            // manager's result.
            return PortalTerminalManager.SaveTerminalOrgUnit(loggedUser, m_session, m_HwTerminalOrgUnit, lastToClose == null ? null : lastToClose.m_HwTerminalOrgUnit);
        }
        public bool Delete(string loggedUser) 
        {
            return PortalTerminalManager.DeleteTerminalOrgUnit(loggedUser, m_session, m_HwTerminalOrgUnit);
        }

    }
}
