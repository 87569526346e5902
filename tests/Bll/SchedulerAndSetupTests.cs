using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using NHibernate;
using VTPortal.BLL.Management;
using VTPortal.BLL.Setup;
using VTPortal.DAL.DAO;
using Xunit;

namespace VTPortal.Tests.Bll
{
    public class SchedulerAndSetupTests
    {
        public SchedulerAndSetupTests()
        {
            Database.Start();
        }

        // The host's part: the ASP.NET application "/" in appPath, and a request of it (as a SimpleWorkerRequest host does it).
        private static void HostApplication(string appPath)
        {
            AppDomain.CurrentDomain.SetData(".appPath", appPath + Path.DirectorySeparatorChar);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("default.aspx", "", new StringWriter()));
        }

        [Fact]
        public void SetupRunsThePostgreSqlScriptsAndWritesTheVersion()
        {
            // Job 28: SetupManager runs ~/Setup/Scripts/postgresql/install.<n>.sql through ScriptHandler and writes VTP_VERSION.
            string appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "M_app");
            string scripts = Path.Combine(appPath, "Setup", "Scripts", "postgresql");
            Directory.CreateDirectory(scripts);
            File.WriteAllText(Path.Combine(scripts, "install.1.sql"),
                "DROP TABLE IF EXISTS M_SETUP_LOG;\r\nCREATE TABLE M_SETUP_LOG (STEP INTEGER, NOTE VARCHAR(20));\r\nINSERT INTO M_SETUP_LOG VALUES (1, 'install');\r\n");
            File.WriteAllText(Path.Combine(scripts, "install.2.sql"),
                "INSERT INTO M_SETUP_LOG VALUES (2, 'upgrade');\n");
            HostApplication(appPath);

            SetupManager setup = new SetupManager("2", "hibernate.postgresql.cfg.xml");
            Assert.Equal(SetupScriptMessage.MessageType.Success, setup.CheckScripts().MessageKind);
            setup.PortalVersion = "1";
            Assert.Equal(SetupScriptMessage.MessageType.Success, setup.Install().MessageKind);
            setup.PortalVersion = "2";
            Assert.Equal(SetupScriptMessage.MessageType.Success, setup.Update("1", false).MessageKind);

            using (ISession session = Configurator.CreateSession())
            {
                var rows = session.CreateSQLQuery("SELECT NOTE FROM M_SETUP_LOG ORDER BY STEP").List<string>();
                Assert.Equal(new[] { "install", "upgrade" }, rows);
            }
            VersionManager versions = new VersionManager();
            Assert.False(versions.DatabaseUpdateNeeded("2"));
            Assert.Equal("2", versions.Version.Version);
            Assert.True(versions.DatabaseUpdateNeeded("3"));
            Assert.Equal(VersionManager.Actions.Upgrade, versions.PerformAction);
            Assert.Equal(new[] { "VTPortal" }, new VersionManagerV2().Applications);

            // A version without its script is reported before anything runs.
            setup.PortalVersion = "3";
            SetupScriptMessage missing = setup.CheckScripts("2", false);
            Assert.Equal(SetupScriptMessage.MessageType.MissingFile, missing.MessageKind);
            Assert.Contains(Path.Combine(scripts, "install.3.sql"), missing.MessageArgs.Cast<object>().SelectMany(a => (System.Collections.Generic.IEnumerable<string>)a));
        }
    }
}
