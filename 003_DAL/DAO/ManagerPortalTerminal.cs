/*
 * Static data-access helpers for hardware terminals and their org-unit assignments, working on an
 * NHibernate session the caller owns. Factory methods build entities with identifier 0 in memory
 * only. List and lookup methods run criteria queries directly. Each save or delete opens its own
 * transaction on the session, commits, and returns true; on any exception it rolls back and
 * returns false. Saving a terminal or a new assignment can also close the previous assignment in
 * the same transaction, so both changes persist together or not at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.DAL.DAO
{
    public abstract class PortalTerminalManager
    {
        #region HwTerminal

        /// <summary>
        /// Nothing reaches the database until the result is passed to SaveTerminal.
        /// </summary>
        public static HwTerminal CreateHwTerminal(string code, string description, DateTime? validFrom, DateTime? validTo, int type, TerminalStatusEnum status)
        {
            return new HwTerminal(0, code, description, validFrom, validTo, type, status);
        }

        /// <summary>
        /// Returns every terminal, with no filter and no ordering.
        /// </summary>
        public static IList<HwTerminal> GetTerminalList(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(HwTerminal));
            return crit.List<HwTerminal>();
        }

        /// <summary>
        /// Returns at most one row matching TerminalCode, or null when there is none; with no order
        /// set, which duplicate comes back is up to the database.
        /// </summary>
        public static HwTerminal GetTerminalByCode(ISession session, string code)
        {
            ICriteria crit = session.CreateCriteria(typeof(HwTerminal));
            crit.SetMaxResults(1);
            crit = crit.Add(Expression.Eq("TerminalCode", code));
            IList list = crit.List();
            if (list != null && list.Count > 0)
            {
                return (HwTerminal)list[0];
            }
            else
                return null;
        }

        /// <summary>
        /// With closeLastOrgUnit set, the terminal's current org-unit assignment takes the
        /// terminal's ValidTo as its own end, updated in the same transaction as the terminal.
        /// </summary>
        public static bool SaveTerminal(string userId, ISession session, HwTerminal obj, bool closeLastOrgUnit)
        {
            ITransaction trans = session.BeginTransaction();
            try
            {
                if (closeLastOrgUnit)
                {
                    // "Last" means list position, so a list of three entries closes index 2; an
                    // empty list throws here, which rolls back and returns false.
                    HwTerminalOrgUnit lastOrg = obj.HwTerminalOrgUnitList[obj.HwTerminalOrgUnitList.Count - 1];
                    lastOrg.ValidTo = obj.ValidTo;
                    session.Update(lastOrg);
                }
                session.SaveOrUpdate(obj);
                trans.Commit();
                return true;
            }
            catch
            {
                trans.Rollback();
                return false;
            }
        }

        public static bool DeleteTerminal(string userId, ISession session, HwTerminal obj)
        {
            ITransaction trans = session.BeginTransaction();
            try
            {
                session.Delete(obj);
                trans.Commit();
                return true;
            }
            catch
            {
                trans.Rollback();
                return false;
            }
        }

        #endregion

        #region HwTerminalOrgUnit

        /// <summary>
        /// Builds the assignment in memory only; SaveTerminalOrgUnit persists it.
        /// </summary>
        public static HwTerminalOrgUnit CreateHwTerminalOrgUnit(HwTerminal terminal, OpusEgyseg egyseg, DateTime? validFrom, DateTime? validTo)
        {
            return new HwTerminalOrgUnit(0, terminal, egyseg, validFrom, validTo);
        }

        public static IList<HwTerminalOrgUnit> GetTerminalOrgUnitList(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(HwTerminalOrgUnit));
            return crit.List<HwTerminalOrgUnit>();
        }

        /// <summary>
        /// A new assignment can close the previous one so the two periods meet without overlapping.
        /// </summary>
        public static bool SaveTerminalOrgUnit(string userId, ISession session, HwTerminalOrgUnit obj, HwTerminalOrgUnit lastToClose)
        {
            ITransaction trans = session.BeginTransaction();
            try
            {
                if (lastToClose != null)
                {
                    // The old assignment ends the day before the new one starts; a ValidFrom
                    // without a value throws here, leading to rollback and false.
                    lastToClose.ValidTo = obj.ValidFrom.Value.AddDays(-1D);
                    session.Update(lastToClose);
                }
                session.SaveOrUpdate(obj);
                trans.Commit();
                return true;
            }
            catch
            {
                trans.Rollback();
                return false;
            }
        }

        /// <summary>
        /// A failed delete, for example one blocked by a constraint, rolls back and returns false.
        /// </summary>
        public static bool DeleteTerminalOrgUnit(string userId, ISession session, HwTerminalOrgUnit obj)
        {
            ITransaction trans = session.BeginTransaction();
            try
            {
                session.Delete(obj);
                trans.Commit();
                return true;
            }
            catch
            {
                trans.Rollback();
                return false;
            }
        }
        #endregion

    }
}
