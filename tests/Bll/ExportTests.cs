/*
 * Runs ExportManager's TB, payroll and Abacus exports over March 2024 and checks the files,
 * messages and database rows that they produce. Each test first writes its export codes with
 * WriteCode, creates employees and their three attendance days with NewEmployee, and adds
 * OpusElofeldExt rows carrying absence, difference, overtime or shift data. It then exports into a
 * fresh temporary folder. The Export and ExportAbacus helpers read the code mappings back through
 * PortalManager at call time, so every WriteCode call must come before them. Expected messages are
 * read with Text from the business layer's resources in pm.Culture, so they follow the portal's
 * own wording.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
    // The TB / payroll exports (ExportManager.Export) and the Abacus export (ExportManager.ExportAbacus),
    // over attendance rows of March 2024 and the export codes of KODOLO_J_WEBIV that the test writes.
    public class ExportTests
    {
        /// <summary>
        /// From and To are yyyyMMdd bounds of the exported period. Rows booked to the whole period
        /// show them in the files as 2024.03.01 and 2024.03.31.
        /// </summary>
        private const string From = "20240301";
        private const string To = "20240331";

        public ExportTests()
        {
            // xUnit builds a new instance for each test, so the database is started before every
            // test.
            Database.Start();
        }

        [Fact]
        public void TbAndPayrollExportsWriteTheAbsenceFileAndRefuseAnExistingOne()
        {
            // The third field of every absence row in the expected files is E11, the code written
            // here.
            WriteCode("EXPORT_HIANYZAS", "E11", "", "");
            WriteCode("EXPORT_ELTERES", "A0902", "", "");
            WriteCode("EXPORT_VAS_POTLEK", "E_V", "", "");
            int tbBerAzon = NewEmployee("E0001", "E00000001", "1").Item1;
            PortalManager pm = new PortalManager();
            // The approved difference from the plan: one row only (AttendanceTests writes the same).
            if (pm.GetElteresJovahagyottJogcimFromKodoloJ().Key == "-1")
            {
                // The getter returns Key "-1" when no approved-difference code is stored, so the
                // row is written only then and is never duplicated.
                WriteCode("BEOSZT_ELT_MV_JOVA", "A0902", "T1", "");
            }
            // Payroll: two employees who worked 8 hours and a half-hour break on Sunday 3 March, 2 of the hours an approved difference (T1).
            foreach (string n in new[] { "2", "7" })
            {
                // Status "1" on all three days makes every day approved, so the payroll export
                // does not refuse them.
                int berAzon = NewEmployee("E000" + n, "E0000000" + n, "1").Item1;
                using (ISession session = Configurator.CreateSession())
                using (ITransaction tx = session.BeginTransaction())
                {
                    // The Sunday row follows the worked day in NewEmployee: a one-space
                    // AbsenceType and 8 working hours.
                    HwAttendance sunday = new HwAttendance { OpusJogviszonyber = session.Get<OpusJogviszonyber>(berAzon), Day = "20240303", DayType = "MU", AbsenceType = " ", WorkingHours = 8, Status = "1", ModDate = "20240307", ModTime = "080000" };
                    session.Save(sunday);
                    // AttendanceId is set only after the attendance row is saved, so this Save
                    // must come second. Munkaszunet 30 appears as the half-hour break: 8 hours
                    // plus 30/60 gives the 8.5 of the E_V rows below.
                    session.Save(new OpusElofeldExt { AttendanceId = sunday.AttendanceId, BerAzon = berAzon, Nap = sunday.Day, Jelleg = "MU", A1 = 8, T1 = 2, T1_JC = "A0902", Munkaszunet = 30, EgysegKod = "E01", Torolt = "0" });
                    tx.Commit();
                }
            }
            ExportManager em = new ExportManager();

            string tbFolder = NewFolder("E_tb");
            // The TB export covers E0001 only. Its folder differs from the payroll folder, so the
            // two absence files do not collide.
            string tbMessage = Export(em, pm, "E0001", tbFolder, ExportTypeEnum.Tarsadalombiztositas);
            string payrollFolder = NewFolder("E_payroll");
            // The Export helper splits this comma list, so both payroll employees go through one
            // call.
            string payrollMessage = Export(em, pm, "E0002,E0007", payrollFolder, ExportTypeEnum.Szamfejtes);

            // TB: one row a day; payroll: the days of one absence joined.
            string tbFile = Path.Combine(tbFolder, Parameter.GetAbsenceExportFileName());
            Assert.StartsWith(Text("EXPORT_SUCCESFULL", pm.Culture), tbMessage);
            // The rows are TAJ;1;code;from;to with CRLF endings, including after the last row.
            // Absences on 4 and 5 March give two one-day rows here.
            Assert.Equal("E00000001;1;E11;2024.03.04;2024.03.04\r\nE00000001;1;E11;2024.03.05;2024.03.05\r\n", File.ReadAllText(tbFile));
            // The rows are sorted before comparison because the order between the two employees is
            // not asserted.
            Assert.Equal(new[] { "E00000002;1;E11;2024.03.04;2024.03.05", "E00000007;1;E11;2024.03.04;2024.03.05" },
                File.ReadAllLines(Path.Combine(payrollFolder, Parameter.GetAbsenceExportFileName())).OrderBy(l => l));
            // Payroll: the difference (to the period) and the Sunday work rows, counted in the message.
            string allowanceFile = Path.Combine(payrollFolder, Parameter.GetAllowanceExportFileName());
            // A0902 carries the T1 hours (2) over the whole period. E_V carries 8.5 hours on the
            // Sunday itself, from and to 2024.03.03.
            Assert.Equal(new[] { "E00000002;1;A0902;2;;;2024.03.01;2024.03.31;;;;;;;;", "E00000002;1;E_V;;;8.5;2024.03.03;2024.03.03;;;;;;;;",
                "E00000007;1;A0902;2;;;2024.03.01;2024.03.31;;;;;;;;", "E00000007;1;E_V;;;8.5;2024.03.03;2024.03.03;;;;;;;;" }, File.ReadAllLines(allowanceFile).OrderBy(l => l));
            // The message names each written file after a CRLF, followed by its row count in
            // parentheses: 2 employees × 2 rows = 4.
            Assert.Contains("\r\n" + allowanceFile + " (4) ", payrollMessage);
            using (ISession session = Configurator.CreateSession())
            {
                // After the export, every attendance row of the TB employee in the period has
                // Transmitted set to 2.
                Assert.All(PortalHolidayManager.GetAttendanceListByJogviszonyber(session, session.Get<OpusJogviszonyber>(tbBerAzon), 0, From, To, false),
                    a => Assert.Equal(2, a.Transmitted));
            }

            // The file of the month is there already: the export refuses.
            string again = Export(em, pm, "E0001", tbFolder, ExportTypeEnum.Tarsadalombiztositas);
            // The expected refusal is the EXPORT_FILE_EXIS text formatted with the full path of
            // the existing file.
            Assert.Contains(string.Format(Text("EXPORT_FILE_EXIS", pm.Culture), tbFile), again);
        }

        [Fact]
        public void AbacusExportWritesItsFilesOrImportRowsAndRefusesUnapprovedDays()
        {
            // The third argument maps the code to an hour field (A1, T1). The fourth is the file
            // name, and it groups the codes into files, so 9020 and 9021 both land in
            // E_abacus.csv.
            WriteCode("EXPORT_AB_HIANYZAS", "9011", "", "E_abacus_hianyzas.csv");
            WriteCode("EXPORT_AB", "9020", "A1", "E_abacus.csv");
            WriteCode("EXPORT_AB", "9021", "T1", "E_abacus.csv");
            Tuple<int, IList<HwAttendance>> employee = NewEmployee("E0003", "E00000003", "1");
            int berAzon = employee.Item1;
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // Item2 holds the days in the order NewEmployee writes them: [0] is the absence on
                // 4 March and [2] is the work on 6 March.
                HwAttendance absent = employee.Item2[0], worked = employee.Item2[2];
                // The absence row gives its hours in HiOra under reason 9011. Its Amount1 is still
                // expected to be 0 in the import table.
                session.Save(new OpusElofeldExt { AttendanceId = absent.AttendanceId, BerAzon = berAzon, Nap = absent.Day, Jelleg = "MU", HiOka = "9011", HiOra = 8, EgysegKod = "E01", Torolt = "0" });
                // A1 8 goes out under 9020 by its mapping, and T1 2 goes out under its own T1_JC,
                // 9021.
                session.Save(new OpusElofeldExt { AttendanceId = worked.AttendanceId, BerAzon = berAzon, Nap = worked.Day, Jelleg = "MU", A1 = 8, T1 = 2, T1_JC = "9021", EgysegKod = "E01", Torolt = "0" });
                tx.Commit();
            }
            PortalManager pm = new PortalManager();
            ExportManager em = new ExportManager();
            string folder = NewFolder("E_abacus");

            // With dbSave the export goes to the Abacus import tables, then (test run) to the files.
            Assert.Equal(Text("EXPORT_SUCCESFULL", pm.Culture), ExportAbacus(em, pm, "E0003", folder, false, true));
            Assert.Equal(Text("EXPORT_SUCCESFULL", pm.Culture), ExportAbacus(em, pm, "E0003", folder, true, false));

            using (ISession session = Configurator.CreateSession())
            {
                // Each import row is reduced to CalcBaseId:Amount1:ImpCode:DivCode01, and the list
                // is sorted so the comparison does not depend on row order.
                var imports = session.QueryOver<AbWebivImport>().Where(i => i.EmplId == berAzon).List()
                    .Select(i => i.CalcBaseId + ":" + i.Amount1 + ":" + i.ImpCode + ":" + i.DivCode01).OrderBy(s => s).ToList();
                // ImpCode is the employee's torzsszam and DivCode01 is the unit E01 set on the
                // OpusElofeldExt rows.
                Assert.Equal(new[] { "9011:0:E0003:E01", "9020:8:E0003:E01", "9021:2:E0003:E01" }, imports);
                var schedules = session.QueryOver<AbWebivImportWSchedule>().Where(s => s.EmplId == berAzon).List()
                    .Select(s => s.DayDate.ToString("yyyyMMdd") + ":" + s.DayType + ":" + s.WorkHours).OrderBy(s => s).ToList();
                // The expected schedule has two rows, 4 and 6 March, each with day type "Mun" and
                // 8 hours.
                Assert.Equal(new[] { "20240304:Mun:8", "20240306:Mun:8" }, schedules);
            }
            // The Abacus files use yyyyMMdd dates, where the TB files use yyyy.MM.dd. The absence
            // file holds one row, from 4 March to 4 March.
            Assert.Equal("E0003;9011;20240304;20240304;;E01;;;\r\n", File.ReadAllText(Path.Combine(folder, "E_abacus_hianyzas.csv")));
            // Both hour codes are booked over the whole period, 20240301 to 20240331, with their
            // amounts 8 and 2.
            Assert.Equal(new[] { "E0003;9020;8;20240301;20240331;;E01;;;", "E0003;9021;2;20240301;20240331;;E01;;;" },
                File.ReadAllLines(Path.Combine(folder, "E_abacus.csv")).OrderBy(l => l));

            // A day not yet approved: the export refuses and names the employee.
            NewEmployee("E0004", "E00000004", "0");
            // E0004's last day has status "0", which is the unapproved day of the refusal.
            string refused = ExportAbacus(em, pm, "E0004", NewFolder("E_abacus_refused"), false, false);
            // After a "<br />", the refusal lists the employee's name, built by NewEmployee as
            // "Teszt " plus torzsszam, and the unapproved day in yyyy.MM.dd.
            Assert.Equal(Text("EXPORT_FAILED_NOT_APPROVED", pm.Culture) + "<br />Teszt E0004 (2024.03.06)", refused);
        }

        [Fact]
        public void TbExportWritesOvertimeAndNightShiftRowsAndFailsWithoutItsFolder()
        {
            // Overtime T1 (written to its own day) and T2 (to the period) of one day; a shift from 20:00 to 04:00.
            WriteCode("TULORA", "T1", "T1", "");
            // The TULORA rows map the overtime codes to the T1 and T2 fields. The EXPORT_TULORA
            // rows make them export codes.
            WriteCode("TULORA", "T2", "T2", "");
            WriteCode("EXPORT_TULORA", "T1", "", "");
            WriteCode("EXPORT_TULORA", "T2", "", "");
            WriteCode("EXPORT_MUSZAK_POTLEK", "E_M", "", "");
            Tuple<int, IList<HwAttendance>> employee = NewEmployee("E0005", "E00000005", "1");
            // E0006 gets only the attendance days and no OpusElofeldExt row; it is used for the
            // missing-folder case.
            NewEmployee("E0006", "E00000006", "1");
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                HwAttendance worked = employee.Item2[2];
                // The shift runs past midnight: 20:00 to 24:00 plus 00:00 to 04:00 gives 4 + 4 = 8
                // hours in the E_M row. No A1 hours are set.
                session.Save(new OpusElofeldExt { AttendanceId = worked.AttendanceId, BerAzon = employee.Item1, Nap = worked.Day, Jelleg = "MU", MuszakKezd = "2000", MuszakVege = "0400",
                    T1 = 2, T1_JC = "T1", T2 = 3, T2_JC = "T2", EgysegKod = "E01", Torolt = "0" });
                tx.Commit();
            }
            PortalManager pm = new PortalManager();
            ExportManager em = new ExportManager();
            string folder = NewFolder("E_tb_overtime");

            Assert.StartsWith(Text("EXPORT_SUCCESFULL", pm.Culture), Export(em, pm, "E0005", folder, ExportTypeEnum.Tarsadalombiztositas));
            // The rows are compared without sorting, so their order in the file is part of the
            // check. T1 is booked on 2024.03.06 and T2 over the whole period.
            Assert.Equal(new[] { "E00000005;1;E_M;;;8;;;;;;;;;;", "E00000005;1;T1;2;;;2024.03.06;2024.03.06;;;;;;;;", "E00000005;1;T2;3;;;2024.03.01;2024.03.31;;;;;;;;" },
                File.ReadAllLines(Path.Combine(folder, Parameter.GetOvertimeExportFileName())));

            // The export folder is not there: the export fails instead of reporting success without files.
            Assert.StartsWith(Text("EXPORT_FAILED", pm.Culture), Export(em, pm, "E0006", Path.Combine(folder, "missing"), ExportTypeEnum.Tarsadalombiztositas));
        }

        /// <summary>
        /// The first user found supplies the UserId argument, so the torzsszam list must match at
        /// least one user. Otherwise users[0] throws before the export runs.
        /// </summary>
        private static string Export(ExportManager em, PortalManager pm, string torzsszam, string folder, ExportTypeEnum type)
        {
            IList<User> users = pm.GetUserListByTorzsszamList(pm.ISession, pm.Culture, torzsszam.Split(',').ToList()).ToList();
            return em.Export(users, pm, From, To, folder, pm.GetAllowanceJogcimkkodFromKodoloJ(), users[0].UserId, pm.GetElteresJovahagyottJogcimFromKodoloJ(),
                pm.GetOvertimeJogcimkkodFromKodoloJ(), false, type, null, pm.GetHianyzasOraJogcimkodFromKodoloJ());
        }

        /// <summary>
        /// Like Export, but only one torzsszam is passed, and the isTest and dbSave flags go
        /// through positionally.
        /// </summary>
        private static string ExportAbacus(ExportManager em, PortalManager pm, string torzsszam, string folder, bool isTest, bool dbSave)
        {
            List<User> users = pm.GetUserListByTorzsszamList(pm.ISession, pm.Culture, new List<string> { torzsszam }).ToList();
            return em.ExportAbacus(users, pm, From, To, folder, pm.GetAllowanceJogcimkkodFromKodoloJ(), users[0].UserId, pm.GetElteresJovahagyottJogcimFromKodoloJ(),
                pm.GetOvertimeJogcimkkodFromKodoloJ(), isTest, null, dbSave, pm.GetHianyzasOraJogcimkodFromKodoloJ());
        }

        // The portal's own text (Resources.VTPortal is internal to the business layer).
        private static string Text(string key, System.Globalization.CultureInfo culture)
        {
            // GetString looks up the key in pm.Culture, falling back through parent cultures, so
            // the expected texts match whatever language the managers use.
            return new System.Resources.ResourceManager("Resources.VTPortal", typeof(ExportManager).Assembly).GetString(key, culture);
        }

        private static string NewFolder(string name)
        {
            // A "N"-format Guid gives 32 hex digits, so each run writes to a new folder. An old
            // file of the month therefore never triggers EXPORT_FILE_EXIS by accident.
            string folder = Path.Combine(Path.GetTempPath(), name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // A KODOLO_J_WEBIV row as PortalRightsManager reads it: Tipus HRS_JOGC, Csoport1 = the kind of code.
        private static void WriteCode(string csoport1, string jogcimKod, string csoport3, string szoveg)
        {
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // For Abacus codes, Szoveg holds the target file name. The other tests pass an
                // empty one.
                session.Save(new OpusKodoloJ { Tipus = "HRS_JOGC", Csoport1 = csoport1, JogcimKod = jogcimKod, Csoport3 = csoport3, Szoveg = szoveg });
                tx.Commit();
            }
        }

        // An employee (TORZS, JOGVISZONYBER since 2020, a user in a group of role 0) with attendance on 4-6 March 2024:
        // absent (E11) on Monday and Tuesday, worked on Wednesday with the given status. Returns BER_AZON and the days.
        private static Tuple<int, IList<HwAttendance>> NewEmployee(string torzsszam, string taj, string lastDayStatus)
        {
            // Every row goes into one transaction, so the employee, their user and their days are
            // committed together.
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                OpusTorzs torzs = new OpusTorzs { Torzssz = torzsszam, Nev = "Teszt " + torzsszam, Taj = taj, SzulIdo = "19800101" };
                session.Save(torzs);
                // Belepes 2020 puts the employment start well before the March 2024 period.
                OpusJogviszonyber jogviszony = new OpusJogviszonyber { OpusTorzs = torzs, Belepes = "20200101", Torolt = "0", EgysegKod = "E01" };
                session.Save(jogviszony);
                VtpUserGroup group = new VtpUserGroup { Description = "Csoport " + torzsszam, Role = 0 };
                session.Save(group);
                // The user's Username is the torzsszam and links to the OpusTorzs row, through
                // which the export helpers find the employee.
                session.Save(new VtpUser { Username = torzsszam, OpusTorzs = torzs, VtpUserGroup = group });
                IList<HwAttendance> days = new List<HwAttendance>
                {
                    new HwAttendance { OpusJogviszonyber = jogviszony, Day = "20240304", DayType = "MU", AbsenceType = "E11", AbsenceTypeFlag = 1, Status = "1", ModDate = "20240307", ModTime = "080000" },
                    new HwAttendance { OpusJogviszonyber = jogviszony, Day = "20240305", DayType = "MU", AbsenceType = "E11", AbsenceTypeFlag = 1, Status = "1", ModDate = "20240307", ModTime = "080000" },
                    new HwAttendance { OpusJogviszonyber = jogviszony, Day = "20240306", DayType = "MU", AbsenceType = " ", WorkingHours = 8, Status = lastDayStatus, ModDate = "20240307", ModTime = "080000" },
                };
                foreach (HwAttendance day in days)
                {
                    session.Save(day);
                }
                tx.Commit();
                // BerAzon is read from the saved employment and returned with the three days in
                // the order 4, 5 and 6 March.
                return Tuple.Create(jogviszony.BerAzon, days);
            }
        }
    }
}
