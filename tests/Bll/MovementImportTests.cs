/*
 * Tests each terminal-file import manager against one shared set of employees, a terminal and
 * movement codes. Each test writes the file into a folder of its own, runs the manager, and
 * compares its result code, the detail rows saved under the file's package, and the log entry for
 * the unknown employee. A second run of the same file must return that manager's already-imported
 * code. Later tests cover exits without an entry, a former employee, a file ending in a line
 * break, and the scheduler's upload-folder step, which pairs night-shift entries and exits across
 * days and files.
 */
using System;
using System.IO;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using VTPortal.BLL.Management;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using Xunit;

namespace VTPortal.Tests.Bll
{
    // Terminal movement import, one test per file format. Employees I0001 (card I9001) and I0002 (card I9002),
    // terminal I-T1, movement codes IBE/IKI (Sys: I1B/I1K) and the absence code IHI in KODOLO_J_WEBIV.
    // Each variant imports its own month of 2031, so that no variant sees another's movements as "previous".
    public class MovementImportTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this static flag makes the shared rows get
        /// written only once per test run.
        /// </summary>
        private static bool s_fixtureWritten;

        public MovementImportTests()
        {
            // Started before WriteFixture, which needs a session.
            Database.Start();
            WriteFixture();
        }

        private static void WriteFixture()
        {
            if (s_fixtureWritten)
                return;
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // Each pair is a törzsszám and its card number; the card formats find the employee
                // through the card, the others through the törzsszám.
                foreach (var employee in new[] { new[] { "I0001", "I9001" }, new[] { "I0002", "I9002" } })
                {
                    OpusTorzs torzs = new OpusTorzs { Torzssz = employee[0], Nev = "Import " + employee[0] };
                    session.Save(torzs);
                    // Saved after the master so that it can take the master's AzonK as its key.
                    session.Save(new OpusTorzsber { AzonK = torzs.AzonK, HivSzszama = employee[1] });
                    // Employment from 2020 with no leaving date, so every 2031 movement falls
                    // within it.
                    session.Save(new OpusJogviszonyber { OpusTorzs = torzs, Belepes = "20200101", Torolt = "0" });
                    // JobEntryMovement takes its employees from the users generated from the HR master.
                    VtpUser user = PortalUserManager.CreateUser("I_imp_" + employee[0], null, "x", 90, 0, 0, 0, 0);
                    // Links the generated user to the HR master, which is how the scheduler's step
                    // finds these employees.
                    user.OpusTorzs = torzs;
                    session.Save(user);
                }
                // An active terminal I-T1 from 2020; the files name it so that the details carry a
                // terminal.
                session.Save(new HwTerminal(0, "I-T1", "Import kapu", new DateTime(2020, 1, 1), null, (int)TerminalTypeEnum.Direction, TerminalStatusEnum.ACTIVE));
                // Movement types (Csoport1 MOZGAS_TIPUS): key = Csoport3, direction = Csoport2; absence codes (MOZG_TIP_HIANYZASKOD): key = Csoport3, absence = JogcimKod.
                session.Save(new OpusKodoloJ("HRS_JOGC", 0, " ", " ", " ", " ", 0, "MOZGAS_TIPUS", "BE", "IBE", "Import belépés"));
                session.Save(new OpusKodoloJ("HRS_JOGC", 0, " ", " ", " ", " ", 0, "MOZGAS_TIPUS", "KI", "IKI", "Import kilépés"));
                // The codes the Sys file's rows are matched against.
                session.Save(new OpusKodoloJ("HRS_JOGC", 0, " ", " ", " ", " ", 0, "MOZGAS_TIPUS", "BE", "I1B", "Import Sys belépés"));
                session.Save(new OpusKodoloJ("HRS_JOGC", 0, " ", " ", " ", " ", 0, "MOZGAS_TIPUS", "KI", "I1K", "Import Sys kilépés"));
                // IHI carries absence ISZ: in the Dalrodex test the IHI row yields a movement with
                // no in or out time and absence ISZ.
                session.Save(new OpusKodoloJ("HRS_JOGC", 0, "ISZ", " ", " ", " ", 0, "MOZG_TIP_HIANYZASKOD", "KI", "IHI", "Import szabadság"));
                tx.Commit();
            }
            s_fixtureWritten = true;
        }

        // The file in a fresh folder of its own; the managers write their logs next to it.
        private static string WriteFile(string name, params string[] lines)
        {
            // For I_dalrodex.txt the folder is I_imports/I_dalrodex under the temp path; it is
            // deleted first so that logs from an earlier run are not read by ReadLog.
            string dir = Path.Combine(Path.GetTempPath(), "I_imports", Path.GetFileNameWithoutExtension(name));
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            // The log folder is created up front because the managers are given it as their log
            // directory.
            Directory.CreateDirectory(Path.Combine(dir, "log"));
            string file = Path.Combine(dir, name);
            // Lines are joined without a trailing separator, so a file ends in a line break only
            // when the last argument is an empty string.
            File.WriteAllText(file, string.Join(Environment.NewLine, lines));
            return file;
        }

        private static string LogDir(string file)
        {
            return Path.Combine(Path.GetDirectoryName(file), "log");
        }

        // The managers name their log "{logDir}\{FILE}_{time}.log": on Windows in logDir, here beside it.
        private static string ReadLog(string file)
        {
            // Searches the folder and all subfolders, so the log is found in either place, keeping
            // every .log whose name contains the file name in capitals, such as I_DALRODEX.TXT.
            return string.Concat(Directory.GetFiles(Path.GetDirectoryName(file), "*.log", SearchOption.AllDirectories)
                .Where(f => Path.GetFileName(f).Contains(Path.GetFileName(file).ToUpper()))
                .Select(File.ReadAllText));
        }

        // Every detail row of the package of the file: employee, day, movement in-out [absence], direction@time, terminal.
        private static string[] Imported(string file)
        {
            // Package file names are compared in capitals here; the scheduler's packages further
            // down are looked up by the name as written.
            string packageFile = Path.GetFileName(file).ToUpper();
            using (ISession session = Configurator.CreateSession())
            {
                // ToList runs the query first; the formatting below then runs in memory rather
                // than being handed to the LINQ provider.
                return session.Query<HwEntryMovementDetails>()
                    .Where(d => d.HwEntryMovement.HwEntryPackage.FileName == packageFile)
                    .ToList()
                    .Select(d =>
                    {
                        HwEntryMovement m = d.HwEntryMovement;
                        string absence = (m.Absence ?? "").Trim();
                        // For example "I0001 20310110 080000-160000 0@0800 I-T1": employee, day,
                        // the movement's in and out time, detail direction (0 for the entries, 1
                        // for the exits in these tests), detail time, terminal, or "-" when there
                        // is none.
                        return string.Format("{0} {1} {2}-{3}{4} {5}@{6:HHmm} {7}", m.OpusJogviszonyber.OpusTorzs.Torzssz, m.Day, (m.MoveIn ?? "").Trim(),
                            (m.MoveOut ?? "").Trim(), absence == "" ? "" : " " + absence, d.Direction, d.CheckDate, d.HwTerminal == null ? "-" : d.HwTerminal.TerminalCode);
                    })
                    .OrderBy(s => s, StringComparer.Ordinal)
                    .ToArray();
            }
        }

        /// <summary>
        /// The text has to match the managers' Hungarian log lines exactly; the field is named as
        /// the employee's törzsszám even in the card-based formats.
        /// </summary>
        private static void AssertUnknownCardLogged(string file, string value)
        {
            string log = ReadLog(file);
            Assert.Contains("A kulcs nem létezik.", log);
            Assert.Contains("Mező: Dolgozó törzsszáma, érték: \"" + value + "\"", log);
        }

        [Fact]
        public void DalrodexFileIsImported()
        {
            // January 2031; row 4 is the absence code, and row 5's card I9999 belongs to no
            // employee.
            string file = WriteFile("I_dalrodex.txt",
                "1\tIBE\t\t1/10/2031 8:00:00 AM\tI-T1\tI9001\t\t\tKapu\t",
                "2\tIBE\t\t1/10/2031 9:00:00 AM\tI-T1\tI9002\t\t\tKapu\t",
                "3\tIKI\t\t1/10/2031 4:00:00 PM\tI-T1\tI9001\t\t\tKapu\t",
                "4\tIHI\t\t1/11/2031 9:00:00 AM\tI-T1\tI9001\t\t\tKapu\t",
                "5\tIBE\t\t1/10/2031 8:00:00 AM\tI-T1\tI9999\t\t\tKapu\t");

            // Four of the five rows are known, so the result is this manager's partial-import
            // code.
            Assert.Equal(ImportResultEnum.PartlyImported, new ImportMovementDalrodexManager(LogDir(file)).Process(file, 12, false, 1));
            // I0001's entry at 8:00 and exit at 16:00 share one movement, so both details show
            // 080000-160000, while I0002 only came in and the out time stays empty.
            Assert.Equal(new[]
            {
                "I0001 20310110 080000-160000 0@0800 I-T1",
                "I0001 20310110 080000-160000 1@1600 I-T1",
                "I0001 20310111 - ISZ 1@0900 I-T1",
                "I0002 20310110 090000- 0@0900 I-T1",
            }, Imported(file));
            AssertUnknownCardLogged(file, "I9999");
            // Running the same file again returns the already-imported code instead of importing
            // it a second time.
            Assert.Equal(ImportResultEnum.HasBeenImported, new ImportMovementDalrodexManager(LogDir(file)).Process(file, 12, false, 1));
        }

        [Fact]
        public void TelvatoFileIsImported()
        {
            // Same tab layout as Dalrodex, in February and without an absence row.
            string file = WriteFile("I_telvato.txt",
                "1\tIBE\t\t2/10/2031 8:00:00 AM\tI-T1\tI9001\t\t\tKapu\t",
                "2\tIBE\t\t2/10/2031 9:00:00 AM\tI-T1\tI9002\t\t\tKapu\t",
                "3\tIKI\t\t2/10/2031 4:00:00 PM\tI-T1\tI9001\t\t\tKapu\t",
                "4\tIBE\t\t2/10/2031 8:00:00 AM\tI-T1\tI9999\t\t\tKapu\t");

            // Partial is this manager's name for the outcome Dalrodex calls PartlyImported.
            Assert.Equal(ImportResultEnum.Partial, new ImportMovementTelvatoManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310210 080000-160000 0@0800 I-T1",
                "I0001 20310210 080000-160000 1@1600 I-T1",
                "I0002 20310210 090000- 0@0900 I-T1",
            }, Imported(file));
            AssertUnknownCardLogged(file, "I9999");
            // FileAlreadyImported is the second-run code of this manager.
            Assert.Equal(ImportResultEnum.FileAlreadyImported, new ImportMovementTelvatoManager(LogDir(file)).Process(file, 12, false, 1));
        }

        [Fact]
        public void SysFileIsImported()
        {
            // TERMINALAZON;TERMINALNEV;BELKULETIP;BELKULETIPNEV;DOLGKOD;DOLGNEV;ALAPKOD;NAPIIDO;LOGSORSZ;MOZGASIRANY;...
            string file = WriteFile("I_sys.txt",
                "I-T1;Kapu;I1;Be;I0001;Import I0001;0;2031.03.10. 8:00:00;1;B;;;;;",
                "I-T1;Kapu;I1;Be;I0002;Import I0002;0;2031.03.10. 9:00:00;2;B;;;;;",
                "I-T1;Kapu;I1;Ki;I0001;Import I0001;0;2031.03.10. 16:00:00;3;K;;;;;",
                "I-T1;Kapu;I1;Be;I0999;Ismeretlen;0;2031.03.10. 8:00:00;4;B;;;;;");

            // The unknown DOLGKOD I0999 makes the import end with a warning, while the three known
            // rows are still saved.
            Assert.Equal(ImportResultEnum.IMPORT_WARNING_ERRORS, new ImportMovementSysManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310310 080000-160000 0@0800 I-T1",
                "I0001 20310310 080000-160000 1@1600 I-T1",
                "I0002 20310310 090000- 0@0900 I-T1",
            }, Imported(file));
            // Sys matches employees by törzsszám, so the unknown value logged is I0999, not a
            // card.
            AssertUnknownCardLogged(file, "I0999");
            Assert.Equal(ImportResultEnum.IMPORT_WARNING_ALREADY_READ, new ImportMovementSysManager(LogDir(file)).Process(file, 12, false, 1));
        }

        /// <summary>
        /// April, two-space separated; the fourth field is 0 in every row.
        /// </summary>
        [Fact]
        public void ZenvalioFileIsImported()
        {
            // card, day, time, absence, BE/KI, terminal: separated by two spaces
            string file = WriteFile("I_zenvalio.txt",
                "I9001  2031.04.10  08:00  0  BE  I-T1",
                "I9002  2031.04.10  09:00  0  BE  I-T1",
                "I9001  2031.04.10  16:00  0  KI  I-T1",
                "I9999  2031.04.10  08:00  0  BE  I-T1");

            // PartialSuccess and, on the second run, AlreadyImported are this manager's codes.
            Assert.Equal(ImportResultEnum.PartialSuccess, new ImportMovementZenvalioManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310410 080000-160000 0@0800 I-T1",
                "I0001 20310410 080000-160000 1@1600 I-T1",
                "I0002 20310410 090000- 0@0900 I-T1",
            }, Imported(file));
            AssertUnknownCardLogged(file, "I9999");
            Assert.Equal(ImportResultEnum.AlreadyImported, new ImportMovementZenvalioManager(LogDir(file)).Process(file, 12, false, 1));
        }

        /// <summary>
        /// May; the movement codes carry a "\1" suffix in this format.
        /// </summary>
        [Fact]
        public void QuararenFileIsImported()
        {
            // The first line is a header; employees by törzsszám.
            string file = WriteFile("I_quararen.txt",
                "Sor\tMozgas\t\tIdopont\tTerminal\tTorzsszam\t\t\tTerminal neve\t",
                "1\tIBE\\1\t\t5/10/2031 8:00:00 AM\tI-T1\tI0001\t\t\tKapu\t",
                "2\tIBE\\1\t\t5/10/2031 9:00:00 AM\tI-T1\tI0002\t\t\tKapu\t",
                "3\tIKI\\1\t\t5/10/2031 4:00:00 PM\tI-T1\tI0001\t\t\tKapu\t",
                "4\tIBE\\1\t\t5/10/2031 8:00:00 AM\tI-T1\tI0999\t\t\tKapu\t");

            // Here a file with one unknown employee returns CompleteErrors, and the repeat returns
            // Failure.
            Assert.Equal(ImportResultEnum.CompleteErrors, new ImportMovementQuararenManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310510 080000-160000 0@0800 I-T1",
                "I0001 20310510 080000-160000 1@1600 I-T1",
                "I0002 20310510 090000- 0@0900 I-T1",
            }, Imported(file));
            // The log names the törzsszám I0999, as this format also identifies employees by it.
            AssertUnknownCardLogged(file, "I0999");
            Assert.Equal(ImportResultEnum.Failure, new ImportMovementQuararenManager(LogDir(file)).Process(file, 12, false, 1));
        }

        [Fact]
        public void PennyFileIsImported()
        {
            // June; the date is written year first with a trailing dot and a 24-hour time.
            string file = WriteFile("I_penny.txt",
                "1\tIBE\t\t2031.06.10. 8:00:00\tI-T1\tI9001\t\t\tKapu\t",
                "2\tIBE\t\t2031.06.10. 9:00:00\tI-T1\tI9002\t\t\tKapu\t",
                "3\tIKI\t\t2031.06.10. 16:00:00\tI-T1\tI9001\t\t\tKapu\t",
                "4\tIBE\t\t2031.06.10. 8:00:00\tI-T1\tI9999\t\t\tKapu\t");

            // OK_WITH_ERROR for a partial import; the repeat returns ALREADY_IMPORTED.
            Assert.Equal(ImportResultEnum.OK_WITH_ERROR, new ImportMovementPennyManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310610 080000-160000 0@0800 I-T1",
                "I0001 20310610 080000-160000 1@1600 I-T1",
                "I0002 20310610 090000- 0@0900 I-T1",
            }, Imported(file));
            AssertUnknownCardLogged(file, "I9999");
            Assert.Equal(ImportResultEnum.ALREADY_IMPORTED, new ImportMovementPennyManager(LogDir(file)).Process(file, 12, false, 1));
        }

        [Fact]
        public void CGFileIsImported()
        {
            // 8 fields; the time comes before the date, the card is the 7th field.
            string file = WriteFile("I_cg.txt",
                "1\tIBE\t\t08:00:00 7/10/2031\tI-T1\t\tI9001\t",
                "2\tIBE\t\t09:00:00 7/10/2031\tI-T1\t\tI9002\t",
                "3\tIKI\t\t16:00:00 7/10/2031\tI-T1\t\tI9001\t",
                "4\tIBE\t\t08:00:00 7/10/2031\tI-T1\t\tI9999\t");

            // PartialImport and, for the repeat, FileAlreadyExists are this manager's codes.
            Assert.Equal(ImportResultEnum.PartialImport, new ImportMovementCGManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310710 080000-160000 0@0800 I-T1",
                "I0001 20310710 080000-160000 1@1600 I-T1",
                "I0002 20310710 090000- 0@0900 I-T1",
            }, Imported(file));
            AssertUnknownCardLogged(file, "I9999");
            Assert.Equal(ImportResultEnum.FileAlreadyExists, new ImportMovementCGManager(LogDir(file)).Process(file, 12, false, 1));
        }

        [Fact]
        public void PeldatraFileIsImported()
        {
            // name;törzsszám;direction;day;time - no terminal in the file (the code takes terminal "1").
            string file = WriteFile("I_peldatra.txt",
                "Import I0001;I0001;BE;2031.08.10;8:00:00",
                "Import I0002;I0002;BE;2031.08.10;9:00:00",
                "Import I0001;I0001;KI;2031.08.10;16:00:00",
                "Ismeretlen;I0999;BE;2031.08.10;8:00:00");

            // NOT_IMPORTED is returned although the three known rows are saved, as the next
            // assertion shows.
            Assert.Equal(ImportResultEnum.NOT_IMPORTED, new ImportMovementPeldatraManager(LogDir(file)).Process(file, 12, false, 1));
            // No terminal with code "1" is seeded, so the details have no terminal and Imported
            // prints "-".
            Assert.Equal(new[]
            {
                "I0001 20310810 080000-160000 0@0800 -",
                "I0001 20310810 080000-160000 1@1600 -",
                "I0002 20310810 090000- 0@0900 -",
            }, Imported(file));
            AssertUnknownCardLogged(file, "I0999");
            Assert.Equal(ImportResultEnum.ALREADY_IMPORTED, new ImportMovementPeldatraManager(LogDir(file)).Process(file, 12, false, 1));
        }

        /// <summary>
        /// September; this format is read by ImportMovementManager, whose Process takes only the
        /// file.
        /// </summary>
        [Fact]
        public void VTPortalNewFileIsImported()
        {
            // card, day, time, (unread), BE/KI, terminal: separated by two spaces.
            string file = WriteFile("I_vtportal.txt",
                "I9001  2031.09.10  08:00  00  BE  I-T1",
                "I9002  2031.09.10  09:00  00  BE  I-T1",
                "I9001  2031.09.10  16:00  00  KI  I-T1",
                "I9002  2031.09.10  17:00  00  KI  I-T1",
                "I9999  2031.09.10  08:00  00  BE  I-T1");
            // It reads the TORZSBER of every TORZS, as OPUS keeps one for each: employees that other tests wrote
            // without one get the entity's blank one, as OPUS would hold it.
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // AzonK of every master that already has a TORZSBER row; both lists are loaded
                // before Except runs in memory.
                var withBer = session.Query<OpusTorzsber>().Select(b => b.AzonK).ToList();
                foreach (int azonK in session.Query<OpusTorzs>().Select(t => t.AzonK).ToList().Except(withBer))
                    session.Save(new OpusTorzsber { AzonK = azonK });
                tx.Commit();
            }

            // WARNING marks an import in which some rows were left out.
            Assert.Equal(ImportResultEnum.WARNING, new ImportMovementManager(LogDir(file)).Process(file));
            // One movement per employee and day: the out closes the day's in.
            Assert.Equal(new[]
            {
                "I0001 20310910 080000-160000 0@0800 I-T1",
                "I0001 20310910 080000-160000 1@1600 I-T1",
                "I0002 20310910 090000-170000 0@0900 I-T1",
                "I0002 20310910 090000-170000 1@1700 I-T1",
            }, Imported(file));
            AssertUnknownCardLogged(file, "I9999");
            // The repeat returns ALREADY_IMPORTED.
            Assert.Equal(ImportResultEnum.ALREADY_IMPORTED, new ImportMovementManager(LogDir(file)).Process(file));
        }

        [Fact]
        public void ExitWithoutEntryOpensItsOwnDay()
        {
            // Both leave on the 20th without having come in, and again on the 21st: each day keeps its own movement
            // (a second exit on the same day closes that day's movement).
            string file = WriteFile("I_dalrodex_exits.txt",
                "1\tIKI\t\t1/20/2031 4:00:00 PM\tI-T1\tI9001\t\t\tKapu\t",
                "2\tIKI\t\t1/20/2031 4:00:00 PM\tI-T1\tI9002\t\t\tKapu\t",
                "3\tIKI\t\t1/21/2031 10:00:00 AM\tI-T1\tI9001\t\t\tKapu\t",
                "4\tIKI\t\t1/21/2031 4:00:00 PM\tI-T1\tI9001\t\t\tKapu\t",
                "5\tIKI\t\t1/21/2031 4:00:00 PM\tI-T1\tI9002\t\t\tKapu\t");
            // Every card is known, so the full-import code comes back even though no row is an
            // entry.
            Assert.Equal(ImportResultEnum.Imported, new ImportMovementDalrodexManager(LogDir(file)).Process(file, 12, false, 1));
            // I0001's two exits on the 21st share one movement, and its out time is the later one,
            // 160000, while the 10:00 detail keeps its own time.
            Assert.Equal(new[]
            {
                "I0001 20310120 -160000 1@1600 I-T1",
                "I0001 20310121 -160000 1@1000 I-T1",
                "I0001 20310121 -160000 1@1600 I-T1",
                "I0002 20310120 -160000 1@1600 I-T1",
                "I0002 20310121 -160000 1@1600 I-T1",
            }, Imported(file));

            // The same case in the Sys format, March 20 and 21.
            file = WriteFile("I_sys_exits.txt",
                "I-T1;Kapu;I1;Ki;I0001;Import I0001;0;2031.03.20. 16:00:00;1;K;;;;;",
                "I-T1;Kapu;I1;Ki;I0002;Import I0002;0;2031.03.20. 16:00:00;2;K;;;;;",
                "I-T1;Kapu;I1;Ki;I0001;Import I0001;0;2031.03.21. 10:00:00;3;K;;;;;",
                "I-T1;Kapu;I1;Ki;I0001;Import I0001;0;2031.03.21. 16:00:00;4;K;;;;;",
                "I-T1;Kapu;I1;Ki;I0002;Import I0002;0;2031.03.21. 16:00:00;5;K;;;;;");
            Assert.Equal(ImportResultEnum.IMPORT_SUCCESS, new ImportMovementSysManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310320 -160000 1@1600 I-T1",
                "I0001 20310321 -160000 1@1000 I-T1",
                "I0001 20310321 -160000 1@1600 I-T1",
                "I0002 20310320 -160000 1@1600 I-T1",
                "I0002 20310321 -160000 1@1600 I-T1",
            }, Imported(file));

            // CG, July: one exit per employee and day, so each day gets a movement of its own.
            file = WriteFile("I_cg_exits.txt",
                "1\tIKI\t\t16:00:00 7/20/2031\tI-T1\t\tI9001\t",
                "2\tIKI\t\t16:00:00 7/20/2031\tI-T1\t\tI9002\t",
                "3\tIKI\t\t16:00:00 7/21/2031\tI-T1\t\tI9001\t",
                "4\tIKI\t\t16:00:00 7/21/2031\tI-T1\t\tI9002\t");
            Assert.Equal(ImportResultEnum.TotalImport, new ImportMovementCGManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310720 -160000 1@1600 I-T1",
                "I0001 20310721 -160000 1@1600 I-T1",
                "I0002 20310720 -160000 1@1600 I-T1",
                "I0002 20310721 -160000 1@1600 I-T1",
            }, Imported(file));

            // Telvato, February, with the same one exit per day.
            file = WriteFile("I_telvato_exits.txt",
                "1\tIKI\t\t2/20/2031 4:00:00 PM\tI-T1\tI9001\t\t\tKapu\t",
                "2\tIKI\t\t2/20/2031 4:00:00 PM\tI-T1\tI9002\t\t\tKapu\t",
                "3\tIKI\t\t2/21/2031 4:00:00 PM\tI-T1\tI9001\t\t\tKapu\t",
                "4\tIKI\t\t2/21/2031 4:00:00 PM\tI-T1\tI9002\t\t\tKapu\t");
            Assert.Equal(ImportResultEnum.Success, new ImportMovementTelvatoManager(LogDir(file)).Process(file, 12, false, 1));
            Assert.Equal(new[]
            {
                "I0001 20310220 -160000 1@1600 I-T1",
                "I0001 20310221 -160000 1@1600 I-T1",
                "I0002 20310220 -160000 1@1600 I-T1",
                "I0002 20310221 -160000 1@1600 I-T1",
            }, Imported(file));
        }

        [Fact]
        public void MovementOfAFormerEmployeeIsRejectedAlone()
        {
            // I0003 (card I9003) left at the end of 2030; a swipe of the card in 2031 is an invalid line, the others are imported.
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // A third employee written only for this test, with a leaving date of 2030-12-31.
                OpusTorzs torzs = new OpusTorzs { Torzssz = "I0003", Nev = "Import I0003" };
                session.Save(torzs);
                session.Save(new OpusTorzsber { AzonK = torzs.AzonK, HivSzszama = "I9003" });
                session.Save(new OpusJogviszonyber { OpusTorzs = torzs, Belepes = "20200101", Kilepes = "20301231", Torolt = "0" });
                tx.Commit();
            }
            // The former employee's line comes first, so the test also shows that rejecting it
            // does not stop the later lines.
            string file = WriteFile("I_zenvalio_left.txt",
                "I9003  2031.04.20  08:00  0  BE  I-T1",
                "I9001  2031.04.20  08:00  0  BE  I-T1",
                "I9002  2031.04.20  09:00  0  BE  I-T1");

            // Only the former employee's line fails, which gives the partial code.
            Assert.Equal(ImportResultEnum.PartialSuccess, new ImportMovementZenvalioManager(LogDir(file)).Process(file, 12, false, 1));
            // No movement is saved for I0003; the other two entries stay open.
            Assert.Equal(new[] { "I0001 20310420 080000- 0@0800 I-T1", "I0002 20310420 090000- 0@0900 I-T1" }, Imported(file));
        }

        [Fact]
        public void FileEndingWithALineBreakIsImportedWhole()
        {
            // Two valid lines and the line break that ends the file: nothing is left out, so the whole file counts as imported.
            string file = WriteFile("I_dalrodex_nl.txt", "1\tIBE\t\t1/25/2031 8:00:00 AM\tI-T1\tI9001\t\t\tKapu\t", "2\tIBE\t\t1/25/2031 9:00:00 AM\tI-T1\tI9002\t\t\tKapu\t", "");
            // Each assertion expects that manager's full-import code, so the empty last line is
            // not counted as a failed row.
            Assert.Equal(ImportResultEnum.Imported, new ImportMovementDalrodexManager(LogDir(file)).Process(file, 12, false, 1));
            file = WriteFile("I_telvato_nl.txt", "1\tIBE\t\t2/25/2031 8:00:00 AM\tI-T1\tI9001\t\t\tKapu\t", "2\tIBE\t\t2/25/2031 9:00:00 AM\tI-T1\tI9002\t\t\tKapu\t", "");
            Assert.Equal(ImportResultEnum.Success, new ImportMovementTelvatoManager(LogDir(file)).Process(file, 12, false, 1));
            file = WriteFile("I_sys_nl.txt", "I-T1;Kapu;I1;Be;I0001;Import I0001;0;2031.03.25. 8:00:00;1;B;;;;;", "I-T1;Kapu;I1;Be;I0002;Import I0002;0;2031.03.25. 9:00:00;2;B;;;;;", "");
            Assert.Equal(ImportResultEnum.IMPORT_SUCCESS, new ImportMovementSysManager(LogDir(file)).Process(file, 12, false, 1));
            file = WriteFile("I_zenvalio_nl.txt", "I9001  2031.04.25  08:00  0  BE  I-T1", "I9002  2031.04.25  09:00  0  BE  I-T1", "");
            Assert.Equal(ImportResultEnum.Success, new ImportMovementZenvalioManager(LogDir(file)).Process(file, 12, false, 1));
            file = WriteFile("I_quararen_nl.txt", "Sor\tMozgas\t\tIdopont\tTerminal\tTorzsszam\t\t\tTerminal neve\t", "1\tIBE\\1\t\t5/25/2031 8:00:00 AM\tI-T1\tI0001\t\t\tKapu\t", "2\tIBE\\1\t\t5/25/2031 9:00:00 AM\tI-T1\tI0002\t\t\tKapu\t", "");
            Assert.Equal(ImportResultEnum.Success, new ImportMovementQuararenManager(LogDir(file)).Process(file, 12, false, 1));
            file = WriteFile("I_penny_nl.txt", "1\tIBE\t\t2031.06.25. 8:00:00\tI-T1\tI9001\t\t\tKapu\t", "2\tIBE\t\t2031.06.25. 9:00:00\tI-T1\tI9002\t\t\tKapu\t", "");
            Assert.Equal(ImportResultEnum.OK, new ImportMovementPennyManager(LogDir(file)).Process(file, 12, false, 1));
            file = WriteFile("I_cg_nl.txt", "1\tIBE\t\t08:00:00 7/25/2031\tI-T1\t\tI9001\t", "2\tIBE\t\t09:00:00 7/25/2031\tI-T1\t\tI9002\t", "");
            Assert.Equal(ImportResultEnum.TotalImport, new ImportMovementCGManager(LogDir(file)).Process(file, 12, false, 1));
            file = WriteFile("I_peldatra_nl.txt", "Import I0001;I0001;BE;2031.08.25;8:00:00", "Import I0002;I0002;BE;2031.08.25;9:00:00", "");
            Assert.Equal(ImportResultEnum.OK, new ImportMovementPeldatraManager(LogDir(file)).Process(file, 12, false, 1));
        }

        // The scheduler's entry-data step (JobManager.ProcessEntryData, protected). Its mail set-up is skipped: the step sends
        // no mail, and Mono's SmtpClient refuses UseDefaultCredentials = true (Windows credentials), which JobManager.Initialize sets.
        private class EntryMovementScheduler : JobManager
        {
            public EntryMovementScheduler(PortalManager pm) : base(pm) { }

            /// <summary>
            /// Left empty so that the mail set-up in the base Initialize does not run.
            /// </summary>
            public override void Initialize() { }

            /// <summary>
            /// Exposes the protected step to the test.
            /// </summary>
            public void Run()
            {
                ProcessEntryData();
            }
        }

        // The movements of a package of the scheduler's import: employee day in-out.
        private static string[] EntryMovements(ISession session, int packageId)
        {
            // Unlike Imported, the in and out times are trimmed directly and must not be null.
            return session.Query<HwEntryMovement>().Where(m => m.HwEntryPackage.PackageId == packageId).ToList()
                .Select(m => string.Format("{0} {1} {2}-{3}", m.OpusJogviszonyber.OpusTorzs.Torzssz, m.Day, m.MoveIn.Trim(), m.MoveOut.Trim()))
                .OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void JobEntryMovementImportsTheUploadFolder()
        {
            PortalManager pm = new PortalManager();
            // The upload folder comes from the portal parameters; it is created in case it does
            // not yet exist.
            string folder = pm.Parameters.GetEntryMovementFilePath();
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "I_entry.txt");
            // time, ..., direction, törzsszám (a leading 0 is dropped); I0002 comes in for a night shift
            File.WriteAllLines(file, new[]
            {
                "2031-10-10 08:00:00\t1\tIN\tI0001",
                "2031-10-10 16:00:00\t1\tOUT\tI0001",
                "2031-10-10 22:00:00\t1\tIN\t0I0002",
                "2031-10-10 08:00:00\t1\tIN\tI0999", // unknown: counted as a failed row
            });

            new EntryMovementScheduler(pm).Run();

            // The step removes the file from the upload folder once it has been processed.
            Assert.False(File.Exists(file));
            int firstId;
            using (ISession session = Configurator.CreateSession())
            {
                HwEntryPackage package = session.Query<HwEntryPackage>().Single(p => p.FileName == "I_entry.txt");
                // In order processed, failed, saved: four rows, the unknown I0999 failed, three
                // saved, which become two movements.
                Assert.Equal(new[] { 4, 1, 3 }, new[] { package.ProcessedRows, package.FailedRows, package.SavedRows });
                // I0002's 22:00 entry has no exit yet, so its out time is empty.
                Assert.Equal(new[] { "I0001 20311010 080000-160000", "I0002 20311010 220000-" }, EntryMovements(session, package.PackageId));
                firstId = package.PackageId;
            }

            // The next day's file: the night shift's exit closes the day before, then both work a day of their own.
            File.WriteAllLines(Path.Combine(folder, "I_entry_2.txt"), new[]
            {
                "2031-10-11 06:00:00\t1\tOUT\t0I0002",
                "2031-10-11 08:00:00\t1\tIN\tI0001",
                "2031-10-11 13:00:00\t1\tIN\t0I0002",
                "2031-10-11 16:00:00\t1\tOUT\tI0001",
                "2031-10-11 21:00:00\t1\tOUT\t0I0002",
            });

            new EntryMovementScheduler(new PortalManager()).Run();

            using (ISession session = Configurator.CreateSession())
            {
                // The 6:00 exit of the next file closes I0002's movement in the first package,
                // giving 220000-060000.
                Assert.Equal(new[] { "I0001 20311010 080000-160000", "I0002 20311010 220000-060000" }, EntryMovements(session, firstId));
                // After that exit, the 13:00 entry opens a new movement for the 11th, which the
                // 21:00 exit closes.
                Assert.Equal(new[] { "I0001 20311011 080000-160000", "I0002 20311011 130000-210000" },
                    EntryMovements(session, session.Query<HwEntryPackage>().Single(p => p.FileName == "I_entry_2.txt").PackageId));
            }

            // A night shift within one file: the exit after midnight closes the entry of the day before.
            File.WriteAllLines(Path.Combine(folder, "I_entry_3.txt"), new[]
            {
                "2031-10-20 22:00:00\t1\tIN\tI0001",
                "2031-10-20 23:00:00\t1\tIN\t0I0002",
                "2031-10-21 06:00:00\t1\tOUT\tI0001",
                "2031-10-21 07:00:00\t1\tOUT\t0I0002",
            });

            new EntryMovementScheduler(new PortalManager()).Run();

            // Within one file, each exit after midnight closes the entry of the evening before,
            // and the movement stays on the day of the entry.
            using (ISession session = Configurator.CreateSession())
                Assert.Equal(new[] { "I0001 20311020 220000-060000", "I0002 20311020 230000-070000" },
                    EntryMovements(session, session.Query<HwEntryPackage>().Single(p => p.FileName == "I_entry_3.txt").PackageId));
        }
    }
}
