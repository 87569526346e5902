using FluentNHibernate.Cfg;
using NHibernate;

namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Builds the one session factory of the portal from the NHibernate config file given at start-up,
    /// with every FluentNHibernate map of this assembly, and opens the sessions on it.
    /// </summary>
    public static class Configurator
    {
        private static readonly object s_lock = new object();
        private static string s_configFileName;
        private static ISessionFactory s_sessionFactory;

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

        public static ISessionFactory GetSessionFactory()
        {
            lock (s_lock)
            {
                if (s_sessionFactory == null)
                {
                    NHibernate.Cfg.Configuration configuration = new NHibernate.Cfg.Configuration().Configure(s_configFileName);
                    s_sessionFactory = Fluently.Configure(configuration)
                        .Mappings(m => m.FluentMappings.AddFromAssembly(typeof(Configurator).Assembly))
                        .BuildSessionFactory();
                }
                return s_sessionFactory;
            }
        }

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
