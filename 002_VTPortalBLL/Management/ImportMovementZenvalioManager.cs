/*
 * Imports a text file of time-clock movements into the database through NHibernate, and writes a
 * log file for each run. The constructor opens a session and loads reference tables into static
 * lists. Process then reads the file and builds one ImportRecordZenvalio per non-blank line,
 * keeping only the lines whose field checks left no error text. In a second phase it loads recent
 * movements and saves one HwEntryPackage. For each kept record it either extends an existing
 * HwEntryMovement or creates a new one, and it always adds one HwEntryMovementDetails row, all
 * inside a single transaction. The record class reads the outer static lists directly, so a
 * manager must be constructed before any line is parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Threading;
using VTPortal.DAL.DAO;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.Enums;
using VTPortal.DAL.Entities;
using System.Globalization;
using System.IO;


namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Holds its lookup tables, session and per-run state in static fields. Every instance shares
    /// them, and constructing another instance reloads them.
    /// </summary>
    public class ImportMovementZenvalioManager : IImportMovementManager
    {
        /// <summary>
        /// Parses and validates one line of the import file. Every failed check is appended to
        /// ErrorText, and Process keeps a record only while ErrorText stays blank.
        /// </summary>
        private class ImportRecordZenvalio
        {
            private int m_Index;
            private string m_Line;

            private string m_DolgozoTorzsszama;
            private string m_MozgasTipusa;
            private string m_MozgasIdopontja;
            private string m_TerminalAzonositoja;
            private string m_Absence;
            

            /// <summary>
            /// Stays Belepes unless the direction field is exactly "KI", so a record with a missing
            /// or bad direction keeps this default but is rejected anyway.
            /// </summary>
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.Belepes;
            /// <summary>
            /// Overwritten by TryParseExact when fields 1 and 2 exist. On a failed parse it becomes
            /// DateTime.MinValue, and the record is already marked as failed.
            /// </summary>
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;
            private string m_ErrorText = String.Empty;
            /// <summary>
            /// Maximum lengths by field position: number, date, time, Absence, direction, terminal.
            /// The array length of six is also the exact field count a line must have.
            /// </summary>
            private readonly int[] FIELD_LENGTHS = new[] {
                15, 10, 5, 15, 2, 20
            };


            public int Index { get { return m_Index; } }
            public string DolgozoTorzsszama { get { return m_DolgozoTorzsszama; } }
            public string MozgasTipusa { get { return m_MozgasTipusa; } }
            public EntryMovementDirectionEnum MozgasTipusaEnum { get { return m_MozgasTipusaEnum; } }
            public string MozgasIdopontja { get { return m_MozgasIdopontja; } }
            public DateTime MozgasIdopontjaDT { get { return m_MozgasIdopontjaDT; } }
            public string TerminalAzonositoja { get { return m_TerminalAzonositoja; } }
            public string Absence { get { return m_Absence; } }
            
            public string ErrorText { get { return m_ErrorText; } }


            /// <summary>
            /// Appends one log entry with the line number, the raw line and the message. When a
            /// field name is given, it adds the field and its value, then ends the entry with a
            /// newline.
            /// </summary>
            private void WriteError(string text, string fieldName, string value)
            {
                m_ErrorText += string.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if (!string.IsNullOrWhiteSpace(fieldName)) m_ErrorText += string.Format(GetText("IMM_LOG_FIELD"),fieldName, value);
                m_ErrorText += Environment.NewLine;
            }

            /// <summary>
            /// Returns true when the employee has a non-deleted OpusJogviszonyber whose
            /// Belepes..Kilepes range contains the movement day. A blank Kilepes means the range is
            /// open-ended. It compares the date strings as text, so it relies on
            /// Helper.DateToString producing the same sortable form as those columns.
            /// </summary>
            private bool HasActiveJogviszony()
            {
                string nap = Helper.DateToString(m_MozgasIdopontjaDT);
                // An unknown number returns true here, because the constructor has already logged
                // it as a missing key.
                OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => node.HivSzszama.ToUpper() == m_DolgozoTorzsszama.ToUpper());
                return torzsber == null || m_OpusJogviszonyber.Exists(node =>
                    node.OpusTorzs.AzonK == torzsber.AzonK &&
                    string.Compare(nap, node.Belepes) >= 0 &&
                    (string.IsNullOrWhiteSpace(node.Kilepes) || !(string.Compare(nap, node.Kilepes) > 0)));
            }

            /// <summary>
            /// Runs the checks in the order number, direction, date+time, Absence, terminal. The
            /// date must be parsed before the terminal check because terminal validity is tested
            /// against m_MozgasIdopontjaDT.
            /// </summary>
            public ImportRecordZenvalio(int index, string line)
            {
                m_Index = index;
                m_Line = line;
                // Fields are separated by exactly two spaces, so a single space stays inside a
                // field and three spaces leave a leading space on the next field. A wrong count is
                // logged but still parsed as far as it goes.
                string[] fields = line.Split(new[] { "  " }, StringSplitOptions.None);
                if (fields.Length > this.FIELD_LENGTHS.Length) WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);
                else if (fields.Length < this.FIELD_LENGTHS.Length) WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);

                if (fields.Length > 0)
                {
                    m_DolgozoTorzsszama = fields[0];
                    if (string.IsNullOrWhiteSpace(m_DolgozoTorzsszama)) WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    else if (m_DolgozoTorzsszama.Length > this.FIELD_LENGTHS[0]) WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    else
                    {
                        // Matches the number case-insensitively against HivSzszama and takes the
                        // last match. The match must also have a corresponding OpusTorzs row by
                        // AzonK to count as existing.
                        OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => node.HivSzszama.ToUpper() == m_DolgozoTorzsszama.ToUpper());
                        if(torzsber == null) WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                        else if (m_OpusTorzs.Exists(node => node.AzonK == torzsber.AzonK) == false) WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    }
                }

                if (fields.Length > 4)
                {
                    m_MozgasTipusa = fields[4];
                    if (string.IsNullOrWhiteSpace(m_MozgasTipusa)) WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    else if (m_MozgasTipusa.Length > this.FIELD_LENGTHS[4]) WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    else if (m_MozgasTipusa != "BE" && m_MozgasTipusa != "KI") WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    else if (m_MozgasTipusa == "KI") m_MozgasTipusaEnum = EntryMovementDirectionEnum.Kilepes;
                }

                if (fields.Length > 2)
                {
                    // Date and time are concatenated without a separator to match
                    // DATE_TIME_FORMAT. For example, a 10-character date field and a 5-character
                    // time field give a 15-character value, which is the most the length check
                    // allows.
                    m_MozgasIdopontja = fields[1] + fields[2];
                    if (string.IsNullOrWhiteSpace(m_MozgasIdopontja)) WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    else if (m_MozgasIdopontja.Length > this.FIELD_LENGTHS[1] + this.FIELD_LENGTHS[2]) WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    else if (DateTime.TryParseExact(m_MozgasIdopontja, DATE_TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out m_MozgasIdopontjaDT) == false) WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    else if (!string.IsNullOrWhiteSpace(m_DolgozoTorzsszama) && !HasActiveJogviszony()) WriteError(GetText("IMM_KEY_INVALID"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                }

                if (fields.Length > 3)
                {
                    m_Absence = fields[3];
                    if (string.IsNullOrWhiteSpace(m_Absence)) WriteError(GetText("IMM_EMPTY_FIELD"), GetText("ABSENCE"), m_Absence);
                    else if (m_Absence.Length > this.FIELD_LENGTHS[3]) WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("ABSENCE"), m_Absence);
                }

                if (fields.Length > 5)
                {
                    m_TerminalAzonositoja = fields[5];
                    if (string.IsNullOrWhiteSpace(m_TerminalAzonositoja)) WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    else if (m_TerminalAzonositoja.Length > this.FIELD_LENGTHS[5]) WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    else
                    {
                        // First looks for a code match that is not PASSIVE and is valid at the
                        // movement time. It falls back to any code match, so the next check can
                        // tell an unknown terminal from an inactive or out-of-range one.
                        HwTerminal terminal = m_Terminals.Find(node => node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper() &&
                            node.Status != TerminalStatusEnum.PASSIVE &&
                            (node.ValidFrom == null || m_MozgasIdopontjaDT >= node.ValidFrom.Value) &&
                            (node.ValidTo == null || m_MozgasIdopontjaDT <= node.ValidTo.Value))
                            ?? m_Terminals.Find(node => node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper());
                        if (terminal == null) WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                        else if (
                                terminal.Status == TerminalStatusEnum.PASSIVE ||
                                (terminal.ValidFrom != null && m_MozgasIdopontjaDT < terminal.ValidFrom.Value) ||
                                (terminal.ValidTo != null && m_MozgasIdopontjaDT > terminal.ValidTo.Value)) WriteError(GetText("IMM_KEY_INVALID"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    }
                }
            }
        }

        /// <summary>
        /// Fixed file format for the joined date and time fields, parsed with the invariant
        /// culture.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy.MM.ddHH:mm";
        private const int DATE_LENGTH = 10;
        /// <summary>
        /// Default number of hours within which a later movement is merged into the previous
        /// movement. Process overrides it with its argument.
        /// </summary>
        private const int MUSZAK_IDOKORLAT = 14;

        /// <summary>
        /// The first 10 characters of DATE_TIME_FORMAT, "yyyy.MM.dd". It is used to format the
        /// lower bound of the Day filter.
        /// </summary>
        private static readonly string DATE_FORMAT = DATE_TIME_FORMAT.Substring(0, DATE_LENGTH);


        private static ResourceManager m_ResMan;
        private static ISession m_session;
        /// <summary>
        /// Packages, persons, terminals, OpusJogviszonyber and OpusTorzsber are loaded once by the
        /// constructor. Movements and details are loaded by Process for its date window.
        /// </summary>
        private static List<HwEntryPackage> m_Packages;
        private static List<OpusTorzs> m_OpusTorzs;
        private static List<HwTerminal> m_Terminals;
        private static List<HwEntryMovementDetails> m_MovementDetails;
        private static List<HwEntryMovement> m_Movements;
        private static List<OpusJogviszonyber> m_OpusJogviszonyber;
        private static List<OpusTorzsber> m_OpusTorzsber;
        private static string m_logDir;
        /// <summary>
        /// Movements created during the current Process call. They are searched before the database
        /// rows so that earlier lines of the same file take priority.
        /// </summary>
        private static List<HwEntryMovement> m_AddedMovements;
        private static int m_MuszakIdokorlat = MUSZAK_IDOKORLAT;
        

        /// <summary>
        /// Returns the cached manager once the constructor has stored it. Otherwise it creates a
        /// new one over the base name "&lt;assembly name&gt;.VTPortal" from the executing assembly.
        /// </summary>
        public static ResourceManager ResMan
        {
            get
            {
                if (m_ResMan != null)
                    return m_ResMan;
                else return new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal", Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// Builds a criteria query over the whole table of T. When a field name is given, it
        /// filters with either equality or greater-or-equal on that field.
        /// </summary>
        private IList<T> GetTable<T>(string field, object value, bool isEqual)
        {
            ICriteria crtr = m_session.CreateCriteria(typeof(T));
            if (string.IsNullOrWhiteSpace(field) == false)
            {
                if (isEqual) crtr.Add(Restrictions.Eq(field, value));
                else crtr.Add(Restrictions.Ge(field, value));
            }
            return crtr.List<T>();
        }

        /// <summary>
        /// Records an incoming movement. It either opens a new HwEntryMovement with MoveIn set, or
        /// attaches to the previous movement found within the shift limit. In both cases it saves
        /// one detail row for the punch.
        /// </summary>
        private void Belepes(ImportRecordZenvalio record, HwEntryPackage insertPackage, bool incomplete)
        {
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            HwEntryMovement mozgasElozo = FindPreviousMovement(record);

            bool insertNewMovement = true;
            if (mozgasElozo != null)
            {
                DateTime elozoMozgasDate = Helper.StringToDateTime(mozgasElozo.Day + mozgasElozo.MoveIn);
                // Worked example with a limit of 14: a previous MoveIn of 06:00 and a record at
                // 19:30 is 13.5 hours later, so the old movement is reused. A record at 20:30
                // starts a new one.
                if (record.MozgasIdopontjaDT < elozoMozgasDate.AddHours(m_MuszakIdokorlat)) insertNewMovement = false;
            }

            HwEntryMovement movement = null;
            if (insertNewMovement)
            {
                // akkor rogzitunk uj belepesi mozgast
                movement = new HwEntryMovement();
                movement.HwEntryPackage = insertPackage;
                OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper());
                // Links the new movement to the last non-deleted OpusJogviszonyber whose date
                // range contains the movement day, using the same test as HasActiveJogviszony.
                movement.OpusJogviszonyber = m_OpusJogviszonyber.FindLast(node => 
                    node.OpusTorzs.AzonK == torzsber.AzonK &&
                    string.Compare(nap, node.Belepes) >= 0 &&
                    (string.IsNullOrWhiteSpace(node.Kilepes) || !(string.Compare(nap, node.Kilepes) > 0)));
                movement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                movement.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                movement.MoveOut = string.Empty;
                movement.Incomplete = incomplete;
                m_session.Save(movement);
                // Added to the in-run list so that FindPreviousMovement sees it for later lines of
                // the same file before the commit.
                m_AddedMovements.Add(movement);
            }
            else
            {
                movement = mozgasElozo;
                // A reused movement is only updated when the punch is incomplete. Otherwise
                // nothing on it changes and only the detail row records this punch.
                if (incomplete)
                {
                    movement.Incomplete = true;
                    m_session.Update(movement);
                }
            }

            HwEntryMovementDetails detail = new HwEntryMovementDetails();
            detail.HwEntryMovement = movement;
            // The terminal is chosen by code and validity window only. Status is not checked here
            // because validation already rejected PASSIVE terminals.
            detail.HwTerminal = m_Terminals.FindLast(node =>
                node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() &&
                (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value) &&
                (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value));
            detail.DirectionEnum = EntryMovementDirectionEnum.Belepes;
            detail.CheckDate = record.MozgasIdopontjaDT;
            m_session.Save(detail);
        }

        /// <summary>
        /// Records an outgoing movement with the same merge rule as Belepes. The difference is that
        /// it sets MoveOut, and on a reused movement it always overwrites MoveOut with this punch's
        /// time.
        /// </summary>
        private void Kilepes(ImportRecordZenvalio record, HwEntryPackage insertPackage, bool incomplete)
        {
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            HwEntryMovement mozgasElozo = FindPreviousMovement(record);

            bool insertNewMovement = true;
            if (mozgasElozo != null)
            {
                DateTime elozoMozgasDate = Helper.StringToDateTime(mozgasElozo.Day + mozgasElozo.MoveIn);
                if (record.MozgasIdopontjaDT < elozoMozgasDate.AddHours(m_MuszakIdokorlat)) insertNewMovement = false;
            }

            HwEntryMovement movement = null;
            if (insertNewMovement)
            {
                // akkor rogzitunk uj kilepesi mozgast
                movement = new HwEntryMovement();
                movement.HwEntryPackage = insertPackage;
                OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper());
                movement.OpusJogviszonyber = m_OpusJogviszonyber.FindLast(node =>
                    node.OpusTorzs.AzonK == torzsber.AzonK &&
                    string.Compare(nap, node.Belepes) >= 0 &&
                    (string.IsNullOrWhiteSpace(node.Kilepes) || !(string.Compare(nap, node.Kilepes) > 0)));
                movement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                movement.MoveIn = string.Empty;
                movement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                movement.Incomplete = incomplete;
                // A terminal field of exactly "-1" on a complete punch stores the fixed Absence
                // value "357" and leaves MoveOut empty instead of a time.
                if (record.TerminalAzonositoja == "-1" && incomplete == false)
                {
                    movement.Absence = "357";
                    movement.MoveOut = string.Empty;
                }
                m_session.Save(movement);
                m_AddedMovements.Add(movement);
            }
            else
            {
                movement = mozgasElozo;
                movement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                // When incomplete, the "-1" rule is skipped, so the MoveOut time set just above
                // remains.
                if (incomplete) movement.Incomplete = true;
                else if (record.TerminalAzonositoja == "-1")
                {
                    movement.Absence = "357";
                    movement.MoveOut = string.Empty;
                }
                m_session.Update(movement);
            }

            HwEntryMovementDetails detail = new HwEntryMovementDetails();
            detail.HwEntryMovement = movement;
            detail.HwTerminal = m_Terminals.FindLast(node =>
                node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() &&
                (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value) &&
                (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value));
            detail.DirectionEnum = EntryMovementDirectionEnum.Kilepes;
            detail.CheckDate = record.MozgasIdopontjaDT;
            m_session.Save(detail);
        }

        /// <summary>
        /// Finds the movement that a new punch may merge into. It searches in order: this run's
        /// movements for the same day, database movements for the same day, this run's for the
        /// previous day, then the database's for the previous day. Each step takes the last match
        /// by person AzonK and Day string.
        /// </summary>
        private HwEntryMovement FindPreviousMovement(ImportRecordZenvalio record)
        {
            OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper());
            HwEntryMovement mozgasElozo = m_AddedMovements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == Helper.DateToString(record.MozgasIdopontjaDT));
            if (mozgasElozo == null)
            {
                // m_Movements starts two days before the earliest record, so the previous day of
                // any record is always inside the loaded window.
                mozgasElozo = m_Movements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == Helper.DateToString(record.MozgasIdopontjaDT));
                if (mozgasElozo == null)
                {
                    mozgasElozo = m_AddedMovements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == Helper.DateToString(record.MozgasIdopontjaDT.Date.AddDays(-1)));
                    if (mozgasElozo == null)
                    {
                        mozgasElozo = m_Movements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == Helper.DateToString(record.MozgasIdopontjaDT.Date.AddDays(-1)));
                    }
                }
            }
            return mozgasElozo;
        }

        /// <summary>
        /// Opens the session and loads the reference tables that both validation and saving read.
        /// OpusJogviszonyber is limited to rows whose Torolt equals "0".
        /// </summary>
        public ImportMovementZenvalioManager(string logDir)
        {
            m_ResMan = ResMan;
            m_session = Configurator.CreateSession();
            m_Packages = GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzs = GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_Terminals = GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;
            m_OpusJogviszonyber = GetTable<OpusJogviszonyber>("Torolt", "0", true) as List<OpusJogviszonyber>;
            m_OpusTorzsber = GetTable<OpusTorzsber>(null, null, false) as List<OpusTorzsber>;
            m_logDir = logDir;
        }

        /// <summary>
        /// Runs both phases for one file and returns a result code. Every path after the log file
        /// opens ends the log with the end-of-process line in the outer finally block.
        /// </summary>
        public ImportResultEnum Process(string fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes)
        {
            // Reset for each call so that merges never match movements from a previous file.
            m_AddedMovements = new List<HwEntryMovement>();
            m_MuszakIdokorlat = muszak_idokorlat;
            // Only the upper-cased file name is used, both for the duplicate check and for the
            // package. For example, "in\day1.txt" becomes "DAY1.TXT".
            string fileNameOnly = Path.GetFileName(fileName).ToUpper();
            DateTime processStart = DateTime.Now;
            // Gives one log per run, named after the file and the start time, such as
            // "DAY1.TXT_yyyyMMddHHmmss.log" inside the log directory.
            string logPath = string.Format("{0}\\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, processStart);
            StreamWriter logWriter = null;
            // Exceptions outside the inner try block, such as failing to create the log file,
            // return LogFail.
            try
            {
                logWriter = new StreamWriter(logPath, false, Encoding.UTF8);
                logWriter.WriteLine(string.Format(GetText("IMM_START_OF_PROCESS"), processStart));
                logWriter.WriteLine(string.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));
                
                // Compared case-insensitively against the packages loaded when this manager was
                // constructed.
                if (m_Packages.Exists(node => node.FileName.ToUpper() == fileNameOnly))
                {
                    logWriter.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.AlreadyImported;
                }

                StreamReader reader = null;
                try
                {
                    reader = new StreamReader(fileName, Encoding.UTF8);
                    // Splits on Environment.NewLine, so a file ending with a newline yields a
                    // final empty row that is counted as an empty line.
                    string[] rows = reader.ReadToEnd().Split(new[] {Environment.NewLine}, StringSplitOptions.None);
                    logWriter.WriteLine(GetText("IMM_FIRST_PHASE"));
                    int emptyRows = 0;
                    int failedRows = 0;
                    List<ImportRecordZenvalio> records = new List<ImportRecordZenvalio>();
                    

                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (string.IsNullOrWhiteSpace(rows[i]))
                        {
                            logWriter.WriteLine(string.Format(GetText("IMM_EMPTY_LINE"), i+1));
                            emptyRows++;
                        }
                        else
                        {
                            // Line numbers are 1-based. Records are added in file order, which
                            // later lookups rely on when they use Index and FindLast.
                            ImportRecordZenvalio record = new ImportRecordZenvalio(i+1, rows[i]);

                            if(string.IsNullOrWhiteSpace(record.ErrorText))
                                records.Add(record);
                            else
                            {
                                logWriter.Write(record.ErrorText);
                                failedRows++;
                            }
                        }
                    }

                    logWriter.WriteLine(string.Format(GetText("IMM_PROCESSED_LINES"), records.Count, failedRows, emptyRows, rows.Length));
                    logWriter.WriteLine(GetText("IMM_FIRST_PHASE"));

                    if (records.Count > 0)
                    {
                        logWriter.WriteLine(GetText("IMM_SECOND_PHASE"));

                        // The earliest movement time sets the load window of two days before it.
                        // This window covers the previous-day search and the last known direction
                        // of each person.
                        DateTime startDate = records.Min(node => node.MozgasIdopontjaDT);
                        try
                        {
                            m_MovementDetails = GetTable<HwEntryMovementDetails>("CheckDate", startDate.Date.AddDays(-2), false) as List<HwEntryMovementDetails>;
                            m_Movements = GetTable<HwEntryMovement>("Day", startDate.Date.AddDays(-2).ToString(DATE_FORMAT), false) as List<HwEntryMovement>;
                        }
                        catch (Exception x)
                        {
                            logWriter.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            logWriter.WriteLine(x.Message);
                            return ImportResultEnum.DatabaseError;
                        }
                        // Every save in this phase shares one transaction. An exception rolls back
                        // the package and all movements together.
                        ITransaction tran = m_session.BeginTransaction();
                        try
                        {
                            HwEntryPackage insertPackage = new HwEntryPackage();
                            insertPackage.ReadingDate = Helper.DateToString(processStart);
                            insertPackage.ReadingTime = Helper.TimeToString6(processStart);
                            insertPackage.FileName = fileNameOnly;
                            insertPackage.ProcessedRows = rows.Length;
                            // Empty rows are counted as failed in the package, while SavedRows
                            // counts only the valid records.
                            insertPackage.FailedRows = failedRows + emptyRows;
                            insertPackage.SavedRows = records.Count;
                            m_session.Save(insertPackage);

                            foreach (ImportRecordZenvalio record in records)
                            {
                                bool incomplete = false;
                                // Takes the nearest earlier record in the file for the same
                                // person. If it has the same direction, for example two BE lines
                                // in a row, this punch is marked incomplete.
                                ImportRecordZenvalio sameFirstInSession = records.FindLast(node => node.DolgozoTorzsszama.ToUpper() == record.DolgozoTorzsszama.ToUpper() && node.Index < record.Index);
                                if (sameFirstInSession != null)
                                {
                                    if (record.MozgasTipusaEnum == sameFirstInSession.MozgasTipusaEnum)
                                    {
                                        incomplete = true;
                                    }
                                }
                                else
                                {
                                    // For a person's first line in the file, the direction is
                                    // compared with the last loaded detail row from the database
                                    // instead.
                                    OpusTorzsber recordTorzsber = m_OpusTorzsber.FindLast(node => node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper());
                                    HwEntryMovementDetails lasttMovementDetails = m_MovementDetails.FindLast(node =>
                                        node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.AzonK == recordTorzsber.AzonK);
                                    if (lasttMovementDetails != null)
                                    {
                                        if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Belepes &&
                                            lasttMovementDetails.DirectionEnum == EntryMovementDirectionEnum.Belepes)
                                        {
                                            incomplete = true;
                                        }
                                        else if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Kilepes &&
                                            lasttMovementDetails.DirectionEnum == EntryMovementDirectionEnum.Kilepes)
                                        {
                                            incomplete = true;
                                        }
                                    }
                                }

                                if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Belepes)
                                {
                                    Belepes(record, insertPackage, incomplete);
                                }
                                else
                                {
                                    Kilepes(record, insertPackage, incomplete);
                                }
                            }

                            // Commits only after every record has been saved or updated.
                            tran.Commit();
                        }
                        catch (Exception x)
                        {
                            tran.Rollback();
                            logWriter.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            logWriter.WriteLine(x.Message);
                            return ImportResultEnum.DatabaseError;
                        }

                        logWriter.WriteLine(GetText("IMM_SAVED_DATA"));
                        logWriter.WriteLine(GetText("IMM_SECOND_PHASE"));
                    }

                    // Ignores one trailing blank row. For example, 5 rows with the last blank and
                    // 4 valid records returns Success, while 3 valid records returns
                    // PartialSuccess.
                    if (records.Count < rows.Length - (string.IsNullOrWhiteSpace(rows[rows.Length - 1]) ? 1 : 0)) return ImportResultEnum.PartialSuccess;
                    else return ImportResultEnum.Success;
                }
                catch (Exception x)
                {
                    // Reached on any exception after the duplicate check that is not already
                    // caught, including failure to open or read the input file.
                    logWriter.WriteLine(GetText("IMM_OPEN_ERROR"));
                    logWriter.WriteLine(x.Message);
                    return ImportResultEnum.NotOpened;
                }
                finally
                {
                    if (reader != null) reader.Close();
                }
            }
            catch { return ImportResultEnum.LogFail; }
            finally
            {
                // Runs after every return inside the outer try block, so the log always gets its
                // closing lines once it was opened.
                if (logWriter != null)
                {
                    logWriter.WriteLine(string.Format(GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    logWriter.WriteLine("--------------------------------------------------------------------------------");
                    logWriter.Close();
                }
            }
        }

        

        /// <summary>
        /// Looks up a localized string for the current thread culture. If the lookup throws, it
        /// returns the resource name itself.
        /// </summary>
        public static string GetText(string resourceName)
        {
            try
            {
                return ResMan.GetString(resourceName, Thread.CurrentThread.CurrentCulture);
            }
            catch
            {
                return resourceName;
            }
        }

        
    }
}
