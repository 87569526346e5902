/*
 * Imports a tab-separated file of terminal movements into HwEntryMovement and
 * HwEntryMovementDetails rows. The constructor opens one NHibernate session and loads employees,
 * terminals and relationships into static lists, which ImportRecord reads while it validates each
 * line, so an instance must exist before any record is parsed. Process validates every line first,
 * then loads recent movements, and in one transaction saves a package row and passes each valid
 * record to Belepes or Kilepes. Those two either extend an earlier movement found by
 * FindPreviousMovement or create a new one, and both add a details row. Each run writes its own
 * log file.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web.Security;
using System.Resources;
using System.Threading;
using System.Web;
using System.IO;

using VTPortal.DAL.Entities;
using NHibernate;
using NHibernate.Criterion;
using System.Reflection;
using VTPortal.Enums;
using VTPortal.BLL.Entities.Zalrefen.Movement;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// All caches and the session are static, so every instance shares them and building a new
    /// instance replaces them for all.
    /// </summary>
    public class ImportMovementPennyManager : IImportMovementManager
    {
        /// <summary>
        /// Exact form of the movement-time field: four-digit year, dotted month and day, a space,
        /// an hour that may have one digit, then two-digit minutes and seconds.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy.MM.dd. H:mm:ss";
        /// <summary>
        /// Parses a stored Day string joined to a MoveIn string, so Day must hold 8 digits and
        /// MoveIn 6 for the parse to succeed.
        /// </summary>
        private const string DATE_TIME_FORMAT_DATABASE = "yyyyMMddHHmmss";
        /// <summary>
        /// The first DATE_LENGTH (10) characters of DATE_TIME_FORMAT, that is the "yyyy.MM.dd" date
        /// part.
        /// </summary>
        private static readonly string DATE_FORMAT = DATE_TIME_FORMAT.Substring(0, DATE_LENGTH);
        private const int DATE_LENGTH = 10;
        /// <summary>
        /// Filled by the constructor from ResMan; until then ResMan builds a new ResourceManager on
        /// each call.
        /// </summary>
        private static ResourceManager m_ResMan;

        /// <summary>
        /// Shift window in hours used to decide whether a record joins an earlier movement; Process
        /// overwrites this default of 12 on every call.
        /// </summary>
        private static int m_muszak_idokorlat = 12;
        /// <summary>
        /// Two records closer than this many minutes are not flagged incomplete; Process overwrites
        /// the default.
        /// </summary>
        private static int m_double_entry_minutes = 1;

        /// <summary>
        /// The one session used for every query, save and transaction; it is created in the
        /// constructor and never closed here.
        /// </summary>
        private static ISession m_session;
        /// <summary>
        /// Loaded once in the constructor; Process checks file names against it to detect a file
        /// that was already imported.
        /// </summary>
        private static List<HwEntryPackage> m_Packages;
        private static List<OpusTorzs> m_OpusTorzsList;
        private static List<HwTerminal> m_TerminalsList;
        /// <summary>
        /// Unlike the lists above, this and m_MovementsList are loaded by Process, starting two
        /// days before the earliest valid record.
        /// </summary>
        private static List<HwEntryMovementDetails> m_MovementDetailsList;
        private static List<HwEntryMovement> m_MovementsList;
        private static List<OpusJogviszonyber> m_OpusJogviszonybeList;
        private static List<OpusTorzsber> m_OpusTorzsber;
        private static string m_logDir;

        /// <summary>
        /// Movements created during the current Process call; reset at the start of each call so
        /// later records of the same file can join them.
        /// </summary>
        private static List<HwEntryMovement> m_AddedMovements;

        /// <summary>
        /// Parses and validates one line of the import file; any problem sets Valid to false, and
        /// most also append a line to ErrorText.
        /// </summary>
        private class ImportRecord
        {
            private int m_Index;
            private string m_Line;
            private string m_DolgozoTorzsszama = null;
            private string m_MozgasTipusa = null;
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.IN;
            private string m_MozgasIdopontja = null;
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;
            private string m_TerminalAzonositoja = null;
            private string m_ErrorText = string.Empty;
            private bool m_valid = true;
            private string m_Absence = string.Empty;

            /// <summary>
            /// Ten fields are expected per line; the Put methods read their length limits from this
            /// array by index.
            /// </summary>
            private readonly int[] FIELD_LENGTHS = {20, 10, 10, 20, 10, 10, 10, 10, 50, 50};

            private PortalManager m_PortalManager;

            public int Index { get { return m_Index; } }
            public string DolgozoTorzsszama { get { return m_DolgozoTorzsszama; } }
            public string MozgasTipusa { get { return m_MozgasTipusa; } }
            public EntryMovementDirectionEnum MozgasTipusaEnum { get { return m_MozgasTipusaEnum; } }
            public string MozgasIdopontja { get { return m_MozgasIdopontja; } }
            public DateTime MozgasIdopontjaDT { get { return m_MozgasIdopontjaDT; } }
            public string TerminalAzonositoja { get { return m_TerminalAzonositoja; } }
            public string ErrorText { get { return m_ErrorText; } }
            public bool Valid { get { return m_valid; } }
            public string Absence { get { return m_Absence; } }

            /// <summary>
            /// Fields used by position: [1] direction or absence code, [3] movement time, [4]
            /// terminal code, [5] employee number, [8] terminal name. The time is parsed first
            /// because the terminal check compares it with each terminal's validity window.
            /// </summary>
            public ImportRecord(int index, string line)
            {
                m_Index = index;
                m_Line = line;
                // Empty fields are kept, so positions stay fixed: "a\t\tb" gives three fields with
                // an empty middle one.
                string[] fields = line.Split(new string[] { "\t" }, StringSplitOptions.None);
                // ha nem volt bent létrehozzuk
                if (this.m_PortalManager == null)
                {
                    this.m_PortalManager = new PortalManager();
                }

                // A wrong field count is logged, but parsing goes on with the fields that exist so
                // that all errors of the line are reported.
                if (fields.Length > FIELD_LENGTHS.Length)
                {
                    WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);
                }
                else if (fields.Length < FIELD_LENGTHS.Length)
                {
                    WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);
                }

                if (fields.Length > 3)
                {
                    PutMovementDate(fields[3], "");
                }

                if (fields.Length > 1)
                {
                    // A code in the direction table but not in the absence table is a direction,
                    // and an absence code is an absence. A code in neither table sets nothing and
                    // writes no error, so the record may stay valid and Process then skips it
                    // because MozgasTipusa is empty.
                    if (this.m_PortalManager.GetMovementDirectionTypes().ContainsKey(fields[1]) && !this.m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(fields[1]))
                    {
                        PutDirection(fields[1]);
                    }
                    else if (this.m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(fields[1]))
                    {
                        PutAbsence(fields[1]);
                    }
                }
                
                if (fields.Length > 4)
                {
                    // The terminal must match the code case-insensitively, have a validity window
                    // containing the movement time and be of type ENTRY; if several match, the
                    // last in the list is used.
                    HwTerminal terminal = m_TerminalsList.FindLast(delegate(HwTerminal node) 
                    { 
                        return node.TerminalCode.ToUpper() == fields[4].ToUpper() 
                            && (node.ValidFrom == null || this.MozgasIdopontjaDT >= node.ValidFrom.Value) 
                            && (node.ValidTo == null || this.MozgasIdopontjaDT <= node.ValidTo.Value) 
                            && node.Type == (int)VTPortal.Enums.TerminalTypeEnum.ENTRY; 
                    });

                    // No text is added here, so a record rejected only by this check is counted as
                    // failed but writes an empty entry to the log.
                    if (terminal == null)
                        this.m_valid = false;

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

            /// <summary>
            /// Each call appends one line with the record index, the raw line and the message, and
            /// adds the field part only when a field name is given; several errors on one record
            /// give several log lines.
            /// </summary>
            private void WriteError(string text, string fieldName, string value) {
                m_ErrorText += String.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if (!String.IsNullOrWhiteSpace(fieldName)) {
                    m_ErrorText += String.Format(GetText("IMM_LOG_FIELD"), fieldName, value);
                }
                m_valid = false;
                m_ErrorText += Environment.NewLine;
            }

            /// <summary>
            /// Absences are limited to FIELD_LENGTHS[3] (20) characters and are always treated as
            /// OUT, so Process sends them to Kilepes; m_Absence receives the value mapped to the
            /// code in the absence table.
            /// </summary>
            private void PutAbsence(string absence)
            {
                if (String.IsNullOrWhiteSpace(absence))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("ABSENCE"), absence);
                    return;
                }

                if (absence.Length > FIELD_LENGTHS[3])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("ABSENCE"), absence);
                    return;
                }

                m_MozgasTipusa = absence;
                m_MozgasTipusaEnum = EntryMovementDirectionEnum.OUT;

                // The constructor calls this only for codes found in the absence table, so the
                // lookup finds a value.
                this.m_PortalManager.GetMovementDirectionAbsenceCodes().TryGetValue(absence, out m_Absence);
            }

            /// <summary>
            /// The constructor calls this only for codes found in the direction table. A direction
            /// that is neither IN nor OUT clears MozgasTipusa and is reported as an empty field.
            /// </summary>
            private void PutDirection(string pDirection)
            {
                MovementDirection direction;
                this.m_PortalManager.GetMovementDirectionTypes().TryGetValue(pDirection, out direction);

                if (direction.Direction == VTPortal.Enums.EntryMovementDirectionEnum.IN)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.IN;
                }
                else if (direction.Direction == VTPortal.Enums.EntryMovementDirectionEnum.OUT)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.OUT;
                }
                else 
                {
                    m_MozgasTipusa = "";
                }
                if (String.IsNullOrWhiteSpace(m_MozgasTipusa))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    return;
                }
                if (direction.Direction == VTPortal.Enums.EntryMovementDirectionEnum.OUT)
                {
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.OUT;
                }
            }

            /// <summary>
            /// The identifier is limited to FIELD_LENGTHS[5] (10) characters. This lookup ignores
            /// validity dates and terminal type, so a code that exists only outside its window gets
            /// no error text here, but the constructor's stricter check still marks the record
            /// invalid.
            /// </summary>
            private void PutTerminal(string terminalId, string terminalName) {
                m_TerminalAzonositoja = terminalId;
                if (String.IsNullOrWhiteSpace(m_TerminalAzonositoja)) {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }
                if (m_TerminalAzonositoja.Length > FIELD_LENGTHS[5])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }
                HwTerminal terminal = m_TerminalsList.Find(delegate(HwTerminal node) { return node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper(); });

                if (terminal == null)
                {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                }

            }

            /// <summary>
            /// The employee number is limited to FIELD_LENGTHS[1] (10) characters. It must match
            /// some OpusTorzsber.HivSzszama case-insensitively, and that row's AzonK must also
            /// appear in the OpusTorzs list.
            /// </summary>
            private void PutEmployeeRegistrationNumber(string employeeOuterId) {
                m_DolgozoTorzsszama = employeeOuterId;

                if (String.IsNullOrWhiteSpace(m_DolgozoTorzsszama)) {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }
                if (m_DolgozoTorzsszama.Length > FIELD_LENGTHS[1])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

                OpusTorzsber torzsber =  m_OpusTorzsber.FindLast(delegate(OpusTorzsber node) { return node.HivSzszama.ToUpper() == m_DolgozoTorzsszama.ToUpper(); });

                if (torzsber == null)
                {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }
                if (  !m_OpusTorzsList.Exists(delegate(OpusTorzs node) { return node.AzonK == torzsber.AzonK;}))
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                
            }

            /// <summary>
            /// The value may have up to FIELD_LENGTHS[3] + FIELD_LENGTHS[4] = 30 characters and
            /// must match DATE_TIME_FORMAT exactly under en-US culture. On a failed parse,
            /// TryParseExact sets MozgasIdopontjaDT to DateTime.MinValue, but the record is already
            /// invalid by then.
            /// </summary>
            private void PutMovementDate(string date, string format) {
                CultureInfo culture_enUS = new CultureInfo("en-US");
                m_MozgasIdopontja = date;
                if (String.IsNullOrWhiteSpace(m_MozgasIdopontja)) {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }
                if (m_MozgasIdopontja.Length > FIELD_LENGTHS[3] + FIELD_LENGTHS[4])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }
                if (!DateTime.TryParseExact(m_MozgasIdopontja, DATE_TIME_FORMAT, culture_enUS, DateTimeStyles.None, out m_MozgasIdopontjaDT))
                {
                    WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the cached manager if there is one, otherwise a new one whose base name is the
        /// assembly name plus ".VTPortal"; the getter never stores what it creates.
        /// </summary>
        public static ResourceManager ResMan
        {
            get
            {
                if (m_ResMan != null)
	            {
		            return m_ResMan;
	            }
                return new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal", Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// With a blank field name this returns every row of T. Otherwise it adds one restriction:
        /// equality when isEqual is true, else greater than or equal. Callers cast the result with
        /// "as", which gives null if the returned list is not a List&lt;T&gt;.
        /// </summary>
        private IList<T> GetTable<T>(string field, object value, bool isEqual)
        {
            ICriteria crit = m_session.CreateCriteria(typeof(T));

            if (!string.IsNullOrWhiteSpace(field))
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
        
        /// <summary>
        /// Handles an IN record. Nothing is written unless the terminal valid at the movement time
        /// is ACTIVE and of type ENTRY and the employee was found. The record joins the earlier
        /// movement when it falls within m_muszak_idokorlat hours of that movement's start;
        /// otherwise a new movement is opened.
        /// </summary>
        private void Belepes(ImportRecord record, HwEntryPackage insertPackage, Boolean incomplete) 
        {
            OpusTorzsber torzsber;
            HwEntryMovement previousmovement = FindPreviousMovement(record, out torzsber);
            Boolean emptyDay = true;
            HwTerminal terminal = m_TerminalsList.FindLast(delegate(HwTerminal node) 
            {
                return  node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper()
                    && (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value)
                    && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value);
            });
            Boolean needNewMovement = true;

            if (terminal != null && terminal.Status == VTPortal.Enums.TerminalStatusEnum.ACTIVE && terminal.Type == (int)VTPortal.Enums.TerminalTypeEnum.ENTRY && torzsber != null)
            {
                if (previousmovement != null)
                {
                    DateTime movementdate = record.MozgasIdopontjaDT;
                    // With a MoveIn, the earlier movement starts at Day plus MoveIn; without one
                    // it starts at midnight of Day.
                    if (previousmovement.MoveIn.Trim() != "")
                    {
                        movementdate = DateTime.ParseExact(previousmovement.Day + previousmovement.MoveIn, DATE_TIME_FORMAT_DATABASE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                    }
                    else
                    {
                        movementdate = Helper.StringToDate((previousmovement.Day));
                        // emptyDay is cleared only when the year, the month and the day of the
                        // earlier movement all differ from the record's, and a cleared emptyDay
                        // forces a new movement.
                        if ((movementdate.Year != record.MozgasIdopontjaDT.Year) && (movementdate.Month != record.MozgasIdopontjaDT.Month) && (movementdate.Day != record.MozgasIdopontjaDT.Day))
                        {
                            needNewMovement = true;
                            emptyDay = false;
                        }                            
                    }
                    // Example: an earlier MoveIn at 22:00 with a limit of 12 hours; an IN at 06:00
                    // the next day is 8 hours later, so it joins that movement and no new one is
                    // made.
                    if (emptyDay && record.MozgasIdopontjaDT < movementdate.AddHours(m_muszak_idokorlat))
                    {
                        needNewMovement = false;
                    }
                }
                HwEntryMovement movement = null;
                
                if (needNewMovement)
                {
                    movement = new HwEntryMovement();
                    movement.HwEntryPackage = insertPackage;
                    string nap = Helper.DateToString(record.MozgasIdopontjaDT);

                    // The relationship chosen is the last one for this employee whose Belepes is
                    // on or before the day and whose Kilepes is blank or on or after it. The
                    // comparison is done on strings, so it depends on the stored values sorting
                    // the same way as the dates.
                    movement.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(delegate(OpusJogviszonyber node) { return (node.OpusTorzs.AzonK == torzsber.AzonK) && (nap.CompareTo(node.Belepes) >= 0) && (string.IsNullOrWhiteSpace(node.Kilepes) || (nap.CompareTo(node.Kilepes) <= 0)); });
                    movement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    movement.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    movement.MoveOut = string.Empty;
                    movement.Incomplete = incomplete;
                    // An absence on a complete record sets Absence and keeps MoveOut empty.
                    if (!String.IsNullOrEmpty(record.Absence) && (!incomplete))
                    {                        
                        movement.Absence = record.Absence;
                        movement.MoveOut = string.Empty;
                    }
                    // Without a matching relationship the movement is neither saved nor
                    // remembered, and the details row below is skipped as well.
                    if (movement.OpusJogviszonyber != null)
                    {
                        m_session.Save(movement);
                        m_AddedMovements.Add(movement);
                    }
                }
                else
                {
                    // Joining keeps the earlier movement's times; Update is called here only when
                    // the record is flagged incomplete.
                    movement = previousmovement;
                    if (!String.IsNullOrEmpty(record.Absence))
                    {
                        movement.Absence = record.Absence;
                    }
                    if (incomplete)
                    {
                        movement.Incomplete = true;
                        m_session.Update(movement);
                    }
                }

                HwEntryMovementDetails details = new HwEntryMovementDetails();
                details.HwEntryMovement = movement;
                details.HwTerminal = terminal;
                details.Direction = record.MozgasTipusa;
                // Direction and DirectionType both hold the raw code from the file, while
                // DirectionEnum is fixed to IN in this method.
                details.DirectionEnum = VTPortal.Enums.EntryMovementDirectionEnum.IN;
                details.DirectionType = record.MozgasTipusa;
                
                details.CheckDate = record.MozgasIdopontjaDT;

                if (details.HwEntryMovement.OpusJogviszonyber != null)
                {
                    {
                        
                            m_session.Save(details);
                        
                    }
                }
            }
        }

        /// <summary>
        /// Handles an OUT record, including absences, with the same terminal and employee checks as
        /// Belepes. It joins the earlier movement when the record is on the same calendar day as
        /// that movement's start or less than m_muszak_idokorlat hours after it; otherwise it opens
        /// a new movement holding only MoveOut.
        /// </summary>
        private void Kilepes(ImportRecord record, HwEntryPackage insertPackage, Boolean incomplete)
        {
            OpusTorzsber torzsber;
            HwEntryMovement previousmovement = FindPreviousMovement(record, out torzsber);
            HwTerminal terminal = m_TerminalsList.FindLast(delegate(HwTerminal node)
            {
                return node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper()
                    && (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value)
                    && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value);
            });    
            Boolean needNewMovement = true;
            DateTime movementdate = record.MozgasIdopontjaDT;

            if (terminal != null && terminal.Status == VTPortal.Enums.TerminalStatusEnum.ACTIVE && terminal.Type == (int)VTPortal.Enums.TerminalTypeEnum.ENTRY && torzsber != null)
            {
                if (previousmovement != null)
                {
                    if (previousmovement.MoveIn.Trim() != "")
                    {
                        movementdate = DateTime.ParseExact(previousmovement.Day + previousmovement.MoveIn, DATE_TIME_FORMAT_DATABASE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                    }
                    else
                    {
                        movementdate = Helper.StringToDate(previousmovement.Day);
                    }
                    if ((movementdate.Year == record.MozgasIdopontjaDT.Year) && (movementdate.Month == record.MozgasIdopontjaDT.Month) && (movementdate.Day == record.MozgasIdopontjaDT.Day))
                    {
                        needNewMovement = false;
                    }
                    // Example: a MoveIn at 22:00 and an OUT at 07:00 the next day with a 12-hour
                    // limit is 9 hours later, so MoveOut is set on the movement whose Day is the
                    // earlier day.
                    if (record.MozgasIdopontjaDT < movementdate.AddHours(m_muszak_idokorlat))
                    {
                        needNewMovement = false;
                    }
                }

                HwEntryMovement movement = null;

                if (needNewMovement)
                {
                    movement = new HwEntryMovement();
                    movement.HwEntryPackage = insertPackage;
                    string nap = Helper.DateToString(record.MozgasIdopontjaDT);

                    movement.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(delegate(OpusJogviszonyber node) { return (node.OpusTorzs.AzonK == torzsber.AzonK) && (nap.CompareTo(node.Belepes) >= 0) && (string.IsNullOrWhiteSpace(node.Kilepes) || (nap.CompareTo(node.Kilepes) <= 0)); });
                    movement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    movement.MoveIn = string.Empty;
                    movement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    movement.Incomplete = incomplete;
                    if (!String.IsNullOrEmpty(record.Absence) && (!incomplete))
                    {
                        movement.Absence = record.Absence;
                        // For an absence on a complete record the OUT time is not stored, so the
                        // new movement has neither MoveIn nor MoveOut.
                        movement.MoveOut = string.Empty;
                    }
                    if (movement.OpusJogviszonyber != null)
                    {
                        m_session.Save(movement);
                        m_AddedMovements.Add(movement);
                    }
                }
                else
                {
                    movement = previousmovement;
                    // Each OUT that joins a movement overwrites MoveOut, so the last such record
                    // in file order sets the stored time.
                    movement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    if (!String.IsNullOrEmpty(record.Absence))
                    {
                        movement.Absence = record.Absence;
                    }
                    if (incomplete)
                    {
                        movement.Incomplete = true;
                    }

                    m_session.Update(movement);
                }
               
                // One details row is added per record, even when it joined an earlier movement, so
                // a movement's details list every check at its terminals.
                HwEntryMovementDetails details = new HwEntryMovementDetails();
                details.HwEntryMovement = movement;
                details.HwTerminal = terminal;
                details.DirectionEnum  = VTPortal.Enums.EntryMovementDirectionEnum.OUT;
                details.CheckDate = record.MozgasIdopontjaDT;
                details.DirectionType = record.MozgasTipusa;

                if (details.HwEntryMovement.OpusJogviszonyber != null)
                {
                    {
                        m_session.Save(details);
                    }
                }
            }
            
        }

        /// <summary>
        /// A rekord előtt bejött már valamelyik???
        /// </summary>
        private HwEntryMovement FindPreviousMovement(ImportRecord record, out OpusTorzsber p_torzsber)
        {
            // Searches movements created in this run before loaded ones, first on the record's own
            // day and then on the day before, and takes the last match in each list. The employee
            // row found here is also returned through p_torzsber for the caller's checks.
            CultureInfo culture_enUS = new CultureInfo("en-US");
            DateTime movementDate = Convert.ToDateTime(record.MozgasIdopontja, culture_enUS);
            OpusTorzsber torzsber = m_OpusTorzsber.FindLast(delegate(OpusTorzsber node) { return (node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()); });
            p_torzsber = torzsber;
            HwEntryMovement movement;

            // m_AddedMovements only receives movements that have a relationship, which this lambda
            // dereferences.
            movement = m_AddedMovements.FindLast(delegate(HwEntryMovement node) { return node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == movementDate.ToString("yyyyMMdd"); });

            if (movement == null)
            {
                movement = m_MovementsList.FindLast(delegate(HwEntryMovement node) { return node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == movementDate.ToString("yyyyMMdd"); });
            }

            if (movement == null)
            {
                movement = m_AddedMovements.FindLast(delegate(HwEntryMovement node) { return node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd"); });
            }
            if (movement == null)
            {
                movement = m_MovementsList.FindLast(delegate(HwEntryMovement node) { return node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd"); });
            }
            
            return movement;
        }

        /// <summary>
        /// The session must exist before the GetTable calls. Relationships are loaded only where
        /// Torolt equals "0"; the other tables are loaded in full.
        /// </summary>
        public ImportMovementPennyManager(string logDir)
        {            
            m_ResMan = ResMan;
            m_session = VTPortal.DAL.DAO.Configurator.CreateSession();            

            m_Packages = GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzsList = GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_TerminalsList = GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;
            m_OpusJogviszonybeList = GetTable<OpusJogviszonyber>("Torolt", "0", true) as List<OpusJogviszonyber>;
            m_OpusTorzsber = GetTable<OpusTorzsber>(null, null, false) as List<OpusTorzsber>;
            m_logDir = logDir;
        }

        /// <summary>
        /// Phase one turns each non-blank line into an ImportRecord and logs the rejected ones.
        /// Phase two loads recent movements, then in one transaction saves a package row and passes
        /// each valid record to Belepes or Kilepes. Blank lines, rejected lines and skipped records
        /// lower the result to OK_WITH_ERROR; a database failure rolls back the whole file.
        /// </summary>
        public ImportResultEnum Process(string fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes)
        {
            m_double_entry_minutes = double_entry_minutes;

            m_muszak_idokorlat = muszak_idokorlat;

            m_AddedMovements = new List<HwEntryMovement>();

            // The name is upper-cased so that comparisons with stored package names ignore case.
            string fileNameOnly = Path.GetFileName(fileName).ToUpper();
            DateTime startTime = DateTime.Now;
            // The log is named "<logDir>\<FILE NAME>_<start time as yyyyMMddHHmmss>.log"; starting
            // two runs of the same file within the same second makes them write to the same log
            // name.
            string logFileName = string.Format("{0}\\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, startTime);
            StreamWriter log = null;
            try
             {
                log = new StreamWriter(logFileName, false, Encoding.UTF8);
                log.WriteLine(string.Format(GetText("IMM_START_OF_PROCESS"), startTime));
                log.WriteLine(string.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));
                // Compared with the package list loaded by the constructor; if the file was
                // already imported, nothing is read.
                if (m_Packages.Exists(delegate(HwEntryPackage node) { return node.FileName.ToUpper() == fileNameOnly; }))
                {
                    log.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.ALREADY_IMPORTED;
                }
                StreamReader reader = null;
                try
                {
                    reader = new StreamReader(fileName, Encoding.UTF8);
                    // Rows are split on Environment.NewLine, so a trailing line break produces a
                    // final empty row that is counted as empty.
                    string[] rows = reader.ReadToEnd().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    log.WriteLine(GetText("IMM_FIRST_PHASE"));
                    int failedRows = 0;
                    int empyRows = 0;
                    List<ImportRecord> validRecords = new List<ImportRecord>();
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (String.IsNullOrWhiteSpace(rows[i]))
                        {
                            log.WriteLine(string.Format(GetText("IMM_EMPTY_LINE"), i + 1));
                            empyRows++;
                            continue;
                        }
                        // Row numbers in records and in the log start at 1.
                        ImportRecord record = new ImportRecord(i + 1, rows[i]);
                        if (string.IsNullOrWhiteSpace(record.ErrorText) && record.Valid)
                        {
                            validRecords.Add(record);
                            continue;
                        }
                        log.Write(record.ErrorText);
                        failedRows++;
                    }
                    log.WriteLine(String.Format(GetText("IMM_PROCESSED_LINES"), validRecords.Count, failedRows, empyRows, rows.Length));
                    // The same text key marks both the start and the end of phase one.
                    log.WriteLine(GetText("IMM_FIRST_PHASE"));

                    if (validRecords.Count > 0)
                    {
                        log.WriteLine(GetText("IMM_SECOND_PHASE"));
                        
                        //validálás után kérdezzük le a szükséges napokat, ami minimum a legkorábbi rekord dátuma előtti nap
                        DateTime minDate = validRecords.Min(node => node.MozgasIdopontjaDT);
                        try
                        {
                            // Example: if the earliest valid record is on day D, movements and
                            // details are loaded from day D-2 at midnight, which covers the
                            // previous-day lookup in FindPreviousMovement.
                            m_MovementDetailsList = GetTable<HwEntryMovementDetails>("CheckDate", minDate.Date.AddDays(-2), false) as List<HwEntryMovementDetails>;
                            m_MovementsList = GetTable<HwEntryMovement>("Day", Helper.DateToString(minDate.Date.AddDays(-2)), false) as List<HwEntryMovement>;
                        }
                        catch (Exception ex)
                        {
                            log.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            log.WriteLine(ex.Message);
                            return ImportResultEnum.DATABASE_FAILURE;
                        }
                        ITransaction transaction = m_session.BeginTransaction();
                        try {
                            HwEntryPackage insertPackage = new HwEntryPackage();
                            insertPackage.ReadingDate = Helper.DateToString(startTime);
                            insertPackage.ReadingTime = Helper.TimeToString6(startTime);
                            insertPackage.FileName = fileNameOnly;
                            // ProcessedRows counts every row, blank ones included; FailedRows adds
                            // rejected and blank rows together.
                            insertPackage.ProcessedRows = rows.Length;
                            insertPackage.FailedRows = failedRows + empyRows;
                            insertPackage.SavedRows = validRecords.Count;
                            m_session.Save(insertPackage);

                            foreach (ImportRecord record in validRecords)
                            {
                                // Used only by the database fallback below to find the employee's
                                // last stored check.
                                OpusTorzsber torzsber = m_OpusTorzsber.FindLast(delegate(OpusTorzsber node) { return (node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()); });

                                bool incompleteMovement = false;

                                if (incompleteEnabled)
                                {
                                    //ha van előző rekord listában
                                    ImportRecord prev = validRecords.FindLast(delegate(ImportRecord node) { return (node.DolgozoTorzsszama == record.DolgozoTorzsszama) && (node.Index < record.Index); });

                                    if (prev != null)
                                    {
                                        //ha ugyanaz a mozgástipus
                                        if (record.MozgasTipusaEnum == prev.MozgasTipusaEnum)
                                        {
                                            // Example: IN at 08:00 and IN again at 08:05 with a
                                            // 1-minute setting and a 12-hour shift limit: 08:04 is
                                            // after 08:00 and 08:00 plus 12 hours is not before
                                            // 08:05, so the second record is flagged incomplete.
                                            // Two INs within one minute are not flagged, and
                                            // neither are records that carry an absence.
                                            if (((record.MozgasIdopontjaDT.AddMinutes((double)(-1 * m_double_entry_minutes))).CompareTo(prev.MozgasIdopontjaDT) > 0) && (record.Absence.Trim() == "") && (prev.Absence.Trim() == ""))
                                            {
                                                //műszak választás alapján
                                                if ((prev.MozgasIdopontjaDT.AddHours(muszak_idokorlat)).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                {
                                                    incompleteMovement = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //ha listából nem lehetett lekérdezni, akkor adatbázisból 
                                        HwEntryMovementDetails lastDetails = m_MovementDetailsList.FindLast(delegate(HwEntryMovementDetails node) { return node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK; });

                                        if (lastDetails != null)
                                        {
                                            //bejövetel és utolsó bejegyzés bejövetel
                                            if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.IN)
                                            {
                                                if ((lastDetails.DirectionEnum == EntryMovementDirectionEnum.IN) && (record.MozgasIdopontjaDT.AddMinutes((double)(-1 * m_double_entry_minutes))).CompareTo(lastDetails.CheckDate) > 0)
                                                {
                                                    //műszak választás alapján
                                                    if ((lastDetails.CheckDate.Value.AddHours(muszak_idokorlat)).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    {
                                                        incompleteMovement = true;
                                                    }
                                                }
                                            }
                                            else if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.OUT)
                                            {
                                                if ((lastDetails.DirectionEnum == EntryMovementDirectionEnum.OUT) && (record.MozgasIdopontjaDT.AddMinutes((double)(-1 * m_double_entry_minutes))).CompareTo(lastDetails.CheckDate) > 0)
                                                {
                                                    //műszak választás alapján
                                                    if ((lastDetails.CheckDate.Value.AddHours(muszak_idokorlat)).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    {
                                                        incompleteMovement = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Records without a direction code are skipped here but still
                                // counted in SavedRows.
                                if (!String.IsNullOrEmpty(record.MozgasTipusa))
                                {
                                    if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.IN) 
                                    {
                                        Belepes(record, insertPackage, incompleteMovement);
                                    }
                                    else
                                    {
                                        Kilepes(record, insertPackage, incompleteMovement);
                                    }
                                }

                                
                            }
                            // A single commit covers the package and every movement; any exception
                            // inside the loop rolls all of it back.
                            transaction.Commit();
                        } catch (Exception ex) {
                            transaction.Rollback();
                            log.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            log.WriteLine(ex.Message);
                            return ImportResultEnum.DATABASE_FAILURE;
                        }
                        log.WriteLine(GetText("IMM_SAVED_DATA"));
                        log.WriteLine(GetText("IMM_SECOND_PHASE"));
                    }

                    
                    // Example: 5 rows where only the last one is blank and 4 are valid gives 4 <
                    // 4, which is false, so the result is OK. A blank row anywhere else counts
                    // against the result.
                    if (validRecords.Count < rows.Length - (String.IsNullOrWhiteSpace(rows[rows.Length - 1]) ? 1 : 0))
                    {
                        return ImportResultEnum.OK_WITH_ERROR;
                    }
                    return ImportResultEnum.OK;
                }
                catch (Exception ex)
                {
                    log.WriteLine(GetText("IMM_OPEN_ERROR"));
                    log.WriteLine(ex.Message);
                    return ImportResultEnum.FILE_ERROR;
                }
                finally {
                    if (reader != null) {
                        reader.Close();
                    }
                }
            } catch {
                return ImportResultEnum.UNKNOWN_ERROR;
            } finally {
                if (log != null) {
                    log.WriteLine(String.Format(GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    log.WriteLine("--------------------------------------------------------------------------------");
                    log.Close();
                }
            }
            
        }
        /// <summary>
        /// Looks the key up for the current thread's culture; only an exception, such as a missing
        /// resource file, makes it return the key itself.
        /// </summary>
        public static string GetText(string resourceName)
        {
            try {
                return ResMan.GetString(resourceName, Thread.CurrentThread.CurrentCulture);
            } catch {
                return resourceName;
            }
        }
    }
}
