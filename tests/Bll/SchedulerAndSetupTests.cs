using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.BLL.Management;
using VTPortal.BLL.Setup;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using Xunit;

namespace VTPortal.Tests.Bll
{
    public class SchedulerAndSetupTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the database is started before every test,
        /// not once for the class.
        /// </summary>
        public SchedulerAndSetupTests()
        {
            Database.Start();
        }

        // The host's part: the ASP.NET application "/" in appPath, and a request of it (as a SimpleWorkerRequest host does it).
        private static void HostApplication(string appPath)
        {
            // The paths go into the domain's data before the request is built, because the request
            // takes its application paths from the current domain.
            AppDomain.CurrentDomain.SetData(".appPath", appPath + Path.DirectorySeparatorChar);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("default.aspx", "", new StringWriter()));
        }

        // A generated portal user of an employee (TORZS, TORZSBER with the mail address, JOGVISZONYBER since 2020).
        private static OpusJogviszonyber NewEmployeeUser(ISession session, string torzsszam, string email)
        {
            using (ITransaction tx = session.BeginTransaction())
            {
                OpusTorzs torzs = new OpusTorzs { Torzssz = torzsszam, Nev = "Teszt " + torzsszam, Taj = "111111110", SzulIdo = "19800101" };
                session.Save(torzs);
                // OpusTorzsber takes torzs.AzonK, so it can only be built once the TORZS row has
                // been saved.
                session.Save(new OpusTorzsber { AzonK = torzs.AzonK, EMail = email });
                OpusJogviszonyber jogviszony = new OpusJogviszonyber { OpusTorzs = torzs, Belepes = "20200101", Torolt = "0" };
                session.Save(jogviszony);
                tx.Commit();
                VtpUser user = PortalUserManager.CreateUser(torzsszam.ToLower(), null, "x", 90, 0, 0, 0, 0);
                user.OpusTorzs = torzs;
                PortalUserManager.SaveUser("0", session, user);
                return jogviszony;
            }
        }

        [Fact]
        public void ScheduledRunMailsTheDueRemindersAndReadsTheUploadedMovements()
        {
            // The scheduler service's run (JobManager.RunAllActiveJobs) with its event log.
            string address = "m.utemezo." + DateTime.Now.Ticks + "@example.hu";
            OpusJogviszonyber jogviszony;
            using (ISession session = Configurator.CreateSession())
            {
                jogviszony = NewEmployeeUser(session, "M0026", address);
                Fixture.Parameter(ParameterEnum.EMAIL_SMTP_SERVER, "127.0.0.1:2525");
                Fixture.Parameter(ParameterEnum.JobStartMessageTime, "00:00");
                // Both reminders fall due on the last workday (NAPTAR 'MU') before the 1st of this month: 4 January 1999 at the latest.
                Fixture.Parameter(ParameterEnum.FirstScanningDate, "1");
                Fixture.Parameter(ParameterEnum.SecondScanningDate, "1");
                Fixture.Parameter(ParameterEnum.JobScheduleOnlyAlertIfFillingNotReady, "0");
                Fixture.MessageTemplate(MailType.Closing, "A", "Kérjük, zárja le a havi jelenléti ívét.");
                Fixture.MessageTemplate(MailType.ScheduledGenaralMailBodyEmployeesApproved, "A", "Kérjük, hagyja jóvá a havi jelenléti ívét.");
                // No message history: the scheduler has never sent a reminder.
                using (ITransaction tx = session.BeginTransaction())
                {
                    // The calendar day may already be stored by an earlier run against the same
                    // database, and a second insert of that date key would fail.
                    if (session.Get<OpusNaptar>("19990104") == null)
                        session.Save(new OpusNaptar { Datum = "19990104", Ev = 1999, Jelleg = "MU" });
                    tx.Commit();
                }
            }
            // The uploader's folder (a fixed Windows path in the code: a plain relative name on Linux).
            string uploadFolder = Path.Combine(Directory.GetCurrentDirectory(), @"C:\Inetpub\wwwroot\vtportaluploader\uploadfolder");
            // Path.Combine returns the second part alone when it is rooted, and a "C:\" path is
            // rooted only on Windows; elsewhere it lands under the current directory.
            Directory.CreateDirectory(uploadFolder);
            string upload = Path.Combine(uploadFolder, "M_belepes.txt");
            // Two tab-separated lines for one employee number on one day: an entry at 07:55:00 and
            // an exit at 16:10:00.
            File.WriteAllText(upload, "2024-05-06 07:55:00\tKAPU-IN\tM0026\n2024-05-06 16:10:00\tKAPU-OUT\tM0026\n");
            EventLog eventLog = new EventLog("Application", ".", "VTPortalScheduler");

            new JobManager().RunAllActiveJobs(eventLog);

            // The ticks make the address unique, so only this test's mails are counted. One run
            // sends one of the two due reminders and uses up the upload file.
            Assert.Single(Fixture.MailsTo(address));
            Assert.False(File.Exists(upload));
            using (ISession session = Configurator.CreateSession())
            {
                HwEntryMovement movement = session.CreateCriteria<HwEntryMovement>().Add(Restrictions.Eq("OpusJogviszonyber", jogviszony)).UniqueResult<HwEntryMovement>();
                // The pair becomes one movement, with its times as HHmmss: 07:55:00 gives "075500"
                // and 16:10:00 gives "161000".
                Assert.Equal(("20240506", "075500", "161000"), (movement.Day, movement.MoveIn, movement.MoveOut));
                Assert.Equal("M_belepes.txt", movement.HwEntryPackage.FileName);
            }
            // The next run mails the second reminder; after that this month's reminders are out: a run mails nothing.
            new JobManager().RunAllActiveJobs(eventLog);
            new JobManager().RunAllActiveJobs(eventLog);
            // Three runs in all produce two mails, so the third run adds none.
            Assert.Equal(2, Fixture.MailsTo(address).Count);
            string today = Helper.DateToString(DateTime.Today);
            // Only today's rows for this address are kept, ordered by MessageId: Closing first,
            // then the approval reminder.
            var history = new JobManager(new PortalManager()).GetMessageHistoryList(0, today, today, 0, 0).Where(m => m.EmailAddress == address).OrderBy(m => m.MessageId);
            Assert.Equal(new[] { (int)MailType.Closing, (int)MailType.ScheduledGenaralMailBodyEmployeesApproved }, history.Select(m => m.MessageType));
            Assert.All(history, m => Assert.Equal(MessageScheduleMode.SCHEDULED, m.Scheduled));
        }

        [Fact]
        public void SetupRunsThePostgreSqlScriptsAndWritesTheVersion()
        {
            // SetupManager runs ~/Setup/Scripts/postgresql/install.<n>.sql through ScriptHandler and writes VTP_VERSION.
            string appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "M_app");
            string scripts = Path.Combine(appPath, "Setup", "Scripts", "postgresql");
            Directory.CreateDirectory(scripts);
            // The first script uses CRLF line ends and has a "--" comment line, and the second
            // uses LF only. DROP TABLE IF EXISTS lets the first script run again where the table
            // was kept.
            File.WriteAllText(Path.Combine(scripts, "install.1.sql"),
                "DROP TABLE IF EXISTS M_SETUP_LOG;\r\n-- the steps run\r\nCREATE TABLE M_SETUP_LOG (STEP INTEGER, NOTE VARCHAR(20));\r\nINSERT INTO M_SETUP_LOG VALUES (1, 'install');\r\n");
            File.WriteAllText(Path.Combine(scripts, "install.2.sql"),
                "INSERT INTO M_SETUP_LOG VALUES (2, 'upgrade');\n");
            // This is set before SetupManager is made, so the "~/Setup" script folder lies under
            // appPath.
            HostApplication(appPath);

            SetupManager setup = new SetupManager("2", "hibernate.postgresql.cfg.xml");
            Assert.Equal(SetupScriptMessage.MessageType.Success, setup.CheckScripts().MessageKind);
            setup.PortalVersion = "1";
            Assert.Equal(SetupScriptMessage.MessageType.Success, setup.Install().MessageKind);
            setup.PortalVersion = "2";
            Assert.Equal(SetupScriptMessage.MessageType.Success, setup.Update("1", false).MessageKind);

            using (ISession session = Configurator.CreateSession())
            {
                // Each script ran once. Install at PortalVersion "1" ran install.1.sql, and Update
                // from "1" ran only install.2.sql, so the rows read install, upgrade.
                var rows = session.CreateSQLQuery("SELECT NOTE FROM M_SETUP_LOG ORDER BY STEP").List<string>();
                Assert.Equal(new[] { "install", "upgrade" }, rows);
            }
            VersionManager versions = new VersionManager();
            // The stored version is now "2". Asking for "2" needs no update, while asking for "3"
            // needs one, done as an upgrade.
            Assert.False(versions.DatabaseUpdateNeeded("2"));
            Assert.Equal("2", versions.Version.Version);
            Assert.True(versions.DatabaseUpdateNeeded("3"));
            Assert.Equal(VersionManager.Actions.Upgrade, versions.PerformAction);
            Assert.Equal(new[] { "VTPortal" }, new VersionManagerV2().Applications);

            // A version without its script is reported before anything runs.
            setup.PortalVersion = "3";
            SetupScriptMessage missing = setup.CheckScripts("2", false);
            Assert.Equal(SetupScriptMessage.MessageType.MissingFile, missing.MessageKind);
            // MessageArgs holds lists of paths, which are flattened to find the missing
            // install.3.sql.
            Assert.Contains(Path.Combine(scripts, "install.3.sql"), missing.MessageArgs.Cast<object>().SelectMany(a => (System.Collections.Generic.IEnumerable<string>)a));
        }
    }
}
