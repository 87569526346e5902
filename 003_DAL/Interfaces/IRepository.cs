/*
 * Generic data-access contract for one entity type. Every operation takes the caller's session,
 * and every write also takes the acting user's id.
 */
using System.Collections.Generic;
using NHibernate;

namespace VTPortal.DAL.Interfaces
{
    public interface IRepository <T>
    {
        T Get(ISession session, object id);

        void Save(string userId, ISession session, T value);

        void Update(string userId, ISession session, T value);

        void Delete(string userId, ISession session, T value);

        IList<T> GetAll(ISession session);
    }
}
