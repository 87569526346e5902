/*
 * Runs terminal and document management against the test database, which each test instance starts
 * first. Each test commits its seed rows through its own NHibernate session. It then works through
 * one PortalManager as the first request, and reads back through a fresh PortalManager as a later
 * request would. The terminal test chains org unit periods so that a new one closes the one
 * before. It also checks that closing a terminal closes its last period, and that a terminal with
 * no period cannot be closed. The document test uploads for two employees, then checks filtered
 * and paged queries, the age-based deletion and its log row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Management;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using Xunit;

namespace VTPortal.Tests.Bll
{
    // Terminals and their org units (TerminalManager, Terminal, TerminalOrgUnit),
    // and the employees' documents (DocumentManager).
    public class TerminalAndDocumentTests
    {
        public TerminalAndDocumentTests()
        {
            // xUnit builds a new instance for each test method, so this runs before every test.
            Database.Start();
        }

        [Fact]
        public void TerminalIsSavedWithItsOrgUnitsAndClosingItClosesTheLastOne()
        {
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // Committed through its own session before any PortalManager exists, so the Get
                // below finds a stored row. The single-space strings fill the remaining columns.
                session.Save(new OpusEgyseg { EgysegKod = "E01", Nev = "E egység", BankSzlasz = " ", Cim = " ", Megye = " ", FelEgyseg = " ", KifHely = " ", ErvKezd = "20200101", ErvVege = " ", Torolt = "0", Mg = " ", MgDat = " ", Targyho = " ", MgTor = " ", TorDat = " ", TorHo = " " });
                tx.Commit();
            }
            PortalManager pm = new PortalManager();
            TerminalManager tm = new TerminalManager(pm);
            // The null end date leaves the terminal open; the status is given as the enum and is
            // later read back as a display name.
            Terminal terminal = tm.CreateTerminal("E-T1", "Porta", new DateTime(2024, 1, 1), null, 1, TerminalStatusEnum.ACTIVE);
            // The false flag is the plain save; the calls with true below are the ones that close
            // the terminal.
            Assert.True(terminal.Save("1", false));
            OpusEgyseg unit = pm.ISession.Get<OpusEgyseg>("E01");
            // The first period opens on the terminal's start date with no end.
            TerminalOrgUnit first = tm.CreateTerminalOrgUnit(terminal.GetDalTerminal(), unit, new DateTime(2024, 1, 1), null);
            Assert.True(first.Save("1", null));
            // A new org unit period closes the one before it.
            Assert.True(tm.CreateTerminalOrgUnit(terminal.GetDalTerminal(), unit, new DateTime(2024, 6, 1), null).Save("1", first));
            // The same object passed as the previous period gets its ValidTo set in memory to the
            // day before the new start: a June 1 start gives May 31.
            Assert.Equal(new DateTime(2024, 5, 31), first.ValidTo);
            // An ended, passive terminal gives a second "E-" code, so the status name list below
            // has two entries.
            Assert.True(tm.CreateTerminal("E-T3", "Régi kapu", new DateTime(2020, 1, 1), new DateTime(2023, 12, 31), 1, TerminalStatusEnum.PASSIVE).Save("1", false));

            // Next request: the terminal is closed, and with it its last org unit.
            PortalManager next = new PortalManager();
            TerminalManager tm2 = new TerminalManager(next);
            List<Terminal> list = tm2.GetTerminalList();
            // The "E-" prefix keeps other tests' terminals out of the check. Sorted by code, E-T1
            // is active and E-T3 passive.
            Assert.Equal(new[] { "Aktív", "Passzív" }, list.Where(t => t.TerminalCode.StartsWith("E-")).OrderBy(t => t.TerminalCode).Select(t => t.StatusName));
            Terminal read = Assert.Single(list, t => t.TerminalCode == "E-T1");
            // This is the start of the latest period (June 1), not of the first one.
            Assert.Equal(new DateTime(2024, 6, 1), read.LastOrgUnitStartDate);
            read.ValidTo = new DateTime(2024, 12, 31);
            // Setting an end date and saving with true also ends the last open org unit period on
            // that date.
            Assert.True(read.Save("1", true));
            using (ISession session = Configurator.CreateSession())
            {
                // A fresh session reads the committed rows. Ordering happens in memory after
                // List(), and ValidTo.Value requires both periods to be closed.
                var periods = session.QueryOver<HwTerminalOrgUnit>().Where(o => o.HwTerminal.TerminalId == read.TerminalId).List()
                    .OrderBy(o => o.ValidFrom).Select(o => o.ValidFrom.Value.ToString("yyyyMMdd") + "-" + o.ValidTo.Value.ToString("yyyyMMdd"));
                // The first period keeps its May 31 end, and the second takes the terminal's
                // December 31 end.
                Assert.Equal(new[] { "20240101-20240531", "20240601-20241231" }, periods);
            }

            // A terminal without org units has no last one to close: not saved.
            Terminal lonely = tm2.CreateTerminal("E-T2", "Raktár", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), 1, TerminalStatusEnum.ACTIVE);
            // With no org unit period to close, the closing save returns false. The next line
            // checks through yet another manager that no row was written.
            Assert.False(lonely.Save("1", true));
            Assert.Null(new TerminalManager(new PortalManager()).GetTerminalByCode("E-T2"));
        }

        [Fact]
        public void DocumentsAreSavedFoundByUserReadBackAndOldOnesDeleted()
        {
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // Two employees and their users are committed in one transaction; both users share
                // one group.
                OpusTorzs torzs = new OpusTorzs { Torzssz = "E0101", Nev = "Teszt E0101", Taj = "E00000101", SzulIdo = "19800101" };
                session.Save(torzs);
                VtpUserGroup group = new VtpUserGroup { Description = "Csoport E0101" };
                session.Save(group);
                session.Save(new VtpUser { Username = "E0101", OpusTorzs = torzs, VtpUserGroup = group });
                OpusTorzs torzs2 = new OpusTorzs { Torzssz = "E0102", Nev = "Teszt E0102", Taj = "E00000102", SzulIdo = "19800101" };
                session.Save(torzs2);
                session.Save(new VtpUser { Username = "E0102", OpusTorzs = torzs2, VtpUserGroup = group });
                tx.Commit();
            }
            PortalManager pm = new PortalManager();
            IList<User> users = pm.GetUserListByTorzsszamList(pm.ISession, pm.Culture, new List<string> { "E0101" }).ToList();
            DocumentManager dm = new DocumentManager(pm);
            // The arbitrary bytes include 0x00 and 0xFF, so the read-back below checks the binary
            // content byte for byte.
            byte[] content = { 0x25, 0x50, 0x44, 0x46, 0x00, 0xFF };
            Documents payslip = dm.CreateDocuments(users[0], "202403", "E_berjegyzek_202403.pdf", "Bérjegyzék", 1, users[0].UserId);
            payslip.FileContent = content;
            Assert.True(dm.SaveDocuments(payslip, DocumentsModTypeEnum.UPLOAD));
            Documents old = dm.CreateDocuments(users[0], "202401", "E_berjegyzek_202401.pdf", "Bérjegyzék", 1, users[0].UserId);
            // The backdated ModDate makes this the document that DeleteDocumentsOlderThan(12)
            // removes later. Its Targyho 202401 still falls in the 2024 filter.
            old.GetDalObject().ModDate = "20200131";
            dm.SaveDocuments(old, DocumentsModTypeEnum.UPLOAD);
            User second = pm.GetUserListByTorzsszamList(pm.ISession, pm.Culture, new List<string> { "E0102" }).Single();
            // The second employee gets two documents, so the two-user count below is 4.
            dm.SaveDocuments(dm.CreateDocuments(second, "202402", "E0102_berjegyzek_202402.pdf", "Bérjegyzék", 1, second.UserId), DocumentsModTypeEnum.UPLOAD);
            dm.SaveDocuments(dm.CreateDocuments(second, "202403", "E0102_berjegyzek_202403.pdf", "Bérjegyzék", 1, second.UserId), DocumentsModTypeEnum.UPLOAD);

            // The search panel's filter: year 2024, January to December, nothing else chosen.
            SearchFilterParams filter = new SearchFilterParams { SelectedEv = "2024", SelectedTargyhonaptol = "1", SelectedTargyhonapig = "12" };
            PortalManager next = new PortalManager();
            DocumentManager dm2 = new DocumentManager(next);
            IList<User> nextUsers = next.GetUserListByTorzsszamList(next.ISession, next.Culture, new List<string> { "E0101" }).ToList();
            // A page size and page number of 0 return every match: two documents for this user.
            IList<Documents> found = dm2.GetDocumentsByUserList(nextUsers, filter, 0, 0);
            Assert.Equal(new[] { "E_berjegyzek_202401.pdf", "E_berjegyzek_202403.pdf" }, found.Select(d => d.Filename).OrderBy(f => f));
            Assert.Equal(content, found.Single(d => d.Targyho == "202403").FileContent);
            Assert.Equal(2, dm2.GetDocumentsByUserListCount(nextUsers, filter));
            // Page 1 of two documents a page: both.
            Assert.Equal(2, dm2.GetDocumentsByUserList(nextUsers, filter, 2, 1).Count);
            // Two users with two documents each, three a page: three on page 1, and the two pages hold the four counted.
            IList<User> bothUsers = next.GetUserListByTorzsszamList(next.ISession, next.Culture, new List<string> { "E0101", "E0102" }).ToList();
            Assert.Equal(4, dm2.GetDocumentsByUserListCount(bothUsers, filter));
            // Three documents a page gives 3 on page 1 and the 1 left on page 2. The sorted union
            // must equal the full list, so the pages neither overlap nor skip a document.
            IList<Documents> page1 = dm2.GetDocumentsByUserList(bothUsers, filter, 3, 1);
            Assert.Equal(3, page1.Count);
            Assert.Equal(dm2.GetDocumentsByUserList(bothUsers, filter, 0, 0).Select(d => d.Filename).OrderBy(f => f),
                page1.Concat(dm2.GetDocumentsByUserList(bothUsers, filter, 3, 2)).Select(d => d.Filename).OrderBy(f => f));

            // Documents older than a year are deleted, and the deletion is logged.
            dm2.DeleteDocumentsOlderThan(12);
            // Only the document saved without a backdated ModDate remains.
            Assert.Equal(new[] { "E_berjegyzek_202403.pdf" }, dm2.GetDocumentsByUserList(nextUsers, filter, 0, 0).Select(d => d.Filename));
            using (ISession session = Configurator.CreateSession())
            {
                // The deletion log is matched by filename, and its event is the automatic-delete
                // enum name.
                Assert.Contains(session.QueryOver<HwDocumentsLog>().Where(l => l.Filename == "E_berjegyzek_202401.pdf").List(),
                    l => l.LogEvent == DocumentsModTypeEnum.AutomatikusTörlés.ToString());
            }

            // An id that names no document: none.
            Assert.Null(dm2.GetDocumentsById(-1));
        }
    }
}
