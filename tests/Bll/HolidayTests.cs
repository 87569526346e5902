/*
 * Tests the holiday request checks, holiday and overtime mails, holiday passes, and the
 * statistics, history and yearly matrix, all in the year 2031. The constructor starts the database
 * and fills in the 2031 calendar, which the holiday lists rely on. Employee builds an employee
 * whose rows are linked through generated ids, and returns a portal User. SaveHolidays loads the
 * holiday days through HolidayManager, sets their state and saves each one. The mail tests point
 * SMTP at a local sink through Fixture parameters and message templates, then call JobManager in
 * the order Init, Sort, Send. They look for the mails with Fixture.MailsTo from a start time taken
 * just before sending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Entities.HolidayMatrix;
using VTPortal.BLL.Exceptions;
using VTPortal.BLL.Management;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using Xunit;

namespace VTPortal.Tests.Bll
{
    // Holiday request and its checks, decision messages, holiday passes, statistics/history/matrix.
    public class HolidayTests
    {
        /// <summary>
        /// All calendar, entitlement and holiday rows use this year. Dates such as 2031.04.14 in
        /// the expected mails follow from it.
        /// </summary>
        private const int Year = 2031;

        public HolidayTests()
        {
            Database.Start();
            // The calendar must exist before any holiday list is loaded. A year without it is
            // refused, as the last test shows.
            Calendar(Year);
        }

        #region Fixture

        /// <summary>
        /// All entities are saved in one transaction in argument order. Each call commits before
        /// returning, so ids generated here can feed the next Save.
        /// </summary>
        private static void Save(params object[] entities)
        {
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                foreach (object entity in entities)
                    session.Save(entity);
                tx.Commit();
            }
        }

        // The calendar of a whole year (NAPTAR is shared: only missing days are written) and the payroll month.
        private static void Calendar(int year)
        {
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // The dates already stored are collected, so that repeated constructor runs write
                // only the missing days.
                var existing = new HashSet<string>(PortalHolidayManager.GetNaptarList(session, year + "0101", year + "1231").Select(n => n.Datum));
                // The loop stops when AddDays moves past 31 December: 2031-12-31 goes to
                // 2032-01-01, and d.Year no longer matches.
                for (DateTime d = new DateTime(year, 1, 1); d.Year == year; d = d.AddDays(1))
                {
                    if (!existing.Contains(d.ToString("yyyyMMdd")))
                    {
                        // In 2031, 1 January is a Wednesday, so 8 May is a Thursday and 10–11 May
                        // fall on "SZ" and "PI". That is the weekend inside the pass block tested
                        // below.
                        string jelleg = d.DayOfWeek == DayOfWeek.Sunday ? "PI" : d.DayOfWeek == DayOfWeek.Saturday ? "SZ" : "MU";
                        session.Save(new OpusNaptar { Datum = d.ToString("yyyyMMdd"), Ev = year, Jelleg = jelleg });
                    }
                }
                // The payroll month row is written only when the table is empty, and it is set to
                // the current month as yyyyMM.
                if (session.CreateCriteria(typeof(OpusBgenerator)).SetMaxResults(1).List().Count == 0)
                    session.Save(new OpusBgenerator { Targyho = DateTime.Now.ToString("yyyyMM") });
                tx.Commit();
            }
        }

        // An employee (mail address userName@example.hu) with one employment, the yearly holiday entitlement and a portal user.
        private static User Employee(PortalManager pm, string torzsszam, string userName, int entitlement)
        {
            var torzs = new OpusTorzs { Torzssz = torzsszam, Nev = "Nagy " + torzsszam, Taj = "111111110", SzulIdo = "19800101" };
            Save(torzs);
            var jogviszonyber = new OpusJogviszonyber { OpusTorzs = torzs, Belepes = "20200101", Kilepes = " ", Torolt = "0", EgysegKod = "H01" };
            var group = new VtpUserGroup { Description = "H " + userName, Role = (int)RoleTypeEnum.Worker };
            Save(jogviszonyber, group);
            // These rows need torzs.AzonK and jogviszonyber.BerAzon, so they are saved after the
            // earlier Save calls have committed those rows.
            Save(new OpusTorzsber { AzonK = torzs.AzonK, EMail = userName + "@example.hu" },
                 new OpusSzabadsag { BerAzon = jogviszonyber.BerAzon, Ev = Year, FizIdo = entitlement },
                 new VtpUser { Username = userName, Password = "x", OpusTorzs = torzs, VtpUserGroup = group });
            // The user is looked up by the upper-cased user name and wrapped with the manager's
            // session and culture.
            return new User(PortalUserManager.GetUser(pm.ISession, userName.ToUpper()), pm.ISession, pm.Culture);
        }

        private static SearchFilterParams Months(int from, int to)
        {
            // The year and the month bounds are passed as strings, as the holiday page's filter
            // holds them.
            return new SearchFilterParams { SelectedEv = Year.ToString(), SelectedTargyhonaptol = from.ToString(), SelectedTargyhonapig = to.ToString() };
        }

        // The holiday days as the holiday page shows them, set to a state and saved.
        private static IDictionary<DateTime, Holiday> SaveHolidays(PortalManager pm, User user, SzabadsagAllapotokEnum state, params DateTime[] days)
        {
            // The months span from the earliest to the latest day passed, so every day given must
            // fall in that range, or the indexer below throws.
            IDictionary<DateTime, Holiday> list = new HolidayManager(pm).GetHolidayLists(Months(days.Min().Month, days.Max().Month), user)[user.BerAzon];
            foreach (DateTime day in days)
            {
                list[day].SzabadsagAllapot = state;
                // Each day is saved on its own, with the user acting as both the owner and the
                // saver.
                list[day].Save(user, user.UserId, pm.ISession, new AttendanceManager(pm) { LoggedUser = user }, null, null, null, null);
            }
            return list;
        }


        #endregion

        [Fact]
        public void HolidayRequestIsCheckedSavedAndListed()
        {
            // The employee asks for three days; the checks pass, the days are saved and listed again.
            Fixture.MessageTemplate(MailType.FigyelmeztetesSzabadsagOsszerendeles, "A", "{2}: {0} of {1} days taken");
            var pm = new PortalManager();
            User user = Employee(pm, "H0001", "h.nagy", 24);
            pm.LoggedUser = user;
            DateTime[] days = { new DateTime(Year, 3, 10), new DateTime(Year, 3, 11), new DateTime(Year, 3, 12) };

            IDictionary<int, IDictionary<DateTime, Holiday>> lists = new HolidayManager(pm).GetHolidayLists(Months(3, 3), user);
            foreach (DateTime day in days)
            {
                lists[user.BerAzon][day].SzabadsagAllapot = SzabadsagAllapotokEnum.SZABADSAG_ALLAPOT_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT;
                // Modified marks the three days as changed before the checks and the saves below.
                lists[user.BerAzon][day].Modified = true;
            }
            var byUser = new Dictionary<User, IDictionary<int, IDictionary<DateTime, Holiday>>> { { user, lists } };
            var errors = new List<string>();
            var warnings = new List<string>();
            var attendanceManager = new AttendanceManager(pm) { LoggedUser = user };
            var service = new HolidayRegisterService();
            // Only errors and warnings are asserted. The two conflict checks just have to run
            // without throwing.
            user.CheckHolidayExceedOrPassed(byUser, Year, errors);
            service.CheckHolidayApportionment(warnings, pm, byUser, Year, user);
            service.CheckHolidayBerConflictHoliday(attendanceManager, pm, byUser, null, null, null, null, user);
            service.CheckHolidayBerConflictNotHoliday(attendanceManager, pm, byUser, null, null, null, null, user);
            Assert.Empty(errors);
            // The expected share uses integer division on the current month. In March it is 24 × 3
            // / 12 = 6, so the warning text depends on the date of the run.
            Assert.Equal(new[] { string.Format("Nagy H0001: 0 of {0} days taken", 24 * DateTime.Now.Month / 12) }, warnings);

            foreach (DateTime day in days)
                lists[user.BerAzon][day].Save(user, user.UserId, pm.ISession, attendanceManager, null, null, null, null);

            // A new PortalManager reads the days back, so the check sees what was stored.
            IDictionary<DateTime, Holiday> listed = new HolidayManager(new PortalManager()).GetHolidayLists(Months(3, 3), user)[user.BerAzon];
            Assert.Equal(days, listed.Where(h => h.Value.SzabadsagAllapot == SzabadsagAllapotokEnum.SZABADSAG_ALLAPOT_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT).Select(h => h.Key));
            // 13 March was not requested, so it keeps the state NINCS.
            Assert.Equal(SzabadsagAllapotokEnum.SZABADSAG_ALLAPOT_NINCS, listed[new DateTime(Year, 3, 13)].SzabadsagAllapot);
        }

        [Fact]
        public void HolidayRequestOverTheEntitlementIsRefused()
        {
            // Mistake: three days asked with two days of entitlement.
            Fixture.MessageTemplate(MailType.SAVE_USER_NOT_ENOUGH_HOLIDAY, "A", "{2}: {0} days asked, {1} days due");
            var pm = new PortalManager();
            User user = Employee(pm, "H0002", "h.kiss", 2);
            IDictionary<int, IDictionary<DateTime, Holiday>> lists = new HolidayManager(pm).GetHolidayLists(Months(4, 4), user);
            foreach (int day in new[] { 7, 8, 9 })
                lists[user.BerAzon][new DateTime(Year, 4, day)].SzabadsagAllapot = SzabadsagAllapotokEnum.SZABADSAG_ALLAPOT_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT;

            var errors = new List<string>();
            // Three requested days against an FizIdo of 2 give exactly one error.
            user.CheckHolidayExceedOrPassed(new Dictionary<User, IDictionary<int, IDictionary<DateTime, Holiday>>> { { user, lists } }, Year, errors);

            Assert.Equal(new[] { "Nagy H0002 (h.kiss): 3 days asked, 2 days due" }, errors);
        }

        [Fact]
        public void HolidayDecisionIsMailedToTheEmployee()
        {
            // The accepted days of the decision go to the employee by mail (SMTP sink).
            Fixture.Parameter(ParameterEnum.EMAIL_SMTP_SERVER, "127.0.0.1:2525");
            // With the SEND_EMAIL_EVERY_MESSAGE parameter set to "1", the decision is mailed.
            Fixture.Parameter(ParameterEnum.SEND_EMAIL_EVERY_MESSAGE, "1");
            Fixture.MessageTemplate(MailType.RequestHolidayAccepted, "W", "Elfogadott szabadság: <%holidaylines%> (<%displayname%>, <%torzsszam%>)");
            var pm = new PortalManager();
            User user = Employee(pm, "H0003", "h.toth", 24);
            pm.LoggedUser = user;
            IDictionary<DateTime, Holiday> list = new HolidayManager(pm).GetHolidayLists(Months(4, 4), user)[user.BerAzon];
            list[new DateTime(Year, 4, 14)].SzabadsagAllapot = SzabadsagAllapotokEnum.Szabadsag;
            list[new DateTime(Year, 4, 15)].SzabadsagAllapot = SzabadsagAllapotokEnum.Szabadsag;

            // The start time is moved back one second, so a mail stamped in the same second is
            // still found.
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            var jobManager = new JobManager(pm);
            // Init has to come before Sort, and Sort before Send. Each holiday is sorted by its
            // state, and the days with no change are passed too.
            jobManager.HolidaysForMessagingInit();
            foreach (Holiday holiday in list.Values)
                jobManager.HolidaysForMessagingSort(holiday);
            MessageResult result = jobManager.HolidaysForMessagingSend(user, user);

            Assert.Equal(MessageResult.OkMailAndPhone, result);
            string mail = Assert.Single(Fixture.MailsTo("h.toth@example.hu", start));
            // <%holidaylines%> expands to one "<br/><b>yyyy.MM.dd</b>" per accepted day, in date
            // order.
            Assert.Contains("Elfogadott szabadság: <br/><b>2031.04.14</b><br/><b>2031.04.15</b> (Nagy H0003, H0003)", mail);
        }

        [Fact]
        public void OvertimeRequestIsMailedToTheLeaders()
        {
            // The overtime asked goes to both leaders of the employee by mail; they have no assistants, he has no project manager.
            Fixture.Parameter(ParameterEnum.EMAIL_SMTP_SERVER, "127.0.0.1:2525");
            Fixture.Parameter(ParameterEnum.SEND_EMAIL_EVERY_MESSAGE, "1");
            Fixture.MessageTemplate(MailType.RequestOvertime, "L", "Kért túlóra: <%holidaylines%>");
            var pm = new PortalManager();
            User user = Employee(pm, "H0011", "h.farkas", 24);
            User leader1 = Employee(pm, "H0012", "h.vezeto1", 24);
            User leader2 = Employee(pm, "H0013", "h.vezeto2", 24);
            // The two rows link each leader to the employee from 2020, with a blank ErvVege.
            Save(new OhVezetoDolgozo { VezUserId = leader1.UserId, DolgUserId = user.UserId, ErvKezd = "20200101", ErvVege = " " },
                 new OhVezetoDolgozo { VezUserId = leader2.UserId, DolgUserId = user.UserId, ErvKezd = "20200101", ErvVege = " " });
            pm.LoggedUser = user;
            Holiday holiday = new HolidayManager(pm).GetHolidayLists(Months(4, 4), user)[user.BerAzon][new DateTime(Year, 4, 17)];
            holiday.SzabadsagAllapot = SzabadsagAllapotokEnum.Tulora;

            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            var jobManager = new JobManager(pm);
            jobManager.HolidaysForMessagingInit();
            jobManager.HolidaysForMessagingSort(holiday);

            Assert.Equal(MessageResult.OkMailAndPhone, jobManager.HolidaysForMessagingSend(user, user));
            // Only the first leader's mail is checked for its text; the second is checked only for
            // being the single mail sent.
            Assert.Contains("Kért túlóra: <br/><b>2031.04.17</b>", Assert.Single(Fixture.MailsTo("h.vezeto1@example.hu", start)));
            Assert.Single(Fixture.MailsTo("h.vezeto2@example.hu", start));
        }

        [Fact]
        public void HolidayDecisionWithoutMessageTextIsNotSent()
        {
            // Mistake: the message of a refusal has no text.
            Fixture.Parameter(ParameterEnum.EMAIL_SMTP_SERVER, "127.0.0.1:2525");
            // The refusal template is set to an empty text.
            Fixture.MessageTemplate(MailType.RequestHolidayRefused, "W", "");
            var pm = new PortalManager();
            User user = Employee(pm, "H0004", "h.szabo", 24);
            Holiday holiday = new HolidayManager(pm).GetHolidayLists(Months(4, 4), user)[user.BerAzon][new DateTime(Year, 4, 16)];
            holiday.SzabadsagAllapot = SzabadsagAllapotokEnum.SzabadsagTorolve;

            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            var jobManager = new JobManager(pm);
            jobManager.HolidaysForMessagingInit();
            jobManager.HolidaysForMessagingSort(holiday);

            // With the empty template, Send returns ErrorOnMailTemplate and nothing reaches the
            // sink.
            Assert.Equal(MessageResult.ErrorOnMailTemplate, jobManager.HolidaysForMessagingSend(user, user));
            Assert.Empty(Fixture.MailsTo("h.szabo@example.hu", start));
        }

        [Fact]
        public void HolidayPassIsIssuedPrintedAndRevoked()
        {
            // The approved days around a weekend make one block; its pass is issued, printed, found and revoked.
            // The leader's list holds a second employee with one approved day, whose pass is issued too.
            var pm = new PortalManager();
            User user = Employee(pm, "H0005", "h.varga", 24);
            User other = Employee(pm, "H0008", "h.balogh", 24);
            pm.LoggedUser = user;
            SaveHolidays(pm, user, SzabadsagAllapotokEnum.Jovahagyott, new DateTime(Year, 5, 8), new DateTime(Year, 5, 9), new DateTime(Year, 5, 12));
            SaveHolidays(pm, other, SzabadsagAllapotokEnum.Jovahagyott, new DateTime(Year, 6, 3));
            var holidayManager = new HolidayManager(pm);
            var users = new List<User> { user, other };

            // The three approved days, 8, 9 and 12 May, make one block of 3 across the weekend of
            // the 10th and 11th. The other employee's single day makes a block of 1.
            List<HolidayBlock> blocks = HolidayBlock.GetPassBlockListByUserList(-1, pm.ISession, users, Year, HolidayBlockFilterEnum.Mind, holidayManager);
            Assert.Equal(new[] { "3 H0005", "1 H0008" }, blocks.Select(b => b.HolidayBlockDaysDisplay + " " + b.TorzsSzamDisplay));
            HolidayBlock block = blocks[0];
            Assert.True(holidayManager.SaveHolidayPassIssue(block, user.UserId));
            Assert.True(holidayManager.SaveHolidayPassIssue(blocks[1], user.UserId));
            // A block that already has a pass is refused, so the second issue returns false.
            Assert.False(holidayManager.SaveHolidayPassIssue(block, user.UserId));   // mistake: issued twice
            Assert.True(block.Print(pm.LoggedUseId, pm.ISession, user.UserId));

            HolidayPass pass = new HolidayManager(new PortalManager()).GetHolidayPassById(block.PassId);
            // The pass spans 20310508 to 20310512 but counts 3 days. RevokeUserId is 0 until a
            // revoke.
            Assert.Equal(new object[] { "20310508", "20310512", 3, user.UserId, 0 }, new object[] { pass.Begin, pass.End, pass.Days, pass.IssueUserId, pass.RevokeUserId });
            List<HolidayBlock> issuedBlocks = HolidayBlock.GetRevokeBlockListByUserList(users, Year, HolidayBlockFilterEnum.Mind);
            // Both issued passes are listed, in the same order as the blocks.
            Assert.Equal(new[] { block.PassId, blocks[1].PassId }, issuedBlocks.Select(b => b.PassId));
            HolidayBlock issued = issuedBlocks[0];
            Assert.True(holidayManager.SaveHolidayPassRevoke(issued, pm.ISession, user.UserId));

            using (ISession session = Configurator.CreateSession())
            {
                HwHolidayPass stored = PortalHolidayManager.GetHolidayPassById(session, block.PassId);
                // The revoke stores the revoking user and today's date as yyyyMMdd. The one print
                // made earlier is kept.
                Assert.Equal(new object[] { user.UserId, DateTime.Now.ToString("yyyyMMdd"), 1 }, new object[] { stored.RevokeUserId, stored.RevokeDate, stored.HwHolidayPassPrintList.Count });
            }
            // After the revoke, only the second employee's pass is still offered for revoking.
            Assert.Equal(new[] { blocks[1].PassId }, HolidayBlock.GetRevokeBlockListByUserList(users, Year, HolidayBlockFilterEnum.Mind).Select(b => b.PassId));
        }

        [Fact]
        public void HolidayBlocksOfTwoEmployeesAreListedOnceEach()
        {
            // The holiday lists of two employees in one; the first one's approved days run to the end of the month.
            var pm = new PortalManager();
            User first = Employee(pm, "H0009", "h.kovacs", 24);
            User second = Employee(pm, "H0010", "h.horvath", 24);
            var lists = new Dictionary<int, IDictionary<DateTime, Holiday>>
            {
                { first.BerAzon, SaveHolidays(pm, first, SzabadsagAllapotokEnum.Jovahagyott, new DateTime(Year, 7, 30), new DateTime(Year, 7, 31)) },
                { second.BerAzon, SaveHolidays(pm, second, SzabadsagAllapotokEnum.Jovahagyott, new DateTime(Year, 7, 14)) },
            };

            // In 2031, 30 and 31 July are Wednesday and Thursday, so the first employee's block
            // ends on the last day of the month. Each employee still gets exactly one block.
            List<HolidayBlock> blocks = HolidayBlock.GetBlockListByHolidayList(lists, null);
            Assert.Equal(new[] { "2 H0009", "1 H0010" }, blocks.Select(b => b.HolidayBlockDaysDisplay + " " + b.TorzsSzamDisplay));
        }

        [Fact]
        public void HolidayStatisticsHistoryAndYearlyMatrix()
        {
            // Two approved days in March, one in May, two payroll holiday days in February.
            var pm = new PortalManager();
            User user = Employee(pm, "H0006", "h.molnar", 24);
            pm.LoggedUser = user;
            SaveHolidays(pm, user, SzabadsagAllapotokEnum.Jovahagyott, new DateTime(Year, 3, 10), new DateTime(Year, 3, 11), new DateTime(Year, 5, 5));
            // The payroll absence row covers 3 and 4 February under the holiday entitlement code,
            // in month 203102.
            Save(new OpusBerHianyzas(0, user.BerAzon, user.Torzs.GetDalTorzs().AzonK, pm.Parameters.GetHolidayEntitlement(), "20310203", "20310204", "203102", "0", " ", " ", " ", " ", " ", 0));
            var holidayManager = new HolidayManager(pm);
            var users = new List<User> { user };

            Dictionary<int, HolidayStatistics> statistics = holidayManager.GetHolidaystatisticsForDiagram(users, new SearchFilterParams { SelectedEv = Year.ToString() });
            // The used count is cumulative by month: 2 from March and 3 from May. The payroll days
            // of February are not included in this count.
            Assert.Equal(new[] { 0, 0, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3 }, statistics.OrderBy(m => m.Key).Select(m => m.Value.UsedHolidayCount));
            // Every month shows the full entitlement of 24.
            Assert.All(statistics.Values, m => Assert.Equal(24, m.UsableHolidayCount));

            IList<HolidayHistory> history = holidayManager.GetHolidayHistoryList(user, Year)[user.BerAzon];
            // The history lists the three approved days with ActStatus 1.
            Assert.Equal(new[] { "20310310:1", "20310311:1", "20310505:1" }, history.Select(h => h.Day + ":" + h.ActStatus));

            HolidayMatrixDetails row = Assert.Single(new AttendanceManager(pm) { LoggedUser = user }
                .GetHolidayMatrixHeadByUserlist(pm.ISession, pm.Culture, users, Year, "H01", true, pm).DetailsList);
            // The matrix does include February: II 2 + III 2 + V 1 = 5 used days, and 24 − 5 = 19
            // remain.
            Assert.Equal(new[] { "H0006", "24", "2", "2", "1", "5", "19" }, new[] { row.TorzsSzam, row.Base, row.II, row.III, row.V, row.Summary, row.Remainder });
        }

        [Fact]
        public void HolidayStatisticsOfAYearWithoutCalendarAreRefused()
        {
            // Mistake: a year the calendar does not hold.
            var pm = new PortalManager();
            User user = Employee(pm, "H0007", "h.farkas", 24);

            // 2087 has no calendar rows, so the statistics call throws a BLLException whose
            // message names that year.
            var error = Assert.Throws<BLLException>(() => new HolidayManager(pm).GetHolidaystatisticsForDiagram(new List<User> { user }, new SearchFilterParams { SelectedEv = "2087" }));
            Assert.Equal("Nincs adat az OPUS naptárban a(z) 2087. évre.", error.Message);
        }
    }
}
