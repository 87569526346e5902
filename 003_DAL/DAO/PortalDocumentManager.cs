/*
 * Provides static NHibernate operations for HwDocuments and HwDocumentsLog rows; the class is
 * abstract and has no instance members, so it is used only through its statics. Each write takes a
 * user id and a caller-owned session and passes the entity to EntityTrace.DumpData. It then runs
 * the operation inside a transaction opened on that session and commits. On any exception it rolls
 * back and rethrows. The read methods filter by id, user, period string, download status or
 * modification date. The list and count queries share the same filters, so a pager can combine
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.DAL.Trace;

namespace VTPortal.DAL.DAO
{
    public abstract class PortalDocumentManager
    {

        #region HwDocuments table's operations

        /// <summary>
        /// HwDocuments table m?k?d?sh?z hozz? szuks?ges oszt?ly- l?trehoz?s
        /// </summary>
        public static HwDocuments CreateHwDocuments()
        {
            return new HwDocuments();
        }

        /// <summary>
        /// HwDocuments table-b?l rekord t?rl?se
        /// </summary>
        public static void DeleteHwDocuments(string userId, ISession session, HwDocuments obj)
        {
            ITransaction trx = session.BeginTransaction();

            try
            {
                // The trace call comes before the delete, so it runs even when the delete or
                // commit then fails.
                EntityTrace.DumpData(userId, "Delete", obj);
                session.Delete(obj);

                trx.Commit();
            }
            catch
            {
                // Rolling back and then rethrowing undoes the partial work and still passes the
                // original exception to the caller.
                trx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// HwDocuments-r?l az Id alapj?n visszat?r egy objektummal
        /// </summary>
        public static HwDocuments GetHwDocumentsById(ISession session, int id)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwDocuments));
            // Limits the query to one row; null is returned when no document has that DocumentsId.
            criteria.SetMaxResults(1);
            criteria.Add(Restrictions.Eq("DocumentsId", id));
            System.Collections.IList list = criteria.List();
            if (list != null && list.Count > 0)
                return (HwDocuments)list[0];

            return null;
        }

        public static IList<HwDocuments> GetDocumentsList(ISession session, VtpUser vtpUser, int year, int month_from, int month_to, DocumentsDownloadedStatusEnum downloadedStatus, int pageNumber, int pageSize)
        {
            // Builds year-month keys with two-digit months, e.g. year 2015 with months 3 to 11
            // gives "201503" to "201511"; Between includes both ends and compares the strings.
            string from = string.Format("{0}{1}", year, month_from.ToString().PadLeft(2, '0'));
            string to = string.Format("{0}{1}", year, month_to.ToString().PadLeft(2, '0'));

            ICriteria criteria = session.CreateCriteria(typeof(HwDocuments))
                .Add(Expression.Between("Targyho", from, to))
                .Add(Restrictions.Eq("VtpUser", vtpUser));
            // ALL skips the Downloaded filter; any other value is compared by its integer value.
            if (downloadedStatus != DocumentsDownloadedStatusEnum.ALL)
            {
                criteria = criteria.Add(Restrictions.Eq("Downloaded", Convert.ToInt32(downloadedStatus)));
            }
            // Paging applies only when both values are positive: pageSize 20 and pageNumber 3 skip
            // 40 rows and return up to 20; otherwise all matches are returned.
            if (pageSize > 0 && pageNumber > 0)
            {
                criteria = criteria.SetMaxResults(pageSize).SetFirstResult(pageSize * (pageNumber - 1));
            }
            return criteria.List<HwDocuments>();
        }

        /// <summary>
        /// Uses the same filters as GetDocumentsList without paging, so the two must change
        /// together for page counts to match.
        /// </summary>
        public static int GetDocumentsListCount(ISession session, VtpUser vtpUser, int year, int month_from, int month_to, DocumentsDownloadedStatusEnum downloadedStatus)
        {
            string from = string.Format("{0}{1}", year, month_from.ToString().PadLeft(2, '0'));
            string to = string.Format("{0}{1}", year, month_to.ToString().PadLeft(2, '0'));

            ICriteria criteria = session.CreateCriteria(typeof(HwDocuments))
                .Add(Expression.Between("Targyho", from, to))
                .Add(Restrictions.Eq("VtpUser", vtpUser));
            if (downloadedStatus != DocumentsDownloadedStatusEnum.ALL)
            {
                criteria = criteria.Add(Restrictions.Eq("Downloaded", Convert.ToInt32(downloadedStatus)));
            }
            // The RowCount projection makes the query return one count instead of entities.
            criteria.SetProjection(Projections.RowCount());

            return criteria.UniqueResult<int>();
        }

        /// <summary>
        /// HwDocuments tablaba uj rekord vagy update
        /// </summary>
        public static void SaveDocuments(string userId, ISession session, HwDocuments obj)
        {
            ITransaction trx = session.BeginTransaction();

            try
            {
                EntityTrace.DumpData(userId, "SaveOrUpdate", obj);
                // SaveOrUpdate lets NHibernate decide between insert and update for the object.
                session.SaveOrUpdate(obj);

                trx.Commit();
            }
            catch
            {
                trx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// HwDocuments table-b?l rekord t?rl?se
        /// </summary>
        public static void DeleteDocuments(string userId, ISession session, HwDocuments obj)
        {
            // Runs the same steps as DeleteHwDocuments for a HwDocuments row.
            ITransaction trx = session.BeginTransaction();

            try
            {
                EntityTrace.DumpData(userId, "Delete", obj);
                session.Delete(obj);

                trx.Commit();
            }
            catch
            {
                trx.Rollback();
                throw;
            }
        }


        /// <summary>
        /// ModDate is compared as a string with Lt, so date must use the same format as the stored
        /// values.
        /// </summary>
        public static IList<HwDocuments> GetDocumentsOlderThan(ISession session, string date)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwDocuments))
                .Add(Restrictions.Lt("ModDate", date));
            return criteria.List<HwDocuments>();
        }

        public static void DeleteDocumentsOlderThan(string userId, ISession session, IList<HwDocuments> documentslist)
        {
            // A null or empty list does nothing.
            if (documentslist != null && documentslist.Count > 0)
            {
                foreach (HwDocuments doc in documentslist) {
                    // Each document gets its own transaction, so a failure rolls back only that
                    // delete and rethrows; earlier deletes stay committed and later ones are not
                    // attempted.
                    ITransaction trx = session.BeginTransaction();
                    try
                    {
                        EntityTrace.DumpData(userId, "Delete", doc);
                        session.Delete(doc);

                        trx.Commit();
                    }
                    catch
                    {
                        trx.Rollback();
                        throw;
                    }
                }
            }
        }
        #endregion

        #region HwDocumentsLog table's operations

        /// <summary>
        /// HwDocumentsLog tablaba uj rekord vagy update
        /// </summary>
        public static void SaveDocumentsLog(string userId, ISession session, HwDocumentsLog obj)
        {
            // Same trace-then-SaveOrUpdate pattern as SaveDocuments, applied to the log table.
            ITransaction trx = session.BeginTransaction();

            try
            {
                EntityTrace.DumpData(userId, "SaveOrUpdate", obj);
                session.SaveOrUpdate(obj);

                trx.Commit();
            }
            catch
            {
                trx.Rollback();
                throw;
            }
        }

        #endregion
    }
}
