/*
 * Checks the session factory the Configurator builds. The first test requires each mapped entity's
 * table to exist in the PostgreSQL public schema. The second builds another factory the same way
 * on the same database and requires the user ids handed out by the two factories not to collide.
 * It reaches the Configurator's private static AddMaps and ShapeSharedTables by reflection, so the
 * extra factory gets the same mappings and configuration changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FluentNHibernate.Cfg;
using NHibernate;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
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
                // Both sides of the comparison are upper-cased, so a table name matches whatever
                // case it was created in.
                var tables = session.CreateSQLQuery("select upper(table_name) from information_schema.tables where table_schema = 'public'")
                    .List<string>();
                // Only AbstractEntityPersister exposes TableName, so OfType skips any other kind
                // of persister.
                foreach (var metadata in factory.GetAllClassMetadata().Values.OfType<NHibernate.Persister.Entity.AbstractEntityPersister>())
                    Assert.Contains(metadata.TableName.ToUpperInvariant(), tables);
            }
        }

        [Fact]
        public void UsersSavedThroughTwoSessionFactoriesOnOneDatabaseGetDistinctIds()
        {
            // Another instance of the portal on the same database: a factory built as the Configurator builds its own, on the schema already made.
            Database.Start();
            NHibernate.Cfg.Configuration configuration = new NHibernate.Cfg.Configuration().Configure(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hibernate.postgresql.cfg.xml"));
            // Removing hbm2ddl.auto keeps this factory from creating or altering the schema, so it
            // has to use the schema the Configurator already made.
            configuration.Properties.Remove(NHibernate.Cfg.Environment.Hbm2ddlAuto);
            const BindingFlags privateStatic = BindingFlags.NonPublic | BindingFlags.Static;
            using (ISessionFactory other = Fluently.Configure(configuration)
                .Mappings(m => typeof(Configurator).GetMethod("AddMaps", privateStatic).Invoke(null, new object[] { m.FluentMappings }))
                .ExposeConfiguration(c => typeof(Configurator).GetMethod("ShapeSharedTables", privateStatic).Invoke(null, new object[] { c }))
                .BuildSessionFactory())
            {
                int first = SaveUser(Configurator.GetSessionFactory(), "elso.peldany");
                int second = SaveUser(other, "masik.peldany");
                int third = SaveUser(Configurator.GetSessionFactory(), "elso.peldany2");
                // Saving through the first factory, then the other, then the first again requires
                // three distinct ids, so neither factory may reuse an id the other has handed out.
                Assert.Equal(3, new[] { first, second, third }.Distinct().Count());
            }
        }

        private static int SaveUser(ISessionFactory factory, string username)
        {
            using (ISession session = factory.OpenSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                VtpUser user = new VtpUser { Username = username, Password = "x" };
                session.Save(user);
                tx.Commit();
                // Save assigns the identifier to the instance, so UserId can be returned once the
                // transaction has committed.
                return user.UserId;
            }
        }
    }
}
