/*
 * Exercises the data layer end to end against the database that Database.Start prepares in the
 * constructor. Each test writes rows in one Configurator session and reads them back in a fresh
 * session, so the results come from the database and not from the first session's cache. NewTorzs
 * commits the employee row that the user and unit tests attach their records to. The repository
 * test ends by reading the log4net file to check that each write was traced with the caller id
 * passed in.
 */
using System;
using System.IO;
using System.Linq;
using NHibernate;
using VTP.DAL.DataAccessEntities.PyAbsence;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using Xunit;

namespace VTPortal.Tests.Dal
{
    // The data layer as the business layer calls it: DAO managers on sessions of the Configurator.
    public class DataLayerTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so Database.Start runs before
        /// every test and not once per class.
        /// </summary>
        public DataLayerTests()
        {
            Database.Start();
        }

        /// <summary>
        /// Commits the employee in its own transaction on the caller's session and returns that
        /// same instance, so later saves on the session can reference it.
        /// </summary>
        private static OpusTorzs NewTorzs(ISession session, string torzsszam)
        {
            // Only Torzssz varies between callers, and the name is built from it, so "T1001" gives
            // "Teszt T1001".
            OpusTorzs torzs = new OpusTorzs { Torzssz = torzsszam, Nev = "Teszt " + torzsszam, Taj = "111111110", SzulIdo = "19800101" };
            using (ITransaction tx = session.BeginTransaction())
            {
                session.Save(torzs);
                tx.Commit();
            }
            return torzs;
        }

        [Fact]
        public void GenericRepositoryRoundTripIsTraced()
        {
            // NHibernateRepository<T> with EntityTrace logging through log4net (VTPortalLog.config).
            var repository = new NHibernateRepository<HwMessage>();
            var message = new HwMessage { EmailAddress = "kovacs.anna@example.hu", EmailSubject = "Szabadság", EmailMessage = "Jóváhagyva" };
            using (ISession session = Configurator.CreateSession())
            {
                // The first argument "7" is the caller id that the trace writes in brackets, which
                // the final assertion looks for as "[7]".
                repository.Save("7", session, message);
                // The subject is changed after Save so that the second session can show that
                // Update reached the database and not just the in-memory object.
                message.EmailSubject = "Szabadság módosítva";
                repository.Update("7", session, message);
            }
            // A new session makes Get read from the database instead of returning the instance the
            // first session already holds.
            using (ISession session = Configurator.CreateSession())
            {
                HwMessage read = repository.Get(session, message.MessageId);
                Assert.Equal("Szabadság módosítva", read.EmailSubject);
                Assert.Contains(repository.GetAll(session), m => m.MessageId == message.MessageId);
                repository.Delete("7", session, read);
                // Get on the same session is expected to return null once Delete has removed the
                // entity.
                Assert.Null(repository.Get(session, message.MessageId));
            }
            // An address longer than its column fails at commit: that error is the one the caller gets.
            using (ISession session = Configurator.CreateSession())
            {
                // Sixty characters before the suffix make the address longer than its column, so
                // the database refuses the insert.
                var refused = new HwMessage { EmailAddress = new string('a', 60) + "@example.hu", EmailSubject = "Szabadság", EmailMessage = "Jóváhagyva" };
                // The extra true argument is the only difference from the earlier Save, and the
                // error is required to arrive as GenericADOException naming the HW_MESSAGE table.
                var error = Assert.Throws<NHibernate.Exceptions.GenericADOException>(() => repository.Save("7", session, refused, true));
                Assert.Contains("HW_MESSAGE", error.Message);
            }
            // Shutting log4net down closes its appenders, so the log file is complete before it is
            // read.
            log4net.LogManager.Shutdown();
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VTPortal.log"));
            // Save is expected to be traced under the name SaveOrUpdate, prefixed with the caller
            // id.
            Assert.Contains("[7] HwMessage SaveOrUpdate", log);
        }

