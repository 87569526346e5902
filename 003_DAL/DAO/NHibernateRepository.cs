/*
 * Generic NHibernate data access for any class type T, working on a session that the caller
 * supplies and that is never opened or closed here. Each method wraps one NHibernate call in its
 * own new transaction, commits it, and then flushes the session. The write methods roll back and
 * rethrow on any exception. The two Save overloads and Update pass the userId and value to
 * EntityTrace.DumpData only after a successful commit.
 */
using System;
using VTPortal.DAL.Interfaces;
using VTPortal.DAL.Trace;
using NHibernate;


namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// NHibernateRepository Abstract Class
    /// </summary>
    /// <typeparam name="T">Domain class type to be created</typeparam>
    public class NHibernateRepository<T> : IRepository<T> where T : class
    {
        /// <summary>
        /// Domain class type to be consumed
        /// </summary>
        protected T Entity;
        
        /// <summary>
        /// Get a Domain Object from the IsSession.
        /// It retrieves an instance of the given persistent class with the given identifier,
        /// </summary>
        /// <param name="session">NHibernate session using with this method</param>
        /// <param name="id">Generic type identifier, witch will be retrieved the proper domain class type.</param>
        /// <returns>Unique instance of the T class</returns>
        public T Get(ISession session, object id)
        {
            ISession nsession = session;

            using (ITransaction transaction = nsession.BeginTransaction())
            {
                // NHibernate's Get returns null when no row matches the id, so callers must handle
                // a null result.
                var entity = nsession.Get<T>(id);
                transaction.Commit();
                // The flush runs after the commit and before the using block disposes the
                // transaction.
                nsession.Flush();
                return entity;
            }
        }
        
        /// <summary>
        /// Generic Save Method
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isSave"></param>
        public object Save(string userId, ISession session, T value, bool isSave)
        {
            ISession nsession = session;

            using (ITransaction transaction = nsession.BeginTransaction())
            {
                // Holds the identifier that NHibernate assigns in Save; because a failure
                // rethrows, a null from a failed save never reaches the caller.
                object resultValue = null;
                try
                {
                    // ISession.Save always treats value as new and inserts it, unlike the
                    // SaveOrUpdate call used by the other overload and by Update.
                    resultValue = nsession.Save(value);
                    transaction.Commit();
                    // Tracing runs only after the commit succeeds, so rolled-back saves are never
                    // dumped; the trace label is "SaveOrUpdate" for every write method.
                    EntityTrace.DumpData(userId, "SaveOrUpdate", value);
                }
                catch (Exception)
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    // Flushing only when the transaction committed keeps a rolled-back save from
                    // pushing pending changes to the database.
                    if (transaction.WasCommitted)
                        nsession.Flush();
                }
                return resultValue;
            }
        }

        /// <summary>
        /// Generic Save Method
        /// </summary>
        /// <param name="value"></param>
        public void Save(string userId, ISession session, T value)
        {
            ISession nsession = session;

            using (ITransaction transaction = nsession.BeginTransaction())
            {
                try
                {
                    // SaveOrUpdate inserts a transient entity and updates one that already has an
                    // identifier, so this overload works for new and existing objects.
                    nsession.SaveOrUpdate(value);
                    transaction.Commit();
                    EntityTrace.DumpData(userId, "SaveOrUpdate", value);
                }
                catch (Exception)
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    if (transaction.WasCommitted)
                        nsession.Flush();
                }
            }
        }

        public void Update(string userId, ISession session, T value)
        {
            ISession nsession = session;

            using (ITransaction transaction = nsession.BeginTransaction())
            {
                try
                {
                    // Uses the same steps as the three-argument Save, so either method can store
                    // new or existing entities.
                    nsession.SaveOrUpdate(value);
                    transaction.Commit();
                    EntityTrace.DumpData(userId, "SaveOrUpdate", value);
                }
                catch (Exception)
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    if (transaction.WasCommitted)
                        nsession.Flush();
                }
            }
        }

        /// <summary>
        /// Generic Delete method
        /// </summary>
        /// <param name="value"></param>
        public void Delete(string userId, ISession session, T value)
        {
            ISession nsession = session;

            using (ITransaction transaction = nsession.BeginTransaction())
            {
                try
                {
                    // Unlike the save and update paths, a delete is not passed to EntityTrace.
                    nsession.Delete(value);
                    transaction.Commit();
                    nsession.Flush();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    if (transaction.WasCommitted)
                        nsession.Flush();
                }
            }
        }

        public System.Collections.Generic.IList<T> GetAll(ISession session)
        {
            ISession nsession = session;

            using (ITransaction transaction = nsession.BeginTransaction())
            {
                // A criteria query with no restrictions loads every row mapped to T; an empty
                // table yields an empty list rather than null.
                var entities = nsession.CreateCriteria(typeof(T)).List<T>();
                transaction.Commit();
                nsession.Flush();
                return entities;
            }
        }
    }
}
