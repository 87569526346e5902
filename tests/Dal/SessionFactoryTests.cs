using System.Linq;
using NHibernate;
using VTPortal.DAL.DAO;
using Xunit;

namespace VTPortal.Tests.Dal
{
    public class SessionFactoryTests
    {
        [Fact]
        public void EveryMapLoadsAndItsTableIsCreated()
        {
            Database.Start();
            ISessionFactory factory = Configurator.GetSessionFactory();
            using (ISession session = Configurator.CreateSession())
            {
                // PostgreSQL folds unquoted identifiers to lower case, so both sides are
                // upper-cased before comparing.
                var tables = session.CreateSQLQuery("select upper(table_name) from information_schema.tables where table_schema = 'public'")
                    .List<string>();
                // Only AbstractEntityPersister exposes TableName; other persister types are
                // skipped.
                foreach (var metadata in factory.GetAllClassMetadata().Values.OfType<NHibernate.Persister.Entity.AbstractEntityPersister>())
                    Assert.Contains(metadata.TableName.ToUpperInvariant(), tables);
            }
        }
    }
}
