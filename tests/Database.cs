using System;
using System.IO;
using VTPortal.BLL.Management;
using VTPortal.DAL.DAO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VTPortal.Tests
{
    // The library's start, as its caller does it once: the shipped NHibernate config of the PostgreSQL stand-in.
    // The session factory creates the schema from the mappings (hbm2ddl create).
    public static class Database
    {
        private static bool s_started;

        public static void Start()
        {
            // The plain flag depends on tests running one at a time, which the assembly attribute
            // enforces.
            if (s_started)
                return;
            // Relative paths then resolve against the test output folder, whatever directory the
            // runner started in.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            ManagerBase.SetupNHibernate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hibernate.postgresql.cfg.xml"));
            // Building the factory here creates the schema once, before any test opens a session.
            Configurator.GetSessionFactory();
            s_started = true;
        }
    }
}
