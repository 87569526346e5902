/*
 * Static query and save helpers for portal log headers, their log items and pay slip logs, all run
 * on an NHibernate session the caller supplies. Each of the three readers builds a criteria query
 * on one entity type, adds one equality filter and returns the untyped result list. The saver
 * wraps a single SaveOrUpdate in its own transaction.
 */
using System.Collections;
using log4net;
using NHibernate;
using NHibernate.Criterion;
using System.Collections.Generic;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.DAO
{
    public abstract class PortalLogManager
    {
        public static IList GetLogItemList(ISession session, VtpLog vtpLog)
        {
            ICriteria criteria = session.CreateCriteria(typeof(VtpLogItem));
            criteria = criteria.Add(Restrictions.Eq("VtpLog", vtpLog));
            return criteria.List();
        }

        public static IList GetLogByAttendnaceId(ISession session, string attendanceId)
        {
            ICriteria criteria = session.CreateCriteria(typeof(VtpLog));
            criteria.Add(Restrictions.Eq("Key1", attendanceId));
            // Passing false makes the order descending, so the newest log by Date comes first.
            criteria = criteria.AddOrder(new Order("Date", false));
            return criteria.List();
        }

        public static IList GetLogItemsByLogId(ISession session, int logId)
        {
            ICriteria criteria = session.CreateCriteria(typeof(VtpLogItem));
            criteria.Add(Restrictions.Eq("LogId", logId));
            return criteria.List();
        }

        public static void SavePaySlipLog(string userId, ISession session, HwPaySlipLog obj)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                // The trace call runs before the save, so it has already run even when
                // SaveOrUpdate or Commit then throws.
                VTPortal.DAL.Trace.EntityTrace.DumpData(userId, "SaveOrUpdate", obj);
                session.SaveOrUpdate(obj);
                transaction.Commit();
            }
            catch
            {
                // Any failure rolls back and rethrows with the original stack intact.
                transaction.Rollback();
                throw;
            }
        }
    }
}
