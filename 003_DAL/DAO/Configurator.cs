using System;
using System.Collections.Generic;
using System.Linq;
using FluentNHibernate;
using FluentNHibernate.Cfg;
using FluentNHibernate.Conventions.Helpers;
using NHibernate;
using NHibernate.Mapping;

namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Builds the one session factory of the portal from the NHibernate config file given at start-up,
    /// with every FluentNHibernate map of this assembly, and opens the sessions on it.
    /// </summary>
    public static class Configurator
    {
        /// <summary>
        /// Guards both the file name and the factory; every read and change of them takes this
        /// lock.
        /// </summary>
        private static readonly object s_lock = new object();
        private static string s_configFileName;
        private static ISessionFactory s_sessionFactory;

        /// <summary>
        /// The same name changes nothing and keeps the built factory. A new name disposes the old
        /// factory, and the next GetSessionFactory builds one from the new file.
        /// </summary>
        public static void SetConfigFileName(string configFileName)
        {
            lock (s_lock)
            {
                if (s_configFileName == configFileName)
                    return;
                s_configFileName = configFileName;
                if (s_sessionFactory != null)
                    s_sessionFactory.Dispose();
                s_sessionFactory = null;
            }
        }

        /// <summary>
        /// The factory is built lazily on the first call, under the lock, so concurrent first
        /// callers wait and share one factory. A later SetConfigFileName with another name discards
        /// it.
        /// </summary>
        public static ISessionFactory GetSessionFactory()
        {
            lock (s_lock)
            {
                if (s_sessionFactory == null)
                {
                    NHibernate.Cfg.Configuration configuration = new NHibernate.Cfg.Configuration().Configure(s_configFileName);
                    s_sessionFactory = Fluently.Configure(configuration)
                        .Mappings(m => AddMaps(m.FluentMappings)
                            // Two families of maps share the OPUS tables with keys of other numeric types:
                            // the schema made from them carries no foreign key constraints.
                            .Conventions.Add(ConventionBuilder.Reference.Always(x => x.ForeignKey("none")),
                                ConventionBuilder.HasMany.Always(x => x.Key.ForeignKey("none")),
                                ConventionBuilder.HasManyToMany.Always(x => { x.Key.ForeignKey("none"); x.Relationship.ForeignKey("none"); })))
                        .ExposeConfiguration(ShapeSharedTables)
                        .BuildSessionFactory();
                }
                return s_sessionFactory;
            }
        }

        /// <summary>
        /// Every map of this assembly; the VTPortal.DAL.Entities maps first, so that where a DAE map
        /// (VTP.DAL.DataAccessMappings) shares their table, theirs define its columns.
        /// </summary>
        private static FluentMappingsContainer AddMaps(FluentMappingsContainer mappings)
        {
            // OrderBy is stable, so the order of GetTypes is kept within each family and only the
            // two families are reordered. Abstract map bases are left out.
            IEnumerable<Type> maps = typeof(Configurator).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && (typeof(IMappingProvider).IsAssignableFrom(t) || typeof(FluentNHibernate.Mapping.IFilterDefinition).IsAssignableFrom(t)))
                .OrderBy(t => t.Namespace.StartsWith("VTP.") ? 1 : 0);
            foreach (Type map in maps)
                mappings.Add(map);
            return mappings;
        }

        /// <summary>
        /// Shapes the schema of the tables that maps of both families share: a table whose key some map
        /// generates by identity gets an identity key column, whichever map came last, and that column is
        /// its primary key; the other columns take nulls, as each family writes only its own columns.
        /// </summary>
        private static void ShapeSharedTables(NHibernate.Cfg.Configuration configuration)
        {
            foreach (PersistentClass mapping in configuration.ClassMappings)
            {
                SimpleValue key = mapping.Identifier as SimpleValue;
                // Only keys generated by identity or native are shaped; other maps leave their
                // table as built.
                if (key == null || (key.IdentifierGeneratorStrategy != "identity" && key.IdentifierGeneratorStrategy != "native"))
                    continue;
                // The table keeps its key name, but its key columns become this map's identifier
                // columns. A later map on the same table overrides an earlier one.
                NHibernate.Mapping.PrimaryKey primaryKey = new NHibernate.Mapping.PrimaryKey { Table = mapping.Table, Name = mapping.Table.PrimaryKey.Name };
                primaryKey.AddColumns(key.ColumnIterator.OfType<Column>());
                mapping.Table.PrimaryKey = primaryKey;
                mapping.Table.SetIdentifierValue(key);
            }
            // This second pass runs after every key is final. All columns outside the key take
            // nulls, even those a map marks not-null. It runs on every mapped table, shared or
            // not.
            foreach (PersistentClass mapping in configuration.ClassMappings)
                foreach (Column column in mapping.Table.ColumnIterator)
                    column.IsNullable = !mapping.Table.PrimaryKey.Columns.Contains(column);
        }

        /// <summary>
        /// Each call opens a new session, which the caller owns and must dispose.
        /// </summary>
        public static ISession CreateSession()
        {
            return GetSessionFactory().OpenSession();
        }

        public static IStatelessSession CreateStatelessSession()
        {
            return GetSessionFactory().OpenStatelessSession();
        }
    }
}
