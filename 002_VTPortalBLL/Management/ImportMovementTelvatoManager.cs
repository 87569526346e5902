/*
 * Imports a tab-separated file of clock punches into the entry-movement tables through NHibernate,
 * and writes a UTF-8 log for each run. The constructor opens one session and loads packages,
 * staff, terminals, non-deleted employment relations and staff identifiers into static lists.
 * ImportRecord reads those lists while validating each line, so an instance must be constructed
 * before Process is called, and each new instance replaces the lists for every other instance.
 * Process rejects a file name already recorded as a package, then validates every line. Inside one
 * transaction it saves a package row and, for each valid record, works out an incomplete flag and
 * calls Belepes or Kilepes. Those methods use FindPreviousMovement to either extend a same-day or
 * previous-day movement or create a new one, record the new ones in m_AddedMovements, and add a
 * detail row for the punch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.BLL.Entities.Zalrefen.Movement;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Import Movement Manager
    /// </summary>
    ///
    public class ImportMovementTelvatoManager : IImportMovementManager
    {
        #region Field Definitions

        // Date & time format
        private const string DATE_TIME_FORMAT = "M/dd/yyyy H:mm:ss tt";
        /// <summary>
        /// Day followed by MoveIn must together match this 14-digit layout when a stored movement's
        /// start time is rebuilt; Day is compared elsewhere with yyyyMMdd text, and parsing uses
        /// the invariant culture.
        /// </summary>
        private const string DATE_TIME_FORMAT_DATABASE = "yyyyMMddHHmmss";
        /// <summary>
        /// Shift window in hours: a punch earlier than a reference time plus this many hours is
        /// folded into the same movement. Process overwrites the default on every run, and because
        /// the field is static the value is shared by all instances.
        /// </summary>
        private static int m_muszak_idokorlat = 12;
        /// <summary>
        /// Minimum gap in minutes between two same-direction punches before the later one can set
        /// the incomplete flag; closer punches are treated as a repeated press. Each Process call
        /// overwrites it.
        /// </summary>
        private static int m_double_entry_minutes = 1;

        // Date length of the standard date & time format
        private const int DATE_LENGTH = 10;
        /// <summary>
        /// Taking the first 10 characters of the date-time format gives "M/dd/yyyy" plus the space
        /// that follows it.
        /// </summary>
        private static readonly string DATE_FORMAT = DATE_TIME_FORMAT.Substring(0, DATE_LENGTH);

        // ResourceManager
        private static ResourceManager m_ResMan;

        // NHibernate session
        private static ISession m_session;

        // NHibernate entities lists
        private static List<HwEntryPackage> m_Packages;
        /// <summary>
        /// Staff master rows; ImportRecord only checks that one exists with the AzonK found through
        /// m_OpusTorzsber.
        /// </summary>
        private static List<OpusTorzs> m_OpusTorzsList;
        /// <summary>
        /// All terminals, including inactive ones and every validity period; lookups choose the
        /// matching entry by code, date range and type.
        /// </summary>
        private static List<HwTerminal> m_TerminalsList;
        /// <summary>
        /// Movement details with CheckDate on or after two days before the earliest accepted punch,
        /// loaded by Process and read only by the incomplete check when a line has no earlier line
        /// for the same employee.
        /// </summary>
        private static List<HwEntryMovementDetails> m_MovementDetailsList;
        /// <summary>
        /// Movements whose Day is at or after the same two-day lower bound; FindPreviousMovement
        /// searches this list after m_AddedMovements.
        /// </summary>
        private static List<HwEntryMovement> m_MovementsList;
        /// <summary>
        /// Employment relations whose Torolt column equals "0"; a new movement takes the last one
        /// whose Belepes to Kilepes range covers the punch day.
        /// </summary>
        private static List<OpusJogviszonyber> m_OpusJogviszonybeList;
        /// <summary>
        /// Staff identifier rows, matched case-insensitively on HivSzszama against the employee
        /// number in field 5 of a line.
        /// </summary>
        private static List<OpusTorzsber> m_OpusTorzsber;

        /// <summary>
        /// Folder for the per-run log file; Process joins it to the file name with a backslash.
        /// </summary>
        private static string m_logDir;

        // Added movements
        private static List<HwEntryMovement> m_AddedMovements;

        /// <summary>
        /// Parses and validates one tab-separated line. Fields are read by position: 1 is the
        /// direction or absence code, 3 the timestamp, 4 the terminal code and 5 the employee
        /// number. Every problem is appended to ErrorText and clears Valid, and parsing continues
        /// after an error, so one line can report several faults. All lookups rely on the outer
        /// static lists already being loaded.
        /// </summary>
        private class ImportRecord
        {
            // Constants
            private readonly int[] FIELD_LENGTHS = { 20, 10, 10, 20, 10, 10, 10, 10, 50, 50 };

            // Private fields
            private int m_Index;
            /// <summary>
            /// Raw line text, quoted in each error message.
            /// </summary>
            private string m_Line;

            private string m_DolgozoTorzsszama;
            private string m_MozgasTipusa;
            /// <summary>
            /// Stays In when the code is neither a direction nor an absence code.
            /// </summary>
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.In;
            private string m_MozgasIdopontja;
            /// <summary>
            /// Applies only when no timestamp field is parsed; a failed TryParseExact overwrites it
            /// with DateTime.MinValue.
            /// </summary>
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;
            private string m_TerminalAzonositoja;
            /// <summary>
            /// Grows by one newline-terminated message per error.
            /// </summary>
            private string m_ErrorText = string.Empty;
            private string m_Absence = string.Empty;
            private bool m_valid = true;

            /// <summary>
            /// Each new ImportRecord starts with this field null, so every line builds its own
            /// PortalManager.
            /// </summary>
            private PortalManager m_PortalManager;

            // Public Properties
            public int Index { get { return m_Index; } }
            public string DolgozoTorzsszama { get { return m_DolgozoTorzsszama; } }
            public string MozgasTipusa { get { return m_MozgasTipusa; } }
            public EntryMovementDirectionEnum MozgasTipusaEnum { get { return m_MozgasTipusaEnum; } }
            public string MozgasIdopontja { get { return m_MozgasIdopontja; } }
            public DateTime MozgasIdopontjaDT { get { return m_MozgasIdopontjaDT; } }
            public string TerminalAzonositoja { get { return m_TerminalAzonositoja; } }
            public string ErrorText { get { return m_ErrorText; } }
            public bool Valid { get { return m_valid; } }
            public string Absence { get {return m_Absence;}}

            // Constructor
            public ImportRecord(int index, string line)
            {
                m_Index = index;
                m_Line = line;

                // Fields are used exactly as split, without trimming, so surrounding spaces count
                // towards the lengths and the lookups.
                string[] fields = line.Split('\t');

                if (m_PortalManager == null) {
                    m_PortalManager = new PortalManager();
                }

                // A wrong field count is logged but does not stop parsing; the Length guards below
                // keep each index inside the array.
                if (fields.Length > FIELD_LENGTHS.Length) {
                    WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);
                }
                else if (fields.Length < FIELD_LENGTHS.Length) {
                    WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);
                }

                // The timestamp is parsed first because the terminal validity check below compares
                // against m_MozgasIdopontjaDT.
                if (fields.Length > 3) {
                    PutMovementDate(fields[3], "");
                }
                if (fields.Length > 1) {
                    // A code present in both dictionaries is handled as an absence. A code found
                    // in neither leaves MozgasTipusa null and writes no error, so the line can
                    // still be accepted, but Process skips it when saving.
                    if(m_PortalManager.GetMovementDirectionTypes().ContainsKey(fields[1]) && !m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(fields[1])) {
                        PutDirection(fields[1]);
                    }
                    else if(m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(fields[1])) {
                        PutAbsence(fields[1]);
                    }
                }
                
                if (fields.Length > 4) {
                    // Looks for a type-0 terminal with this code whose validity range covers the
                    // punch time, treating a missing bound as open. When none matches, only Valid
                    // is cleared and no message is added, so Process rejects the line with
                    // whatever other error text it has.
                    var terminal = m_TerminalsList.FindLast(
                        node =>
                        node.TerminalCode.ToUpper() == fields[4].ToUpper() &&
                    			(node.ValidFrom == null || m_MozgasIdopontjaDT >= node.ValidFrom) &&
                    			(node.ValidTo == null || m_MozgasIdopontjaDT <= node.ValidTo) &&
                                node.Type == 0
                        );
                    if (null == terminal)
                    {
                        m_valid = false;
                    }
                    string terminalName = string.Empty;
                    if (fields.Length > 8)
                    {
                        terminalName = fields[8];
                    }
                    PutTerminal(fields[4], terminalName);
                }

                if (fields.Length > 5)
                {
                    PutEmployeeRegistrationNumber(fields[5]);
                }
            }
            

            // Writes a log to the output file
            private void WriteError(string text, string fieldName, string value)
            {
                // Each error is formatted through the IMM_LOG_LINE resource with the 1-based line
                // number, the raw line and the message, followed by the field name and value when
                // a name is given.
                m_ErrorText += string.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if (!string.IsNullOrWhiteSpace(fieldName)) {
                    m_ErrorText += string.Format(GetText("IMM_LOG_FIELD"), fieldName, value);
                }
                m_valid = false;
                m_ErrorText += Environment.NewLine;
            }

            /// <summary>
            /// Called only for codes found among the absence codes, so an absence is always stored
            /// as an Out movement; codes longer than 20 characters are rejected.
            /// </summary>
            private void PutAbsence(string absence)
            {
                if (string.IsNullOrWhiteSpace(absence)) {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("ABSENCE"), absence);
                    return;
                }

                if (absence.Length > FIELD_LENGTHS[3]) {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("ABSENCE"), absence);
                    return;
                }
                
                m_MozgasTipusa = absence;
                m_MozgasTipusaEnum = EntryMovementDirectionEnum.Out;
                // m_Absence receives the dictionary's value for the code. Belepes and Kilepes copy
                // it onto the movement row, and Process checks it when deciding the incomplete
                // flag.
                m_PortalManager.GetMovementDirectionAbsenceCodes().TryGetValue(absence, out m_Absence);
            }

            /// <summary>
            /// Called only when the code is a known direction type. The direction's In or Out value
            /// sets the enum, and any other value blanks the code and logs an empty-field error.
            /// </summary>
            private void PutDirection(string pDirection)
            {
                MovementDirection direction;
                m_PortalManager.GetMovementDirectionTypes().TryGetValue(pDirection, out direction);
                if (direction.Direction == EntryMovementDirectionEnum.In)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.In;
                }
                else if (direction.Direction == EntryMovementDirectionEnum.Out)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Out;
                }
                else
                {
                    m_MozgasTipusa = "";
                }
                if (string.IsNullOrWhiteSpace(m_MozgasTipusa))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    return;
                }

                if (direction.Direction == EntryMovementDirectionEnum.Out)
                {
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Out;
                }
            }

            /// <summary>
            /// Stores the terminal code, then rejects empty codes, codes over 10 characters, and
            /// codes that match no terminal at all, ignoring case. Validity dates and type are
            /// checked separately in the constructor.
            /// </summary>
            private void PutTerminal(string terminalId, string terminalName)
            {
                m_TerminalAzonositoja = terminalId;

                if (string.IsNullOrWhiteSpace(m_TerminalAzonositoja)) {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }

                if (m_TerminalAzonositoja.Length > FIELD_LENGTHS[5]) {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }
				
                if (m_TerminalsList.Find(node => node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper()) == null) {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                }
            }

            /// <summary>
            /// Resolves the employee number in two steps: first the last m_OpusTorzsber row with
            /// the same HivSzszama, ignoring case, then a staff master row with that row's AzonK. A
            /// miss at either step logs the same key-does-not-exist error.
            /// </summary>
            private void PutEmployeeRegistrationNumber(string employeeOuterId)
            {
                m_DolgozoTorzsszama = employeeOuterId;

                if (string.IsNullOrWhiteSpace(m_DolgozoTorzsszama))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }
				
                if (m_DolgozoTorzsszama.Length > FIELD_LENGTHS[1]) {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

                var torzsber = m_OpusTorzsber.FindLast(
                    node => node.HivSzszama.ToUpper() == m_DolgozoTorzsszama.ToUpper()
                    );
                if (torzsber == null) {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

                if (m_OpusTorzsList.Find(node => node.AzonK == torzsber.AzonK) == null)
                {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                }
            }

            /// <summary>
            /// Parses the timestamp with the en-US "G" pattern, which is month/day/year followed by
            /// a 12-hour time with seconds and an AM or PM designator, so text without the
            /// designator fails. Text longer than 30 characters is rejected before parsing.
            /// </summary>
            private void PutMovementDate(string date, string format)
            {
                CultureInfo enusCulture = new CultureInfo("en-US");
                m_MozgasIdopontja = date;

                if (string.IsNullOrWhiteSpace(m_MozgasIdopontja)) {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }
				
                if (m_MozgasIdopontja.Length > FIELD_LENGTHS[3] + FIELD_LENGTHS[4]) {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }

                if (!DateTime.TryParseExact(m_MozgasIdopontja, "G", enusCulture, DateTimeStyles.None, out m_MozgasIdopontjaDT)) {
                    WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the cached manager once the constructor has stored it. Before that, every access
        /// builds a new manager for the resource set named after the executing assembly plus
        /// ".VTPortal".
        /// </summary>
        public static System.Resources.ResourceManager ResMan
        {
            get
            {
                if (m_ResMan != null)
                    return m_ResMan;
				
                return new System.Resources.ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal", Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// Loads every row of T through the shared session. With a field name it adds either an
        /// equality or a greater-or-equal restriction on that field; the two-day lower bounds in
        /// Process use the Ge branch.
        /// </summary>
        private IList<T> GetTable<T>(string field, object value, bool isEqual )
        {
            ICriteria criteria = m_session.CreateCriteria(typeof(T));
            if(!string.IsNullOrWhiteSpace(field))
            {
                if (isEqual)
                {
                    criteria.Add(Restrictions.Eq(field, value));
                }
                else
                {
                    criteria.Add(Restrictions.Ge(field, value));
                }
            }
            return criteria.List<T>();
        }

        // Records an entry movement

        private void Belepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            // Records an In punch only when there is an active type-0 terminal valid at the punch
            // time and a resolved staff identifier; otherwise nothing is written. If
            // FindPreviousMovement returns a row, the punch may be folded into it instead of
            // creating a new movement.
            OpusTorzsber torzsber;
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            // Also returns the staff identifier row through torzsber, which the condition below
            // requires to be non-null.
            var opusMovement = FindPreviousMovement(record, out torzsber);
            bool movementNeeded = true;
            var terminal = m_TerminalsList.FindLast(
                node =>
                    node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() &&
					(node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom) &&
					(node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo)
                    );

            // Cleared only when the previous row has no MoveIn and its day differs from the punch
            // in year, month and day alike; a new movement is then always created.
            bool idobehatarol = true;
            if (null != terminal && terminal.Status == TerminalStatusEnum.ACTIVE
                && terminal.Type == 0 && null != torzsber)
            {
                if (null != opusMovement)
                {
                    DateTime movementDate = record.MozgasIdopontjaDT;
                    if (opusMovement.MoveIn.Trim() != "")
                    {
                        // The reference time is the previous row's day plus its MoveIn. For
                        // example, with a 12-hour window an earlier entry at 07:00:00 absorbs a
                        // new entry at 15:00 (before 19:00) but not one at 20:00.
                        movementDate = DateTime.ParseExact(opusMovement.Day + opusMovement.MoveIn,
                            DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                    else
                    {
                        // With no MoveIn, the reference is the start of the stored day. All three
                        // parts must differ, so a previous-day row in the same month still goes
                        // through the window check.
                        movementDate = Helper.StringToDate(opusMovement.Day);
                        if ((movementDate.Year != record.MozgasIdopontjaDT.Year) &&
                            (movementDate.Month != record.MozgasIdopontjaDT.Month) &&
                            (movementDate.Day != record.MozgasIdopontjaDT.Day))
                        {
                            movementNeeded = true;
                            idobehatarol = false;
                        }
                    }
                    if (idobehatarol && record.MozgasIdopontjaDT < movementDate.AddHours(m_muszak_idokorlat))
                    {
                        movementNeeded = false;
                    }
                }
                HwEntryMovement movement = null;

                if (movementNeeded)
                {
                    movement = new HwEntryMovement();
                    movement.HwEntryPackage = insertPackage;
                    // Picks the last non-deleted relation for this staff member whose Belepes is
                    // on or before the punch day and whose Kilepes is empty or on or after it,
                    // comparing the day strings with string.CompareTo. Without such a relation,
                    // neither the movement nor its detail is saved.
                    movement.OpusJogviszonyber = m_OpusJogviszonybeList
                        .FindLast(node => node.OpusTorzs.AzonK == torzsber.AzonK &&
                                nap.CompareTo(node.Belepes) >= 0 &&
                                (string.IsNullOrWhiteSpace(node.Kilepes) || nap.CompareTo(node.Kilepes) <= 0));
                    movement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    movement.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    movement.MoveOut = string.Empty;
                    movement.Incomplete = incomplete;
                    // When a complete record carries an absence, the absence is copied onto the
                    // new row and its MoveOut stays empty.
                    if (string.IsNullOrEmpty(record.Absence) == false && incomplete == false)
                    {
                        movement.Absence = record.Absence;
                        movement.MoveOut = string.Empty;
                    }
                    // Only rows with a relation are saved and added to m_AddedMovements, where
                    // later lines of this file find them first.
                    if (null!= movement.OpusJogviszonyber)
                    {
                        m_session.Save(movement); 
                        m_AddedMovements.Add(movement);
                    }

                }
                else
                {
                    // When the previous row is reused, its absence is overwritten if the record
                    // carries one, and Update is called only when the punch is flagged incomplete.
                    movement = opusMovement;
                    if (string.IsNullOrEmpty(record.Absence) == false)
                    {
                        movement.Absence = record.Absence;
                    }
                    if (incomplete)
                    {
                        movement.Incomplete = true;
                        m_session.Update(movement);
                    }
                }

                // Every punch that passes the terminal and staff checks gets a detail row pointing
                // at the new or reused movement, with the code stored as both Direction and
                // DirectionType.
                var movementDetails = new HwEntryMovementDetails();
                movementDetails.HwEntryMovement = movement;
                movementDetails.HwTerminal = terminal;
                movementDetails.Direction = record.MozgasTipusa;
                movementDetails.DirectionEnum = EntryMovementDirectionEnum.In;
                movementDetails.DirectionType = record.MozgasTipusa;
                movementDetails.CheckDate = record.MozgasIdopontjaDT;
                // A new movement without a relation was never saved, so its detail is skipped too.
                if (null != movementDetails.HwEntryMovement.OpusJogviszonyber)
                {
                    m_session.Save(movementDetails); 
                }
            }
        }

        // Records an exit movement

        private void Kilepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            // Records an Out punch, including absence codes, under the same terminal and staff
            // conditions as Belepes. An exit normally closes an existing row by setting its
            // MoveOut; a new row holding only MoveOut is created when no suitable previous row
            // exists.
            OpusTorzsber torzsber;
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            var opusMovement = FindPreviousMovement(record, out torzsber);
            bool movementNeeded = true;
            var terminal = m_TerminalsList.FindLast(
                node =>
                node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() &&
					(node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom) &&
					(node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo)
                    );
            if (null != terminal && terminal.Status == TerminalStatusEnum.ACTIVE
                && terminal.Type == 0 && null != torzsber)
            {
                if (null != opusMovement)
                {
                    DateTime movementDate = record.MozgasIdopontjaDT;
                    // When the previous row has a MoveIn, an exit on the same calendar day always
                    // closes it. Otherwise the window decides: with a 12-hour window, an entry at
                    // 22:00 is closed by an exit at 06:00 the next morning but not by one at
                    // 11:00.
                    if (opusMovement.MoveIn.Trim() != "")
                    {
                        movementDate = DateTime.ParseExact(opusMovement.Day + opusMovement.MoveIn,
                            DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        if ((movementDate.Year == record.MozgasIdopontjaDT.Year) &&
                            (movementDate.Month == record.MozgasIdopontjaDT.Month) &&
                            (movementDate.Day == record.MozgasIdopontjaDT.Day))
                        {
                            movementNeeded = false;
                        }
                    }
                    else if (opusMovement.Day != nap)
                        movementDate = Helper.StringToDate(opusMovement.Day);
                    if (record.MozgasIdopontjaDT < movementDate.AddHours(m_muszak_idokorlat))
                    {
                        movementNeeded = false;
                    }
                }
                HwEntryMovement movement = null;
            
                if (movementNeeded)
                {
                    movement = new HwEntryMovement();
                    movement.HwEntryPackage = insertPackage;
                    movement.OpusJogviszonyber = m_OpusJogviszonybeList
                        .FindLast(node => node.OpusTorzs.AzonK == torzsber.AzonK &&
                                nap.CompareTo(node.Belepes) >= 0 &&
                                (string.IsNullOrWhiteSpace(node.Kilepes) || nap.CompareTo(node.Kilepes) <= 0));
                    movement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    movement.MoveIn = string.Empty;
                    movement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    movement.Incomplete = incomplete;
                    // An absence on a complete record leaves MoveOut empty, so the new row carries
                    // only the absence.
                    if (string.IsNullOrEmpty(record.Absence) == false && incomplete == false)
                    {
                        movement.Absence = record.Absence;
                        movement.MoveOut = string.Empty;
                    }
                    if (null != movement.OpusJogviszonyber)
                    {
                        m_session.Save(movement); 
                        m_AddedMovements.Add(movement);
                    }

                }
                else
                {
                    movement = opusMovement;
                    // The reused row's MoveOut is replaced by this punch, so a later exit inside
                    // the window overwrites an earlier one; Update is always called on this path.
                    movement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    if (string.IsNullOrEmpty(record.Absence) == false)
                    {
                        movement.Absence = record.Absence;
                    }
                    if (incomplete)
                    {
                        movement.Incomplete = true;
                    }
                    m_session.Update(movement);
                }
            
                // The detail records the Out direction and stores the code as DirectionType; it is
                // saved only when the movement has an employment relation.
                var movementDetails = new HwEntryMovementDetails();
                movementDetails.HwEntryMovement = movement;
                movementDetails.HwTerminal = terminal;
                movementDetails.DirectionEnum = EntryMovementDirectionEnum.Out;
                movementDetails.CheckDate = record.MozgasIdopontjaDT;
                movementDetails.DirectionType = record.MozgasTipusa;
            
                if (null != movementDetails.HwEntryMovement.OpusJogviszonyber)
                {
                    m_session.Save(movementDetails); 
                }
            }
        }



        /// <summary>
        /// Searches for an existing movement of the same staff member in this order: rows added in
        /// this run for the punch day, loaded rows for that day, rows added for the previous day,
        /// then loaded rows for the previous day. Each step takes the last match in list order. The
        /// punch day is re-read from the raw timestamp text with en-US rules and compared as
        /// yyyyMMdd, and the staff identifier found is returned through p_torzsber.
        /// </summary>
        private HwEntryMovement FindPreviousMovement(ImportRecord record, out OpusTorzsber p_torzsber)
        {
            var cultureInfo = new CultureInfo("en-US");
            var movementDate = Convert.ToDateTime(record.MozgasIdopontja, cultureInfo);
            var torzsber = m_OpusTorzsber.FindLast(
                    node => node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                    );
            p_torzsber = torzsber;
            HwEntryMovement opusMovement = null;
            opusMovement = m_AddedMovements.FindLast(
                node =>
                    node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK &&
                    node.Day == movementDate.ToString("yyyyMMdd")
                    );
            if (opusMovement == null)
            {
                opusMovement = m_MovementsList.FindLast(
                node =>
                    node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK &&
                    node.Day == movementDate.ToString("yyyyMMdd")
                    );
                if (opusMovement == null)
                {
                    opusMovement = m_AddedMovements.FindLast(
                        node =>
                        node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK &&
                        node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd")
                        );
                    if (opusMovement == null)
                    {
                        opusMovement = m_MovementsList.FindLast(
                            node =>
                            node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK &&
                            node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd")
                            );
                    }
                }
            }
            
            return opusMovement;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Opens the session used by all later queries and loads the reference tables once.
        /// Relations are limited to rows whose Torolt equals "0". The movement and detail lists are
        /// left for Process, which bounds them by the dates in the file.
        /// </summary>
        public ImportMovementTelvatoManager(string logDir)
        {
            m_ResMan = ResMan;
            m_session = DAL.DAO.Configurator.CreateSession();
            m_Packages = GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzsList = GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_TerminalsList = GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;
            m_OpusJogviszonybeList = GetTable<OpusJogviszonyber>("Torolt", "0",true) as List<OpusJogviszonyber>;
            m_OpusTorzsber = GetTable<OpusTorzsber>(null, null, false) as List<OpusTorzsber>;
            m_logDir = logDir;
        }

        #endregion

        #region Process Method

        // Processes an import file

        public ImportResultEnum Process(string fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes)
        {
            // The window, the duplicate gap and the list of added movements are reset on every
            // run, and these statics are shared across instances. Any exception outside the inner
            // try, such as the log file failing to open, ends in Failure.
            m_double_entry_minutes = double_entry_minutes;
            m_muszak_idokorlat = muszak_idokorlat;
            m_AddedMovements = new List<HwEntryMovement>();
            // The upper-cased name without its folder serves as the key for the duplicate check,
            // the file name stored on the package row, and the stem of the log file name.
            string fileNameOnly = Path.GetFileName(fileName).ToUpper();

            DateTime readingDateTime = DateTime.Now;
            // For example, an input file named moves.txt is logged to the log folder as MOVES.TXT_
            // followed by the 14-digit start time and .log.
            string logFile = string.Format(@"{0}\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, readingDateTime);
            StreamWriter sw = null;

            try {
                // The log is created fresh in UTF-8; the timestamp in its name keeps separate runs
                // apart.
                sw = new StreamWriter(logFile, false, Encoding.UTF8);
                sw.WriteLine(string.Format(GetText("IMM_START_OF_PROCESS"), readingDateTime));
                sw.WriteLine(string.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));

                // Throw back "File already imported" if the file name is in the log
                if (m_Packages.Exists(node => node.FileName.ToUpper() == fileNameOnly)) {
                    // The name is compared case-insensitively against the packages loaded by the
                    // constructor.
                    sw.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.FileAlreadyImported;
                }

                // Open the source file and read the records line-by-line
                StreamReader sr = null;
                try {
                    sr = new StreamReader(fileName, Encoding.UTF8);
                    // Lines are split only on Environment.NewLine, so a file with a different line
                    // ending arrives as a single line. Text ending in a newline yields a trailing
                    // empty element, which is counted as an empty line.
                    string[] lines = sr.ReadToEnd().Split(new string[] { Environment.NewLine },StringSplitOptions.None);

                    // First phase of the import process. Read and check import records
                    sw.WriteLine(GetText("IMM_FIRST_PHASE"));

                    int emptyLines = 0;
                    int invalidLines = 0;

                    // Read and check the import records
                    List<ImportRecord> importRecords = new List<ImportRecord>();
                    // Line numbers in the log are 1-based; blank lines are counted but not parsed.
                    for (int i = 0; i < lines.Length; i++) {
                        if (string.IsNullOrWhiteSpace(lines[i])) {
                            sw.WriteLine(string.Format(GetText("IMM_EMPTY_LINE"), i + 1));
                            emptyLines++;
                            continue;
                        }
                        ImportRecord importRecord = new ImportRecord(i + 1, lines[i]);
                        // A record is kept only when it has no error text and Valid is set. A
                        // record rejected only for lacking a dated terminal writes empty text to
                        // the log.
                        if (string.IsNullOrWhiteSpace(importRecord.ErrorText) && importRecord.Valid) {
                            importRecords.Add(importRecord);
                        }
                        else {
                            sw.Write(importRecord.ErrorText);
                            invalidLines++;
                        }
                    }
                    sw.WriteLine(string.Format(GetText("IMM_PROCESSED_LINES"), importRecords.Count, invalidLines, emptyLines, lines.Length));
                    sw.WriteLine(GetText("IMM_FIRST_PHASE"));

                    // Second phase of the import process. Write records to the database
                    if (importRecords.Count > 0) {
                        sw.WriteLine(GetText("IMM_SECOND_PHASE"));

                        // The earliest punch among the accepted records sets the lower bound for
                        // the rows loaded below.
                        var minDate = importRecords.Min(node => node.MozgasIdopontjaDT);

                        try {
                            // Details and movements are loaded from two days before that earliest
                            // punch, which covers the previous-day search in FindPreviousMovement
                            // and the stored-punch branch of the incomplete check.
                            m_MovementDetailsList = GetTable<HwEntryMovementDetails>("CheckDate",minDate.Date.AddDays(-2), false) as List<HwEntryMovementDetails>;
                            m_MovementsList = GetTable<HwEntryMovement>("Day",Helper.DateToString(minDate.Date.AddDays(-2)), false) as List<HwEntryMovement>;
                        }
                        catch (Exception ex) {
                            // A load failure returns DatabaseError before any transaction is
                            // opened.
                            sw.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            sw.WriteLine(ex.Message);
                            return ImportResultEnum.DatabaseError;
                        }

                        // Begins a transaction
                        ITransaction transaction = m_session.BeginTransaction();
                        try {
                            // Write a record in the package table
                            var package = new HwEntryPackage();
                            package.ReadingDate = Helper.DateToString(readingDateTime);
                            package.ReadingTime = Helper.TimeToString6(readingDateTime);
                            package.FileName = fileNameOnly;
                            package.ProcessedRows = lines.Length;
                            package.FailedRows = invalidLines + emptyLines;
                            package.SavedRows = importRecords.Count;
                            // The package is saved first so each new movement can reference it.
                            // ProcessedRows counts every split line, including blank ones, and
                            // FailedRows adds the blank and invalid lines together.
                            m_session.Save(package);

                            // Save the records to the database

                            foreach (var record in importRecords) {
                                // Resolved again here so that stored details of the same staff
                                // member can be matched.
                                var torzsber = m_OpusTorzsber.FindLast(
                                    node => node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                                    );

                                // A punch is incomplete when it repeats the previous punch's
                                // direction more than m_double_entry_minutes later and within the
                                // shift window, meaning the opposite punch in between is missing.
                                bool incomplete = false;
                                if (incompleteEnabled)
                                {
                                    // The comparison partner is the nearest earlier accepted line
                                    // with exactly the same employee number text; this match is
                                    // case-sensitive, unlike the lookups elsewhere.
                                    var prevRecord = importRecords.FindLast(
                                        node =>
                                            node.DolgozoTorzsszama == record.DolgozoTorzsszama &&
                                            node.Index < record.Index
                                            );
                                    if(null != prevRecord)
                                    {

                                        if (record.MozgasTipusaEnum == prevRecord.MozgasTipusaEnum)
                                        {
                                                // With a 1-minute gap and a 12-hour window: In at
                                                // 07:00 then In at 07:00:30 is ignored as a repeat,
                                                // In at 07:00 then In at 09:00 sets incomplete, and
                                                // In at 07:00 then In at 20:00 does not. Both
                                                // records must have no absence.
                                                if (record.MozgasIdopontjaDT.AddMinutes(-1 * m_double_entry_minutes).CompareTo(prevRecord.MozgasIdopontjaDT) > 0 && record.Absence.Trim() == "" && prevRecord.Absence.Trim() == "")
                                                {
                                                    if (prevRecord.MozgasIdopontjaDT.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    {
                                                        incomplete = true;
                                                    }

                                                }
                                        }
                                    }
                                    else
                                    {
                                        // With no earlier line for this employee, the last stored
                                        // detail of the staff member, in the order the query
                                        // returned them, is used instead. The same gap and window
                                        // rules apply separately to In/In and Out/Out pairs, with
                                        // no absence check.
                                        var previousMovementDetail = m_MovementDetailsList.FindLast(
                                            node =>
                                                node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.AzonK ==
                                                torzsber.AzonK
                                                );
                                        if (previousMovementDetail != null)
                                        {
                                            if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.In && previousMovementDetail.DirectionEnum == EntryMovementDirectionEnum.In)
                                            {
                                                if (record.MozgasIdopontjaDT.AddMinutes(-1*m_double_entry_minutes).CompareTo(previousMovementDetail.CheckDate) > 0)
                                                {
                                                    if (previousMovementDetail.CheckDate.Value.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    {
                                                        incomplete = true;
                                                    }
                                                }
                                            }
                                            if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Out && previousMovementDetail.DirectionEnum == EntryMovementDirectionEnum.Out)
                                            {
                                                if (record.MozgasIdopontjaDT.AddMinutes(-1*m_double_entry_minutes).CompareTo(previousMovementDetail.CheckDate) > 0)
                                                {
                                                    if (previousMovementDetail.CheckDate.Value.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    {
                                                        incomplete = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Records whose code was neither a direction nor an absence have
                                // no MozgasTipusa and are skipped; absence codes carry Out and go
                                // to Kilepes.
                                if (!string.IsNullOrEmpty(record.MozgasTipusa))
                                {
                                    if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.In)
                                    {
                                        Belepes(record, package, incomplete);
                                    }
                                    else
                                    {
                                        Kilepes(record, package, incomplete);

                                    }
                                }
                            }

                            // One commit covers the package and every movement and detail. Any
                            // exception rolls all of it back, and the run reports DatabaseError.
                            transaction.Commit();
                        }
                        catch (Exception ex) {
                            // Rollback the transaction
                            transaction.Rollback();

                            sw.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            sw.WriteLine(ex.Message);
                            return ImportResultEnum.DatabaseError;
                        }
                        sw.WriteLine(GetText("IMM_SAVED_DATA"));
                        sw.WriteLine(GetText("IMM_SECOND_PHASE"));
                    }
                    // Returns Partial whenever fewer records were accepted than there are lines,
                    // not counting one trailing blank line. For example, 10 split lines with an
                    // empty last one and 9 accepted records gives Success, while a blank line in
                    // the middle gives Partial. Split always returns at least one element, so
                    // reading the last index is valid.
                    if (importRecords.Count < lines.Length - (string.IsNullOrWhiteSpace(lines[lines.Length - 1]) ? 1 : 0)) {
                        return ImportResultEnum.Partial;
                    }
                    return ImportResultEnum.Success;
                }
                catch (Exception ex) {
                    // Any other exception while reading, parsing or outside the database try
                    // blocks is reported as FileNotFound with its message; the reader is closed in
                    // finally.
                    sw.WriteLine(GetText("IMM_OPEN_ERROR"));
                    sw.WriteLine(ex.Message);
                    return ImportResultEnum.FileNotFound;
                }
                finally {
                    if (sr != null) {
                        sr.Close();
                    }
                }
            }
            catch {
                // When the log file itself could not be opened, sw stays null and nothing is
                // logged for this run.
                return ImportResultEnum.Failure;
            }
            finally {
                if (sw != null) {
                    // The closing lines are written on every path once the log was opened,
                    // including the early returns above.
                    sw.WriteLine(string.Format(GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    sw.WriteLine("--------------------------------------------------------------------------------");
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Looks up a message for the current thread culture. If the lookup throws, the key itself
        /// is returned, so log lines still get text.
        /// </summary>
        public static string GetText(string resourceName)
        {
            try {
                return ResMan.GetString(resourceName, Thread.CurrentThread.CurrentCulture);
            }
            catch {
                return resourceName;
            }
        }

        #endregion
    }
}
