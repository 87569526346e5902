/*
 * Imports a text file of entry and exit punches into the movement tables. The constructor loads
 * employees, employment records, terminals and packages into static caches and opens a session, so
 * it must run before Process. Process first builds an ImportRecord per non-empty line, which
 * checks its fields against those caches and collects error text for the per-run log. Valid
 * records are then saved in one transaction: a package row, then for each record Belepes or
 * Kilepes either opens a new daily movement or extends the one FindPreviousMovement returns, and
 * adds a detail row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using System.IO;
using System.Data;

namespace VTPortal.BLL.Management
{
    public class ImportMovementManager
    {
        /// <summary>
        /// Cuts the day part, "yyyy.MM.dd", from the combined format; reading the constants
        /// declared below is fine because constants are fixed at compile time.
        /// </summary>
        private static readonly string DATE_FORMAT = DATE_TIME_FORMAT.Substring(0, DATE_LENGTH);
        /// <summary>
        /// The day field and the time field are joined with no separator, so a day of 10 characters
        /// followed by a time such as 07:45 gives a 15-character string.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy.MM.ddHH:mm";
        /// <summary>
        /// Length of the day part, used to cut the day from the joined text so it can be compared
        /// as a string with the employment Belepes and Kilepes values.
        /// </summary>
        private const Int32 DATE_LENGTH = 10;

        /// <summary>
        /// Munkaidőkorlát az utolsó mozgástól vagy nagyobb legyen ez az időszak vagy létrehozza az új napi rekordot.
        /// </summary>
        private const Int32 MUSZAK_IDOKORLAT = 12;

        /// <summary>
        /// ImportRecord class gets informations about row on import file
        /// </summary>
        private class ImportRecord
        {
            #region Properties
            
            /// <summary>
            /// One-based line number in the file; Process also uses it to order records of the same
            /// employee.
            /// </summary>
            public Int32 Index
            {
                get { return m_Index; }
            }

            public String DolgozoTorzsszama
            {
                get
                {
                    return m_DolgozoTorzsszama;
                }
            }

            public String MozgasTipusa
            {
                get
                {
                    return m_MozgasTipusa;
                }
            }
            /// <summary>
            /// Stays IN unless the type field is exactly "KI", so a record that failed validation
            /// can still read as IN.
            /// </summary>
            public EntryMovementDirectionEnum MozgasTipusaEnum
            {
                get
                {
                    return m_MozgasTipusaEnum;
                }
            }

            public String MozgasIdopontja
            {
                get
                {
                    return m_MozgasIdopontja;
                }
            }

            /// <summary>
            /// Starts as today; a failed TryParseExact overwrites it with DateTime.MinValue, but
            /// such a record also gets error text and is dropped.
            /// </summary>
            public DateTime MozgasIdopontjaDT
            {
                get
                {
                    return m_MozgasIdopontjaDT;
                }
            }

            public String TerminalAzonositoja
            {
                get
                {
                    return m_TerminalAzonositoja;
                }
            }

            /// <summary>
            /// Empty while the line is valid; Process keeps the record only when this is blank.
            /// </summary>
            public String ErrorText
            {
                get
                {
                    return m_ErrorText;
                }
            }
            #endregion

            #region Private members

            private Int32 m_Index;
            /// <summary>
            /// The raw line, kept only to be repeated in each error message.
            /// </summary>
            private String m_Line;
            private String m_DolgozoTorzsszama;
            private String m_MozgasTipusa;
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.IN;
            private String m_MozgasIdopontja;
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;
            private String m_TerminalAzonositoja;
            private String m_ErrorText = String.Empty;

            /// <summary>
            /// The array length (six) is the number of fields a line must have, and each entry is
            /// the maximum length of the field at that position; the day and time limits are added
            /// together for the joined timestamp.
            /// </summary>
            private readonly Int32[] FIELD_LENGTHS = new Int32[] 
            { 
                15, // DolgozoTorzsszama
                10, // Nap
                5, // Ido
                2,
                2, // MozgasTipusa
                20 // TerminalAzonositoja
            };

            #endregion

            #region Constructor

            /// <summary>
            /// Validation never throws: each failed check appends a message, so one line can
            /// collect several errors, and a wrong field count still lets the fields that are
            /// present be checked.
            /// </summary>
            public ImportRecord(Int32 index, String line)
            {
                m_Index = index;
                m_Line = line;
                // The separator is exactly two spaces and empty entries are kept, so four spaces
                // between two values yield an extra empty field and a field-count error.
                String[] fields = line.Split(new String[] { "  " }, StringSplitOptions.None);
                if (fields.Length > FIELD_LENGTHS.Length)
                {
                    WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);
                }
                else if (fields.Length < FIELD_LENGTHS.Length)
                {
                    WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);
                }
                // Split returns at least one element, so the first field is always examined.
                if (fields.Length > 0)
                {
                    m_DolgozoTorzsszama = fields[0];
                    if (String.IsNullOrWhiteSpace(m_DolgozoTorzsszama))
                    {
                        WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    }
                    else if (m_DolgozoTorzsszama.Length > FIELD_LENGTHS[0])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    }
                    else if (!m_OpusTorzs.Exists(node => (PortalPersonManager.GetOpusTorzsberById(m_session, node.AzonK)).HivSzszama.ToUpper() == m_DolgozoTorzsszama.ToUpper()))
                    {
                        WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    }
                }
                // 5. mező: MozgasTipusa
                if (fields.Length > 4)
                {
                    m_MozgasTipusa = fields[4];
                    if (String.IsNullOrWhiteSpace(m_MozgasTipusa))
                    {
                        WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    }
                    else if (m_MozgasTipusa.Length > FIELD_LENGTHS[4])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    }
                    else if (m_MozgasTipusa != "BE" && m_MozgasTipusa != "KI")
                    {
                        WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    }
                    else if (m_MozgasTipusa == "KI")
                    {
                        m_MozgasTipusaEnum = EntryMovementDirectionEnum.OUT;
                    }
                }
                // 2, 3. mezők: MozgasIdopontja
                if (fields.Length > 2)
                {
                    // Parsing the joined value is also what validates the day and time fields; the
                    // terminal check below relies on the resulting time.
                    m_MozgasIdopontja = fields[1] + fields[2];
                    if (String.IsNullOrWhiteSpace(m_MozgasIdopontja))
                    {
                        WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    }
                    else if (m_MozgasIdopontja.Length > FIELD_LENGTHS[1] + FIELD_LENGTHS[2])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    }
                    else if (!DateTime.TryParseExact(m_MozgasIdopontja, DATE_TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out m_MozgasIdopontjaDT))
                    {
                        WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    }
                    else if (!String.IsNullOrWhiteSpace(m_DolgozoTorzsszama) && m_OpusTorzs.Exists(torzs => (PortalPersonManager.GetOpusTorzsberById(m_session, torzs.AzonK)).HivSzszama.ToUpper() == m_DolgozoTorzsszama.ToUpper()
                        && !m_OpusJogviszonyber.Exists(node => node.OpusTorzs.AzonK == torzs.AzonK
                        && m_MozgasIdopontja.Substring(0, DATE_LENGTH).CompareTo(node.Belepes) >= 0
                        && (String.IsNullOrWhiteSpace(node.Kilepes)
                            || m_MozgasIdopontja.Substring(0, DATE_LENGTH).CompareTo(node.Kilepes) <= 0))))
                    {
                        WriteError(GetText("IMM_KEY_INVALID"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    }
                }
                // 6. mező: TerminalAzonositoja
                if (fields.Length > 5)
                {
                    m_TerminalAzonositoja = fields[5];
                    if (String.IsNullOrWhiteSpace(m_TerminalAzonositoja))
                    {
                        WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    }
                    else if (m_TerminalAzonositoja.Length > FIELD_LENGTHS[5])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    }
                    else
                    {
                        // Prefers a non-passive terminal with this code whose validity window
                        // covers the movement time; failing that, any terminal with the code is
                        // taken, so the next check can report it as invalid rather than as
                        // missing.
                        HwTerminal terminal = m_Terminals.Find(node => node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper()
                            && node.Status != TerminalStatusEnum.PASSIVE
                            && (node.ValidFrom == null || m_MozgasIdopontjaDT >= node.ValidFrom.Value)
                            && (node.ValidTo == null || m_MozgasIdopontjaDT <= node.ValidTo.Value))
                            ?? m_Terminals.Find(node => node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper());
                        // If the date did not parse, the time used above is DateTime.MinValue, so
                        // a terminal with a ValidFrom is also reported as invalid.
                        if (terminal == null)
                        {
                            WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                        }
                        else if (terminal.Status == TerminalStatusEnum.PASSIVE || (terminal.ValidFrom != null && m_MozgasIdopontjaDT < terminal.ValidFrom.Value) || (terminal.ValidTo != null && m_MozgasIdopontjaDT > terminal.ValidTo.Value))
                        {
                            WriteError(GetText("IMM_KEY_INVALID"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                        }
                    }
                }
            }

            /// <summary>
            /// Appends one message per call, with the line number, raw line and reason, and adds
            /// the field name and value only when a field is given; field-count errors pass null.
            /// Every message ends with a newline, so Process can write ErrorText to the log
            /// unchanged.
            /// </summary>
            private void WriteError(String text, String fieldName, String value)
            {
                m_ErrorText += String.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if (!String.IsNullOrWhiteSpace(fieldName))
                {
                    m_ErrorText += String.Format(GetText("IMM_LOG_FIELD"), fieldName, value);
                }
                m_ErrorText += Environment.NewLine;
            }
            #endregion
        }

        /// <summary>
        /// Set by the constructor; until then each ResMan read builds a new ResourceManager,
        /// because the getter does not store what it creates.
        /// </summary>
        private static ResourceManager m_ResMan = null;
        public static ResourceManager ResMan
        {
            get
            {
                if (m_ResMan != null) return m_ResMan;
                return new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal",
                Assembly.GetExecutingAssembly());
            }
        }

        #region Private members
        /// <summary>
        /// All caches and the session are static, so they are shared by every instance, and
        /// creating a new manager replaces them for all instances.
        /// </summary>
        private static ISession m_session = null;
        private static List<HwEntryPackage> m_Packages = null;
        private static List<OpusTorzs> m_OpusTorzs = null;
        private static List<HwTerminal> m_Terminals = null;
        private static List<HwEntryMovementDetails> m_MovementDetails = null;
        private static List<HwEntryMovement> m_Movements = null;
        private static List<OpusJogviszonyber> m_OpusJogviszonyber = null;
        /// <summary>
        /// Builds an NHibernate criteria query for T: with no field it returns the whole table,
        /// otherwise rows where the field equals the value or, when isEqual is false, is greater or
        /// equal. Callers cast the result with as, which gives null if the returned list is not a
        /// List&lt;T&gt;.
        /// </summary>
        private IList<T> GetTable<T>(String field, Object value, Boolean isEqual)
        {
            ICriteria crit = m_session.CreateCriteria(typeof(T));
            if (!String.IsNullOrWhiteSpace(field))
            {
                if (isEqual)
                {
                    crit.Add(Restrictions.Eq(field, value));
                }
                else
                {
                    crit.Add(Restrictions.Ge(field, value));
                }
            }
            return crit.List<T>();
        }

        private static String m_logDir = null;
        /// <summary>
        /// Movements created in the current Process run, searched before those loaded from the
        /// database so that earlier lines of the same file are matched; Process replaces the list
        /// at the start of each run.
        /// </summary>
        private static List<HwEntryMovement> m_AddedMovements = null;

        /// <summary>
        /// Handles an IN record. If the previous movement's day plus MoveIn time lies less than
        /// MUSZAK_IDOKORLAT hours before this punch, the punch joins that movement: MoveIn 06:00
        /// and IN at 14:00 is 8 hours, so no new row is made, while IN at 19:00 is 13 hours and
        /// opens a new movement.
        /// </summary>
        private void Belepes(ImportRecord record, HwEntryPackage insertPackage, Boolean incomplete)
        {
            String nap = record.MozgasIdopontja.Substring(0, DATE_LENGTH);
            HwEntryMovement prevMovement = FindPreviousMovement(record);
            Boolean insertNewMovement = true;
            if (prevMovement != null)
            {
                DateTime prevDate = Helper.StringToDateTime(prevMovement.Day + prevMovement.MoveIn);
                if (record.MozgasIdopontjaDT < prevDate.AddHours(MUSZAK_IDOKORLAT))
                {
                    insertNewMovement = false;
                }
            }
            HwEntryMovement movement = null;
            if (insertNewMovement)
            {
                movement = new HwEntryMovement();
                movement.HwEntryPackage = insertPackage;
                // Validation already required an employment range holding this day, so the same
                // search finds one; when several match, the last in list order is used.
                movement.OpusJogviszonyber = m_OpusJogviszonyber.FindLast(node => (PortalPersonManager.GetOpusTorzsberById(m_session, node.OpusTorzs.AzonK)).HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                        && nap.CompareTo(node.Belepes) >= 0
                        && (String.IsNullOrWhiteSpace(node.Kilepes)
                            || nap.CompareTo(node.Kilepes) <= 0));
                movement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                movement.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                // An empty MoveOut marks a movement with no exit yet; Kilepes fills it in.
                movement.MoveOut = String.Empty;
                movement.Incomplete = incomplete;
                m_session.Save(movement);
                m_AddedMovements.Add(movement);
            }
            else
            {
                // When joining, the original MoveIn is kept and only the incomplete flag can
                // change, so the row is updated only when that flag is set.
                movement = prevMovement;
                if (incomplete)
                {
                    movement.Incomplete = true;
                    m_session.Update(movement);
                }
            }
            // Every punch gets its own detail row, whether or not a new movement was created.
            HwEntryMovementDetails details = new HwEntryMovementDetails();
            details.HwEntryMovement = movement;
            details.DirectionEnum = EntryMovementDirectionEnum.IN;
            details.CheckDate = record.MozgasIdopontjaDT;
            // Links the last terminal in the list with this code whose validity window covers the
            // punch time.
            details.HwTerminal = m_Terminals.FindLast(node => node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper()
                && (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value)
                && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value));
            m_session.Save(details);
        }

        /// <summary>
        /// Mirror of Belepes for OUT records, with the same 12-hour rule measured from the previous
        /// movement's day plus MoveIn.
        /// </summary>
        private void Kilepes(ImportRecord record, HwEntryPackage insertPackage, Boolean incomplete)
        {
            String nap = record.MozgasIdopontja.Substring(0, DATE_LENGTH);
            HwEntryMovement prevMovement = FindPreviousMovement(record);
            Boolean insertNewMovement = true;
            if (prevMovement != null)
            {
                DateTime prevDate = Helper.StringToDateTime(prevMovement.Day + prevMovement.MoveIn);
                if (record.MozgasIdopontjaDT < prevDate.AddHours(MUSZAK_IDOKORLAT))
                {
                    insertNewMovement = false;
                }
            }
            HwEntryMovement movement = null;
            if (insertNewMovement)
            {
                movement = new HwEntryMovement();
                movement.HwEntryPackage = insertPackage;
                movement.OpusJogviszonyber = m_OpusJogviszonyber.FindLast(node => (PortalPersonManager.GetOpusTorzsberById(m_session, node.OpusTorzs.AzonK)).HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                        && nap.CompareTo(node.Belepes) >= 0
                        && (String.IsNullOrWhiteSpace(node.Kilepes)
                            || nap.CompareTo(node.Kilepes) <= 0));
                movement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                // A movement opened by an exit has no entry time.
                movement.MoveIn = String.Empty;
                movement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                movement.Incomplete = incomplete;
                m_session.Save(movement);
                m_AddedMovements.Add(movement);
            }
            else
            {
                movement = prevMovement;
                // A later exit in the window overwrites the earlier MoveOut, so the movement holds
                // the last exit time; unlike Belepes, the row is always updated.
                movement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                if (incomplete)
                {
                    movement.Incomplete = true;
                }
                m_session.Update(movement);
            }
            HwEntryMovementDetails details = new HwEntryMovementDetails();
            details.HwEntryMovement = movement;
            details.DirectionEnum = EntryMovementDirectionEnum.OUT;
            details.CheckDate = record.MozgasIdopontjaDT;
            details.HwTerminal = m_Terminals.FindLast(node => node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper()
                && (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value)
                && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value));
            m_session.Save(details);
        }

        /// <summary>
        /// Searches in this order: this run's new movements on the punch day, loaded movements on
        /// that day, then both lists for the previous day. The previous-day search lets a night
        /// shift close: IN at 22:00, then OUT at 06:00 the next day finds no movement that day,
        /// matches the previous one, and 8 hours is within the limit.
        /// </summary>
        private HwEntryMovement FindPreviousMovement(ImportRecord record)
        {
            // Records reaching here passed the employee check, so this search finds a match before
            // AzonK is read.
            Int32 azonK = m_OpusTorzs.Find(node => (PortalPersonManager.GetOpusTorzsberById(m_session, node.AzonK)).HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()).AzonK;
            HwEntryMovement prevMovement = m_AddedMovements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.AzonK == azonK
                && node.Day == Helper.DateToString(record.MozgasIdopontjaDT));
            if (prevMovement == null)
            {
                prevMovement = m_Movements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.AzonK == azonK
                    && node.Day == Helper.DateToString(record.MozgasIdopontjaDT));
                if (prevMovement == null)
                {
                    prevMovement = m_AddedMovements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.AzonK == azonK
                    && node.Day == Helper.DateToString(record.MozgasIdopontjaDT.Date.AddDays(-1)));
                    if (prevMovement == null)
                    {
                        prevMovement = m_Movements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.AzonK == azonK
                        && node.Day == Helper.DateToString(record.MozgasIdopontjaDT.Date.AddDays(-1)));
                    }
                }
            }
            return prevMovement;
        }
        #endregion
        /// <summary>
        /// Opens the session and loads all packages, employees and terminals, and the employment
        /// rows whose Torolt is "0"; these caches are reused by each later Process call.
        /// </summary>
        public ImportMovementManager(String logDir)
        {
            m_ResMan = ResMan;
            m_session = Configurator.CreateSession();
            m_Packages = GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzs = GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_Terminals = GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;
            m_OpusJogviszonyber = GetTable<OpusJogviszonyber>("Torolt", "0", true) as List<OpusJogviszonyber>;
            m_logDir = logDir;
        }

        /// <summary>
        /// Three stages: duplicate check, line validation, then saving. The log lines are written
        /// as work proceeds, and the log is closed in the outer finally, whichever result is
        /// returned.
        /// </summary>
        public ImportResultEnum Process(String fileName)
        {
            m_AddedMovements = new List<HwEntryMovement>();
            String fileNameOnly = Path.GetFileName(fileName).ToUpper();
            DateTime dtNow = DateTime.Now;
            // The log goes to logDir as UPPERCASE_FILE_NAME_yyyyMMddHHmmss.log, so each run writes
            // a separate file.
            String logName = String.Format("{0}\\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, dtNow);
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(logName, false, Encoding.UTF8);
                writer.WriteLine(String.Format(GetText("IMM_START_OF_PROCESS"), dtNow));
                writer.WriteLine(String.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));

                // A file counts as already imported when any loaded package has the same name,
                // ignoring case and directory.
                if (m_Packages.Exists(node => node.FileName.ToUpper() == fileNameOnly))
                {
                    writer.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.ALREADY_IMPORTED;
                }
                StreamReader reader = null;
                try
                {
                    reader = new StreamReader(fileName, Encoding.UTF8);
                    // Lines must end with Environment.NewLine; otherwise the whole file reads as a
                    // single line and fails the field count.
                    String[] lines = reader.ReadToEnd().Split(new String[] { Environment.NewLine }, StringSplitOptions.None);
                    writer.WriteLine(GetText("IMM_FIRST_PHASE"));
                    Int32 skippedRows = 0;
                    Int32 failedRows = 0;
                    List<ImportRecord> records = new List<ImportRecord>();
                    for (Int32 i = 0; i < lines.Length; i++)
                    {
                        if (String.IsNullOrWhiteSpace(lines[i]))
                        {
                            writer.WriteLine(String.Format(GetText("IMM_EMPTY_LINE"), i + 1));
                            skippedRows++;
                            continue;
                        }
                        // Passes i + 1 so the messages and Index count lines from one.
                        ImportRecord record = new ImportRecord(i + 1, lines[i]);
                        if (String.IsNullOrWhiteSpace(record.ErrorText))
                        {
                            records.Add(record);
                        }
                        else
                        {
                            writer.Write(record.ErrorText);
                            failedRows++;
                        }
                    }
                    writer.WriteLine(String.Format(GetText("IMM_PROCESSED_LINES"), records.Count, failedRows, skippedRows, lines.Length));
                    writer.WriteLine(GetText("IMM_FIRST_PHASE"));

                    if (records.Count > 0)
                    {
                        writer.WriteLine(GetText("IMM_SECOND_PHASE"));
                        DateTime minDate = records.Min(node => node.MozgasIdopontjaDT);
                        try
                        {
                            // Loads details and movements from two days before the earliest punch,
                            // which covers the previous-day lookup in FindPreviousMovement. Day is
                            // stored as text, so the bound is formatted with DATE_FORMAT.
                            m_MovementDetails = GetTable<HwEntryMovementDetails>("CheckDate", minDate.Date.AddDays(-2), false) as List<HwEntryMovementDetails>;
                            m_Movements = GetTable<HwEntryMovement>("Day", minDate.Date.AddDays(-2).ToString(DATE_FORMAT), false) as List<HwEntryMovement>;
                        }
                        catch (Exception ex)
                        {
                            writer.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            writer.WriteLine(ex.Message);
                            return ImportResultEnum.DATABASE_ERROR;
                        }
                        // All saves for the file share one transaction; any failure rolls back
                        // everything, including the package row, so the same file can be imported
                        // again later.
                        ITransaction trans = m_session.BeginTransaction();
                        try
                        {
                            HwEntryPackage insertPackage = new HwEntryPackage();
                            insertPackage.ReadingDate = Helper.DateToString(dtNow);
                            insertPackage.ReadingTime = Helper.TimeToString6(dtNow);
                            insertPackage.FileName = fileNameOnly;
                            // ProcessedRows counts every line, empty ones included, and FailedRows
                            // adds the skipped empty lines to the invalid ones.
                            insertPackage.ProcessedRows = lines.Length;
                            insertPackage.FailedRows = failedRows + skippedRows;
                            insertPackage.SavedRows = records.Count;
                            m_session.Save(insertPackage);
                            foreach (ImportRecord record in records)
                            {
                                Boolean incomplete = false;
                                // A record is marked incomplete when it has the same direction as
                                // the same employee's previous valid record in the file, for
                                // example BE followed by BE. With no earlier record, it is
                                // compared with the last loaded detail for that employee instead.
                                ImportRecord prevRecord = records.FindLast(node => node.DolgozoTorzsszama.ToUpper() == record.DolgozoTorzsszama.ToUpper() && node.Index < record.Index);
                                if (prevRecord != null)
                                {
                                    if (record.MozgasTipusaEnum == prevRecord.MozgasTipusaEnum)
                                    {
                                        incomplete = true;
                                    }
                                }
                                else
                                {
                                    Int32 azonK = m_OpusTorzs.Find(node => (PortalPersonManager.GetOpusTorzsberById(m_session, node.AzonK)).HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()).AzonK;
                                    // The last detail in list order for the employee; if none is
                                    // loaded, the record stays complete.
                                    HwEntryMovementDetails lastDetails = m_MovementDetails.FindLast(node => node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.AzonK == azonK);
                                    if (lastDetails != null)
                                    {
                                        if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.IN && lastDetails.DirectionEnum == EntryMovementDirectionEnum.IN)
                                        {
                                            incomplete = true;
                                        }
                                        else if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.OUT && lastDetails.DirectionEnum == EntryMovementDirectionEnum.OUT)
                                        {
                                            incomplete = true;
                                        }
                                    }
                                }
                                if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.IN)
                                {
                                    Belepes(record, insertPackage, incomplete);
                                }
                                else
                                {
                                    Kilepes(record, insertPackage, incomplete);
                                }
                            }
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            writer.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            writer.WriteLine(ex.Message);
                            return ImportResultEnum.DATABASE_ERROR;
                        }
                        writer.WriteLine(GetText("IMM_SAVED_DATA"));
                        writer.WriteLine(GetText("IMM_SECOND_PHASE"));
                    }
                    // Returns WARNING when some lines were not saved, not counting one empty last
                    // element: a file of 10 lines ending in a newline splits into 11 elements, and
                    // 10 saved records still give OK. Split returns at least one element, so the
                    // last index is valid.
                    if (records.Count < lines.Length - (String.IsNullOrWhiteSpace(lines[lines.Length - 1]) ? 1 : 0)) return ImportResultEnum.WARNING;
                    return ImportResultEnum.OK;
                }
                catch (Exception ex)
                {
                    // Catches read failures and any other exception in the validation and saving
                    // stages not handled above, all reported as OPEN_ERROR.
                    writer.WriteLine(GetText("IMM_OPEN_ERROR"));
                    writer.WriteLine(ex.Message);
                    return ImportResultEnum.OPEN_ERROR;
                }
                finally
                {
                    // Runs on every return inside the read block, so the input file is closed
                    // before the log is finished.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
            catch
            {
                // Reached mainly when the log file cannot be created, in which case no log is
                // written.
                return ImportResultEnum.ERROR;
            }
            finally
            {
                // The writer is null only if its creation failed.
                if (writer != null)
                {
                    writer.WriteLine(String.Format(GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    writer.WriteLine("--------------------------------------------------------------------------------");
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Looks up a message with the current thread's culture; if the lookup throws, the key name
        /// itself is returned so that logging can continue.
        /// </summary>
        public static String GetText(String resourceName)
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