        [Fact]
        public void UserIsSavedWithItsEmployeeAndFoundByNameAndTorzsszam()
        {
            using (ISession session = Configurator.CreateSession())
            {
                OpusTorzs torzs = NewTorzs(session, "T1001");
                VtpUser user = PortalUserManager.CreateUser("kovacs.anna", null, "x", 90, 0, 0, 0, 0);
                user.OpusTorzs = torzs;
                // The employee is already committed by NewTorzs on this session, so the user can
                // be saved with its OpusTorzs reference set.
                PortalUserManager.SaveUser("0", session, user);
            }
            using (ISession session = Configurator.CreateSession())
            {
                // The username was saved in lower case, so this upper-case lookup expects GetUser
                // to match without regard to case.
                VtpUser byName = PortalUserManager.GetUser(session, "KOVACS.ANNA");
                Assert.NotNull(byName);
                Assert.Equal("T1001", byName.OpusTorzs.Torzssz);
                Assert.Equal(byName.UserId, PortalUserManager.GetUserByTorzsszam(session, "T1001").UserId);
                // An unknown torzsszam is expected to give null, not an exception.
                Assert.Null(PortalUserManager.GetUserByTorzsszam(session, "T9999"));
            }
        }

        [Fact]
        public void UsersAreFoundByTheUnitOfTheirEmployment()
        {
            // The user search's unit filter joins user -> employee -> employments -> unit.
            using (ISession session = Configurator.CreateSession())
            {
                OpusTorzs torzs = NewTorzs(session, "T1002");
                using (ITransaction tx = session.BeginTransaction())
                {
                    session.Save(new OpusEgyseg { EgysegKod = "T-E1", Nev = "T egység", Torolt = "0" });
                    // The employment refers to its unit only through the code string "T-E1", not
                    // through an OpusEgyseg reference, so the codes must match for the join to
                    // find it.
                    session.Save(new OpusJogviszonyber { OpusTorzs = torzs, EgysegKod = "T-E1", Belepes = "20240101", Torolt = "0" });
                    session.Save(new VtpUser { Username = "t.szabo", Password = "x", OpusTorzs = torzs });
                    tx.Commit();
                }
            }
            using (ISession session = Configurator.CreateSession())
            {
                // Exactly one user is expected for T-E1, and none for T-E9, which no employment
                // uses.
                var inUnit = PortalUserManager.ApplyCriteria_User_Egyseg(session.CreateCriteria(typeof(VtpUser)), new SearchFilterParams { SelectedSzervezetiEgyseg = "T-E1" }).List<VtpUser>();
                Assert.Equal("t.szabo", Assert.Single(inUnit).Username);
                Assert.Empty(PortalUserManager.ApplyCriteria_User_Egyseg(session.CreateCriteria(typeof(VtpUser)), new SearchFilterParams { SelectedSzervezetiEgyseg = "T-E9" }).List<VtpUser>());
            }
        }

        [Fact]
        public void AbsencesReadThroughBothMappingFamiliesOnOneSession()
        {
            using (ISession session = Configurator.CreateSession())
            {
                using (ITransaction tx = session.BeginTransaction())
                {
                    // Two calendar days in March, which GetNaptarList is expected to return in
                    // date order for the range 20240301 to 20240331.
                    session.Save(new OpusNaptar { Datum = "20240301", Ev = 2024, Jelleg = "M" });
                    session.Save(new OpusNaptar { Datum = "20240302", Ev = 2024, Jelleg = "P" });
                    // Two absences for BerAzon 501, one running 20240304 to 20240305 and one on
                    // 20240201, so only the March row should come back for 20240301 from both
                    // readers.
                    session.Save(new OpusBerHianyzas(0, 501, 1, "SZ", "20240304", "20240305", "202403", "0", " ", " ", " ", " ", " ", 0));
                    session.Save(new OpusBerHianyzas(0, 501, 1, "SZ", "20240201", "20240201", "202402", "0", " ", " ", " ", " ", " ", 0));
                    tx.Commit();
                }
            }
            using (ISession session = Configurator.CreateSession())
            {
                Assert.Equal(new[] { "20240301", "20240302" }, PortalHolidayManager.GetNaptarList(session, "20240301", "20240331").Select(n => n.Datum));
                var absences = PortalHolidayManager.GetBerHianyzasList(session, "20240301");
                // The same rows are read again through the DAEBerHianyzas mapping on the same
                // session, showing that one session serves both entity families.
                var daeAbsences = PortalHolidayManager.GetDAEBerHianyzasList(session, "20240301");
                Assert.Equal("20240304", Assert.Single(absences.Where(a => a.BerAzon == 501)).HKezd);
                DAEBerHianyzas dae = Assert.Single(daeAbsences.Where(a => a.BerAzon == 501));
                Assert.Equal("20240305", dae.HVege);
            }
        }
    }
}
