/*
 * Static NHibernate helpers for assignments. The Create methods build new entities from the values
 * given, and the Get methods run criteria queries on a session the caller owns. Each Save and
 * Delete method wraps one write in its own transaction. Every write first passes the user id and
 * entity to EntityTrace.DumpData inside the try, so a failure while tracing, writing or committing
 * rolls back and rethrows.
 */
using NHibernate;
using NHibernate.Criterion;
using System.Collections;
using VTPortal.DAL.Entities;
using VTPortal.DAL.Trace;

namespace VTPortal.DAL.DAO
{
	public abstract class PortalAssignmentManager
	{
		public static HwAssignment CreateHwAssignment(string name, string description)
		{
			return new HwAssignment(0, name, 1, description);
		}

		public static HwAssignmentItem CreateHwAssignmentItem(HwAssignment hwAssignment, string day, string day_type, string arrivingTime, string leavingTime)
		{
			return new HwAssignmentItem(hwAssignment, 0, day, day_type, arrivingTime, leavingTime);
		}

		public static HwEntitlementAssignment CreateHwEntitlementAssignment()
		{
			return new HwEntitlementAssignment();
		}

		public static IList GetAssignmentItemList(ISession session, HwAssignment hwAssignment)
		{
			ICriteria criteria = session.CreateCriteria(typeof(HwAssignmentItem));
			// Filtering on the association compares each item's HwAssignment by identifier; an
			// assignment with no items gives an empty list.
			criteria = criteria.Add(Restrictions.Eq("HwAssignment", hwAssignment));
			return criteria.List();
		}

		public static IList GetAssignmentByEntitlement(ISession session, int berazon)
		{
			ICriteria criteria = session.CreateCriteria(typeof(HwEntitlementAssignment));
			// The alias joins OpusJogviszonyber so the next restriction can reach its BerAzon
			// property through the dotted path.
			criteria.CreateAlias("OpusJogviszonyber", "OpusJogviszonyber");
			criteria.Add(Restrictions.Eq("OpusJogviszonyber.BerAzon", berazon));
			return criteria.List();
		}

		public static void DeleteHwAssignment(string userId, ISession session, HwAssignment obj)
		{
			ITransaction transaction = session.BeginTransaction();
			try
			{
				EntityTrace.DumpData(userId, "Delete", obj);
				session.Delete(obj);
				transaction.Commit();
			}
			catch
			{
				// Rollback runs before the bare throw, which rethrows the original exception with
				// its stack trace intact.
				transaction.Rollback();
				throw;
			}
		}

		public static void DeleteHwAssignmentItem(string userId, ISession session, HwAssignmentItem obj)
		{
			ITransaction transaction = session.BeginTransaction();
			try
			{
				EntityTrace.DumpData(userId, "Delete", obj);
				session.Delete(obj);
				transaction.Commit();
			}
			catch
			{
				transaction.Rollback();
				throw;
			}
		}

		public static IList GetAssignmentList(ISession session)
		{
			ICriteria criteria = session.CreateCriteria(typeof(HwAssignment));
			// Only assignments whose Active property equals 1 are listed; the lookups by id and by
			// name below apply no such filter.
			criteria = criteria.Add(Restrictions.Eq("Active", 1));
			return criteria.List();
		}

		public static HwAssignment GetHwAssignmentById(ISession session, int id)
		{
			ICriteria criteria = session.CreateCriteria(typeof(HwAssignment));
			// At most one row is fetched, and an empty result becomes null rather than an
			// exception.
			criteria.SetMaxResults(1);
			criteria.Add(Restrictions.Eq("AssignmentId", id));
			IList list = criteria.List();
			HwAssignment result;
			if (list != null && list.Count > 0)
			{
				result = (HwAssignment)list[0];
			}
			else
			{
				result = null;
			}
			return result;
		}

		public static void SaveAssignment(string userId, ISession session, HwAssignment obj)
		{
			ITransaction transaction = session.BeginTransaction();
			try
			{
				EntityTrace.DumpData(userId, "SaveOrUpdate", obj);
				// SaveOrUpdate lets NHibernate choose insert or update from the entity's
				// identifier state, so this one method serves both new and edited assignments.
				session.SaveOrUpdate(obj);
				transaction.Commit();
			}
			catch
			{
				transaction.Rollback();
				throw;
			}
		}

		public static HwAssignment GetAssignmentByName(ISession session, string assignmentName)
		{
			ICriteria criteria = session.CreateCriteria(typeof(HwAssignment));
			// No ordering is set, so when several assignments share a name the database decides
			// which one is returned.
			criteria.SetMaxResults(1);
			criteria.Add(Restrictions.Eq("Name", assignmentName));
			IList list = criteria.List();
			HwAssignment result;
			if (list != null && list.Count > 0)
			{
				result = (HwAssignment)list[0];
			}
			else
			{
				result = null;
			}
			return result;
		}

		public static void SaveAssignmentItem(string userId, ISession session, HwAssignmentItem obj)
		{
			ITransaction transaction = session.BeginTransaction();
			try
			{
				EntityTrace.DumpData(userId, "SaveOrUpdate", obj);
				session.SaveOrUpdate(obj);
				transaction.Commit();
			}
			catch
			{
				transaction.Rollback();
				throw;
			}
		}

		public static void SaveEntitlementAssignment(string userId, ISession session, HwEntitlementAssignment obj)
		{
			ITransaction transaction = session.BeginTransaction();
			try
			{
				EntityTrace.DumpData(userId, "SaveOrUpdate", obj);
				session.SaveOrUpdate(obj);
				transaction.Commit();
			}
			catch
			{
				transaction.Rollback();
				throw;
			}
		}
	}
}
