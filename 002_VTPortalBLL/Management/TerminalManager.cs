/*
 * Builds BLL Terminal and TerminalOrgUnit wrappers around HwTerminal and HwTerminalOrgUnit records
 * obtained from PortalTerminalManager, all tied to the session and culture of a PortalManager. The
 * constructor swaps in that shared session, so objects from this manager and from the
 * PortalManager use one NHibernate session. The list methods load every org-unit assignment, then
 * filter and sort in memory.
 */
using System.Collections.Generic;
using System.Linq;
using VTPortal.BLL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;


namespace VTPortal.BLL.Management
{
    public class TerminalManager:ManagerBase
    {
        public TerminalManager(PortalManager portalManager)
        {
            // Closes the session held before replacing it with the PortalManager's session.
            // FlushMode.Commit means pending changes reach the database only when a transaction
            // commits.
            m_session.Close();
            m_session = portalManager.ISession;
            m_session.FlushMode = NHibernate.FlushMode.Commit;
            m_culture = portalManager.Culture;
        }

        public override void Initialize() {}

        #region HwTerminal and HwTerminalOrgUnit
        public virtual Terminal CreateTerminal(string code, string description, System.DateTime? validFrom, System.DateTime? validTo, int type, TerminalStatusEnum status)
        {
            HwTerminal terminal;
            // The HwTerminal is created without the session; only the wrapper receives it.
            terminal = PortalTerminalManager.CreateHwTerminal(code, description, validFrom, validTo, type, status);
            return new Terminal(m_session, terminal, m_culture);
        }
        public virtual Terminal GetTerminalByCode(string code)
        {
            HwTerminal terminal;
            terminal = PortalTerminalManager.GetTerminalByCode(m_session, code);

            // An unknown code yields null rather than an empty wrapper.
            if (terminal == null)
                return null;

            return new Terminal(m_session, terminal, m_culture);
        }
        public virtual List<Terminal> GetTerminalList()
        {
            var result = new List<Terminal>();
            System.Collections.Generic.IList<HwTerminal> terminalList;
            terminalList = PortalTerminalManager.GetTerminalList(m_session);
            terminalList.ToList().ForEach(node => result.Add(new Terminal(m_session, node, m_culture)));
            return result;
        }



        public virtual TerminalOrgUnit CreateTerminalOrgUnit(HwTerminal terminal, OpusEgyseg egyseg, System.DateTime? validFrom, System.DateTime? validTo)
        {
            HwTerminalOrgUnit terminalOrgUnit;
            terminalOrgUnit = PortalTerminalManager.CreateHwTerminalOrgUnit(terminal, egyseg, validFrom, validTo);
            return new TerminalOrgUnit(m_session, terminalOrgUnit, m_culture);
        }
        public virtual List<TerminalOrgUnit> GetTerminalOrgUnitList()
        {
            var result = new List<TerminalOrgUnit>();
            System.Collections.Generic.IList<HwTerminalOrgUnit> terminalList;
            terminalList = PortalTerminalManager.GetTerminalOrgUnitList(m_session);
            // The second OrderBy becomes the main key, so the result is sorted by unit name.
            // Because OrderBy is stable, entries of the same unit stay in ValidFrom order.
            terminalList.OrderBy(node=>node.ValidFrom).OrderBy(node=>node.OpusEgyseg.Nev).ToList().ForEach(node => result.Add(new TerminalOrgUnit(m_session, node, m_culture)));
            return result;
        }
        public virtual List<TerminalOrgUnit> GetTerminalOrgUnitList(int TerminalId)
        {
            var result = new List<TerminalOrgUnit>();
            System.Collections.Generic.IList<HwTerminalOrgUnit> terminalList;

            terminalList = PortalTerminalManager.GetTerminalOrgUnitList(m_session);
            // Filters by terminal id in memory after loading all assignments, then sorts the same
            // way as the overload without arguments.
            terminalList.Where(node => node.HwTerminal.TerminalId == TerminalId).OrderBy(node=>node.ValidFrom).OrderBy(node=>node.OpusEgyseg.Nev).ToList().
               ForEach(node => result.Add(new TerminalOrgUnit(m_session, node, m_culture)));
            return result;
        }
        public virtual List<TerminalOrgUnit> GetTerminalOrgUnitList(string EgysegKod)
        {
            var result = new List<TerminalOrgUnit>();
            System.Collections.Generic.IList<HwTerminalOrgUnit> terminalList;

            terminalList = PortalTerminalManager.GetTerminalOrgUnitList(m_session);
            // Matches the unit code exactly and keeps the order returned by PortalTerminalManager,
            // with no sorting.
            terminalList.Where(node => node.OpusEgyseg.EgysegKod == EgysegKod).ToList().
               ForEach(node => result.Add(new TerminalOrgUnit(m_session, node, m_culture)));
            return result;
        }
        #endregion
    }
}
