/*
 * Imports a semicolon-separated file of terminal movement lines into the entry-movement tables
 * through NHibernate. The constructor opens a session and caches reference tables in static lists.
 * Process then reads the whole file and builds an ImportRecord per nonblank line to validate and
 * classify it, logging rejected lines. In a second phase, inside one transaction, it saves a
 * package row and hands each valid record to Belepes or Kilepes. Those two methods use
 * FindPreviousMovement to decide whether a record extends an existing daily header or opens a new
 * one, and they add one detail row per movement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VTPortal.DAL.Entities;
using Criterion = NHibernate.Criterion;
using VTPortal.Enums;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Threading;
using VTPortal.BLL.Entities.Zalrefen.Movement;
using VTPortal.DAL.DAO;
using NHibernate;
using System.Globalization;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Keeps its data in static fields, so every instance shares one session and one set of cached
    /// lists. Build the manager first, because ImportRecord and Process read those lists, then call
    /// Process once per file.
    /// </summary>
    public class ImportMovementSysManager : IImportMovementManager
    {

        /// <summary>
        /// Filled by the constructor through the ResMan getter. Until then, each read of ResMan
        /// creates a new ResourceManager instead of returning a stored one.
        /// </summary>
        private static ResourceManager m_ResMan;
        /// <summary>
        /// The resource base name is the executing assembly's name followed by ".VTPortal", looked
        /// up in that same assembly.
        /// </summary>
        public static ResourceManager ResMan
        {
            get { if (m_ResMan == null)
                return new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal", Assembly.GetExecutingAssembly());
                else return m_ResMan;
            }
        }

        /// <summary>
        /// Shift window in hours. A movement that falls within this many hours after the previous
        /// one of the same header joins it instead of opening a new header. Each Process call
        /// replaces the default of 12.
        /// </summary>
        private static int m_muszak_idokorlat = 12;
        /// <summary>
        /// Minimum gap in minutes between two same-direction movements of one employee before the
        /// later one can be flagged incomplete. Each Process call replaces it.
        /// </summary>
        private static int m_double_entry_minutes = 1;

       
        /// <summary>
        /// Format of the movement time in the import file. It is parsed with en-US culture, and the
        /// single H accepts an hour without a leading zero.
        /// </summary>
        const string DATE_TIME_FORMAT = "yyyy.MM.dd. H:mm:ss";
        /// <summary>
        /// Format used to rebuild a stored header's time from its Day text (yyyyMMdd) followed by
        /// its MoveIn text (HHmmss), 14 characters in all.
        /// </summary>
        const string DATE_TIME_FORMAT_DATABASE = "yyyyMMddHHmmss";
        const string DATE_FORMAT = "yyyyMMdd";
        /// <summary>
        /// Length of the "yyyy.MM.dd" prefix of the file's time text. FindPreviousMovement cuts the
        /// raw text to this length to get the day part.
        /// </summary>
        const int DATE_LENGTH = 10;

        /// <summary>
        /// All of these are static. Constructing another instance replaces the session and the
        /// lists for every instance.
        /// </summary>
        private static ISession m_session;
        /// <summary>
        /// Loaded once in the constructor. Process reads it to refuse a file whose name was already
        /// imported.
        /// </summary>
        private static List<HwEntryPackage> m_Packages;
        private static List<OpusTorzs> m_OpusTorzsList;
        private static List<HwTerminal> m_TerminalsList;
        /// <summary>
        /// Loaded by Process in the second phase, holding only details from two days before the
        /// earliest valid movement onward. Process reads it for duplicate-direction checks against
        /// movements already in the database.
        /// </summary>
        private static List<HwEntryMovementDetails> m_MovementDetailsList;
        /// <summary>
        /// Loaded alongside the details list. It must be filled before Belepes or Kilepes run,
        /// because FindPreviousMovement searches it. Headers saved during the current run are not
        /// in it.
        /// </summary>
        private static List<HwEntryMovement> m_MovementsList;
        private static List<OpusJogviszonyber> m_OpusJogviszonybeList;
        private static List<OpusTorzsber> m_OpusTorzsber;

        private static String m_logDir;

        /// <summary>
        /// Headers saved during the current Process call, reset at its start. FindPreviousMovement
        /// searches this list before the database list so that movements of one file chain onto
        /// each other.
        /// </summary>
        private static List<HwEntryMovement> m_AddedMovements;

        /// <summary>
        /// Loads every row of entity T when field is blank. Otherwise it adds one restriction:
        /// equality when isEqual is true, and greater-or-equal when it is false. For example,
        /// ("CheckDate", d, false) returns the rows with CheckDate on or after d.
        /// </summary>
        private IList<T> GetTable<T>(String field, object value, bool isEqual)
        {
            ICriteria criteria = m_session.CreateCriteria(typeof(T));
            if (!String.IsNullOrWhiteSpace(field)) {
                if (isEqual) {
                    criteria.Add(Criterion.Restrictions.Eq(field, value));
                }
                else {
                    criteria.Add(Criterion.Restrictions.Ge(field, value));
                }
            }
            return criteria.List<T>();
        }

        /// <summary>
        /// Parses and validates one file line against the cached terminal and employee lists. It
        /// exposes the outcome as Valid, ErrorText and ServiceEvent, and Process decides from these
        /// whether the line is saved, logged or counted.
        /// </summary>
        private class ImportRecord
        {
            private int m_Index;
            private String m_Line;

            private String m_DolgozoTorzsszama;
            private String m_MozgasTipusa;
            /// <summary>
            /// Stays Belepes unless a direction or absence assigns Kilepes.
            /// </summary>
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.Belepes;
            private String m_MozgasIdopontja;
            /// <summary>
            /// Keeps today's date when the time field is missing or empty. A failed parse replaces
            /// it with DateTime.MinValue through TryParseExact's out parameter.
            /// </summary>
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;
            private String m_TerminalAzonositoja;
            private String m_ErrorText = String.Empty;
            private String m_Absence = String.Empty;
            private bool m_valid = true;
            private PortalManager m_PortalManager;

            /// <summary>
            /// True when the direction key is unknown or maps to neither direction. Process counts
            /// such lines as service events before looking at their errors.
            /// </summary>
            private bool m_serviceEvent = false;

            public int Index
            {
                get { return m_Index; }
            }

            public String DolgozoTorzsszama
            {
                get { return m_DolgozoTorzsszama; }
            }

            public String MozgasTipusa
            {
                get { return m_MozgasTipusa; }
            }

            public EntryMovementDirectionEnum MozgasTipusaEnum
            {
                get { return m_MozgasTipusaEnum; }
            }

            public String MozgasIdopontja
            {
                get { return m_MozgasIdopontja; }
            }

            public DateTime MozgasIdopontjaDT
            {
                get { return m_MozgasIdopontjaDT; }
            }

            public String TerminalAzonositoja
            {
                get { return m_TerminalAzonositoja; }
            }

            public String ErrorText
            {
                get { return m_ErrorText; }
            }

            public bool Valid
            {
                get {return m_valid; }
            }


            public String Absence {
                get { return m_Absence; }
            }

            public bool ServiceEvent
            {
                get { return m_serviceEvent; }
            }


            /// <summary>
            /// The entry count, 15, fixes how many fields a line must have. Entries 0, 3, 4 and 7
            /// also serve as maximum lengths for the terminal, absence, employee and time values.
            /// </summary>
            private readonly int[] FIELD_LENGTHS =
            {
                10, //0TERMINALAZON
                50, //1TERMINALNEV
                10, //2BELKULETIP
                50, //3BELKULETIPNEV
                10, //4DOLGKOD
                50, //5DOLGNEV
                10, //6ALAPKOD
                20, //7NAPIIDOUNIX
                10, //8LOGSORSZ
                1,  //9MOZGASIRANY
                50, //10MOZGASIRANYIDO
                5,  //11ALAPITASHELYE
                10, //12OUTERID
                50, //13
                20  //14NAPIIDO  
            };

            /// <summary>
            /// Each step records errors and keeps going, so one line can collect several messages.
            /// Process only looks at the combined result.
            /// </summary>
            public ImportRecord(int index, String line)
            {
                m_Index = index;
                m_Line = line;
                
                // StringSplitOptions.None keeps empty fields, so "a;;b" yields three fields and
                // the field positions stay fixed.
                var fields = line.Split(new string[] { ";" }, StringSplitOptions.None);

                // Always true here, since the field starts null in each new record, so every
                // record gets its own PortalManager.
                if (m_PortalManager == null) m_PortalManager = new PortalManager();

                // AMennyiben több, mint a kötelező mező, hiba
                if (fields.Length > FIELD_LENGTHS.Length)
                    WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);
                else
                    // AMennyiben kevesebb, mint a kötelező mező, hiba
                    if (fields.Length < FIELD_LENGTHS.Length)
                    WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);

                // A mozgásos irány meghatározása
                if (fields.Length > 9)
                {
                    // The direction lookup key is field 2 with field 9 appended as text; for
                    // instance "A7" and "K" give "A7K". It is only built when at least 10 fields
                    // exist. With fewer fields the record is never a service event.
                    String BelKuleTip = fields[2] + fields[9];

                    // An unknown key makes the line a service event. Process then counts it as
                    // such even if the field-count check already wrote an error.
                    if(m_PortalManager.GetMovementDirectionTypes().ContainsKey(BelKuleTip))
                    {
                        m_serviceEvent = PutDirection(BelKuleTip);
                    }
                    else
                    {
                        m_serviceEvent = true;
                    }
                }

                // Service events skip every further check. Their time, terminal and employee stay
                // unset.
                if (!m_serviceEvent)
                {
                    // A mozgás időpontja
                    if (fields.Length > 7) PutMovementDate(fields[7], "");

                    // A terminál azonosítója
                    if (fields.Length > 1)
                    {
                        // Requires a type-0 terminal whose code matches without regard to case and
                        // whose ValidFrom..ValidTo range, when set, contains the movement time.
                        // FindLast picks the latest such entry in the cached list.
                        var terminal = m_TerminalsList.FindLast(node => node.TerminalCode.ToUpper() == fields[0].ToUpper() &&
                                                                        (node.ValidFrom == null || MozgasIdopontjaDT >= node.ValidFrom.Value) && (node.ValidTo == null || MozgasIdopontjaDT <= node.ValidTo.Value) &&
                                                                        node.Type == 0);
                        if (terminal == null)
                        {
                            m_valid = false;
                        }
                        String TerminalName = string.Empty;
                        if(fields.Length > 1) {
                            TerminalName = fields[1];
                        }
                        // PutTerminal checks only emptiness, length and whether the code exists at
                        // all. A line can therefore pass there yet stay invalid from the validity
                        // check above.
                        PutTerminal(fields[0], TerminalName);
                    }

                    if (fields.Length > 4)
                    {
                        // The employee number is field 4, checked for emptiness, length and
                        // existence.
                        PutEmployeeRegistrationNumber(fields[4]);
                    }
                }
            }


            /// <summary>
            /// Appends one localized log line per error, using the record index, the raw line and
            /// the message, plus the field name and value when given. It always marks the record
            /// invalid.
            /// </summary>
            private void WriteError(String text, String fieldName, String value)
            {
                m_ErrorText += String.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if (!String.IsNullOrWhiteSpace(fieldName))
                    m_ErrorText += String.Format(GetText("IMM_LOG_FIELD"), fieldName, value);

                m_valid = false;

                m_ErrorText += Environment.NewLine;
            }

            /// <summary>
            /// Empty or over-long text is rejected. A valid value becomes the movement type, forces
            /// Kilepes and looks up the matching absence code.
            /// </summary>
            private void PutAbsence(String absence)
            {
                if (String.IsNullOrWhiteSpace(absence))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("ABSENCE"), absence);
                }
                else
                {
                    if (absence.Length > FIELD_LENGTHS[3])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("ABSENCE"), absence);
                    }
                    else
                    {
                        m_MozgasTipusa = absence;
                        m_MozgasTipusaEnum = EntryMovementDirectionEnum.Kilepes;
                        m_PortalManager.GetMovementDirectionAbsenceCodes().TryGetValue(absence, out m_Absence);
                    }
                }
            }

            /// <summary>
            /// Returns true when the key maps to neither Belepes nor Kilepes. The constructor
            /// stores that as ServiceEvent so the line is not processed. For either direction it
            /// stores the key as MozgasTipusa and sets the matching enum.
            /// </summary>
            private bool PutDirection(String pDirection)// Belepes/Kilepes
            {
                MovementDirection direction;
                this.m_PortalManager.GetMovementDirectionTypes().TryGetValue(pDirection, out direction);
                if (direction.Direction == EntryMovementDirectionEnum.Belepes)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Belepes;
                }
                else if (direction.Direction == EntryMovementDirectionEnum.Kilepes)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Kilepes;
                }
                else 
                {
                    // egyeb mozgastipus: nem kell feldolgozni, hibauzenet sem kell
                    this.m_MozgasTipusa = "";
                }
                // An empty MozgasTipusa is reached only through the else branch above, so only
                // that case reports a service event.
                if (string.IsNullOrWhiteSpace(this.m_MozgasTipusa)) return true;
                if (direction.Direction == EntryMovementDirectionEnum.Kilepes)
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Kilepes;
                return false;
            }

            /// <summary>
            /// The terminal code is kept even when invalid, so Belepes and Kilepes can later search
            /// for it again with a time window.
            /// </summary>
            private void PutTerminal(String terminalId, String terminalName)
            {
                m_TerminalAzonositoja = terminalId;

                if (String.IsNullOrWhiteSpace(m_TerminalAzonositoja))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                }
                else
                {
                    if (m_TerminalAzonositoja.Length > FIELD_LENGTHS[0])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    }
                    else
                    {
                        // Matches the code without regard to case and ignores validity dates and
                        // type.
                        var terminal = m_TerminalsList.Find(node => node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper()); 
                        if (terminal == null)
                            WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    }
                }
            }

            /// <summary>
            /// Rejects empty values, values longer than 10 characters, and values not found in the
            /// cached employee list.
            /// </summary>
            private void PutEmployeeRegistrationNumber(String employeeOuterId)
            {
                m_DolgozoTorzsszama = employeeOuterId;

                if (String.IsNullOrWhiteSpace(m_DolgozoTorzsszama))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                }
                else
                {
                    if (m_DolgozoTorzsszama.Length > FIELD_LENGTHS[4])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    }
                    else
                    {
                        // This match compares the text exactly, while Belepes, Kilepes and
                        // FindPreviousMovement compare upper-cased values.
                        if (!m_OpusTorzsList.Exists(node => node.Torzssz == m_DolgozoTorzsszama))
                            WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    }
                }
            }
            /// <summary>
            /// Rejects empty values, values longer than 20 characters, and text not in
            /// DATE_TIME_FORMAT. The format argument plays no part in the parse.
            /// </summary>
            private void PutMovementDate(String date, string format)
            {
                var culture = new System.Globalization.CultureInfo("en-US");
                m_MozgasIdopontja = date;
                if (String.IsNullOrWhiteSpace(m_MozgasIdopontja))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                }
                else
                {
                    if (m_MozgasIdopontja.Length > FIELD_LENGTHS[7])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    }
                    else
                    {
                        // Parsing is exact, so a time such as "7:03:09" is accepted while seconds
                        // left out or a missing trailing dot after the day fail.
                        if (!DateTime.TryParseExact(m_MozgasIdopontja, DATE_TIME_FORMAT, culture, DateTimeStyles.None, out m_MozgasIdopontjaDT))
                            WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the session and caches packages, employees, terminals and employee relations.
        /// Relations are loaded only where Torolt equals "0". Movements and details are loaded
        /// later by Process, once the earliest import time is known.
        /// </summary>
        public ImportMovementSysManager(string logDir)
        {
            m_ResMan = ResMan;

            // This session is shared by every later query, save and transaction of the manager.
            m_session = Configurator.CreateSession();
            m_Packages = GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzsList = GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_TerminalsList = GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;

            m_OpusJogviszonybeList = GetTable<OpusJogviszonyber>("Torolt", "0", true) as List<OpusJogviszonyber>;

            m_OpusTorzsber = GetTable<OpusTorzsber>(null, null, false) as List<OpusTorzsber>;

            m_logDir = logDir;
        }

        /// <summary>
        /// Handles an entry movement. It finds the employee's latest header for the same or the
        /// previous day and either reuses it, when the entry falls inside the shift window, or
        /// creates a new header. Then it adds a detail row marked Belepes. Nothing is written
        /// unless the terminal is active, of type 0 and valid at the movement time.
        /// </summary>
        private void Belepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            String nap = Helper.DateToString(record.MozgasIdopontjaDT);

            HwEntryMovement prev_movement = FindPreviousMovement(record);

            // alap logika a muszakhossz kiszamolasahoz
            bool new_movement = true;

            // Unlike ImportRecord's check, this search does not filter by type. Type and status
            // are tested on the found terminal instead.
            var terminal = m_TerminalsList.FindLast(node => node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() &&
                                                (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value) && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value));

            bool break2 = true;
            // When the latest matching terminal is inactive or of another type, the movement is
            // dropped silently without any log line.
            if (terminal != null && terminal.Status == TerminalStatusEnum.ACTIVE && terminal.Type == 0)
            {
                if (prev_movement != null)
                {
                    DateTime prevMovementTime = record.MozgasIdopontjaDT;
                    if (prev_movement.MoveIn.Trim() != "")
                    {
                        // The previous entry time is rebuilt from Day plus MoveIn. For example,
                        // MoveIn "060000" combined with a record at 17:30 the same day: 17:30 is
                        // before 06:00 + 12 h = 18:00, so the record joins that header.
                        prevMovementTime = DateTime.ParseExact(prev_movement.Day + prev_movement.MoveIn, DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                    else
                    {
                        // Without a MoveIn, only the header's day is known, so the window is
                        // measured from that day's midnight.
                        prevMovementTime = Helper.StringToDate(prev_movement.Day);
                        // nem egy nap
                        if (prevMovementTime.Year != record.MozgasIdopontjaDT.Year && prevMovementTime.Month != record.MozgasIdopontjaDT.Month && prevMovementTime.Day != record.MozgasIdopontjaDT.Day)
                        {
                            new_movement = true;
                            // Clearing break2 skips the window check below, so new_movement stays
                            // true and a fresh header is created.
                            break2 = false;
                        }
                    }
                    // With the default 12-hour window, an entry at 18:30 after a MoveIn of 06:00
                    // is past the window, so a new header is opened.
                    if (break2 && record.MozgasIdopontjaDT < prevMovementTime.AddHours(m_muszak_idokorlat))
                    {
                        new_movement = false;
                    }
                }
            
                HwEntryMovement entriesMovements = null;
                if (new_movement)
                {
                    entriesMovements = new HwEntryMovement();
                    entriesMovements.HwEntryPackage = insertPackage;
                    // Picks the employee's relation record whose Belepes text is not after the
                    // movement day and whose Kilepes text is blank or not before it. Both are
                    // compared as strings with CompareTo. With no match, OpusJogviszonyber stays
                    // null and nothing is saved.
                    entriesMovements.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(node => node.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper() && nap.CompareTo(node.Belepes) >= 0 && (String.IsNullOrWhiteSpace(node.Kilepes.Trim()) || nap.CompareTo(node.Kilepes.Trim()) <= 0));
                    entriesMovements.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    entriesMovements.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    entriesMovements.MoveOut = String.Empty;
                    entriesMovements.Incomplete = incomplete;
                    // An absence code is stored only on complete headers. MoveOut is kept empty in
                    // that case.
                    if (!String.IsNullOrEmpty(record.Absence) && !incomplete)
                    {
                        entriesMovements.Absence = record.Absence;
                        entriesMovements.MoveOut = String.Empty;
                    }
                    // Only saved headers enter m_AddedMovements, so every header
                    // FindPreviousMovement finds there has a relation record.
                    if (entriesMovements.OpusJogviszonyber != null) {
                        m_session.Save(entriesMovements);
                        m_AddedMovements.Add(entriesMovements);
                    }
                }
                else
                {
                    // The reused header keeps its original MoveIn, so a later entry within the
                    // window adds only a detail row.
                    entriesMovements = prev_movement;

                    if (!String.IsNullOrEmpty(record.Absence))
                    {
                        entriesMovements.Absence = record.Absence;
                    }
                    // Update is called explicitly only when the header becomes incomplete.
                    if (incomplete)
                    {
                        entriesMovements.Incomplete = incomplete;
                        m_session.Update(entriesMovements);
                    }
                }
                //új record a details táblába

                HwEntryMovementDetails entriesMovementsDetails = new HwEntryMovementDetails();

                entriesMovementsDetails.HwEntryMovement = entriesMovements;
                entriesMovementsDetails.HwTerminal = terminal;
                entriesMovementsDetails.Direction = record.MozgasTipusa;
                entriesMovementsDetails.DirectionEnum = EntryMovementDirectionEnum.Belepes;
                entriesMovementsDetails.DirectionType = record.MozgasTipusa;
                entriesMovementsDetails.CheckDate = record.MozgasIdopontjaDT;
                // The detail row is skipped together with its header when no relation record was
                // found.
                if (entriesMovementsDetails.HwEntryMovement.OpusJogviszonyber != null) {
                    m_session.Save(entriesMovementsDetails);
                }
            }
        }

        /// <summary>
        /// Handles an exit movement. It mirrors Belepes but writes MoveOut: a reused header gets
        /// the exit time as MoveOut and is always updated, while a new header is opened with an
        /// empty MoveIn.
        /// </summary>
        private void Kilepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            String nap = Helper.DateToString(record.MozgasIdopontjaDT);

            HwEntryMovement prev_movement = FindPreviousMovement(record);

            // alap logika a muszakhossz kiszamolasahoz
            bool new_movement = true;
            var terminal = m_TerminalsList.FindLast(node => node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() &&
                                                (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value) && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value));

            if (terminal != null && terminal.Status == TerminalStatusEnum.ACTIVE && terminal.Type == 0)
            {
                if (prev_movement != null)
                {

                    // With no MoveIn, the window starts at the header day's midnight when the
                    // header is from another day. For a same-day header it starts at the record
                    // time itself, which always falls inside the window and so reuses the header.
                    DateTime prevMovementTime = prev_movement.Day != nap ? Helper.StringToDate(prev_movement.Day) : record.MozgasIdopontjaDT;
                    if (prev_movement.MoveIn.Trim() != "")
                    {
                        // Worked case: a header with MoveIn 22:00 on the previous day and an exit
                        // at 05:30. The days differ, but 05:30 is before 22:00 + 12 h = 10:00, so
                        // the test below still reuses the header and closes the night shift on it.
                        prevMovementTime = DateTime.ParseExact(prev_movement.Day + prev_movement.MoveIn, DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        // ugyanazon a napon belepes kilepes - megh: periodusig, egyebkent ugyanazon a napon belepes kilepes es ujabb belepes -> uj mozgas rekord
                        if (prevMovementTime.Year == record.MozgasIdopontjaDT.Year && prevMovementTime.Month == record.MozgasIdopontjaDT.Month && prevMovementTime.Day == record.MozgasIdopontjaDT.Day)
                        {
                            new_movement = false;
                        }
                    }
                    // Either this window test or the same-day test above is enough to reuse the
                    // header.
                    if (record.MozgasIdopontjaDT < prevMovementTime.AddHours(m_muszak_idokorlat))
                    {
                        new_movement = false;
                    }
                }

                HwEntryMovement entriesMovements = null;
                if (new_movement)
                {
                    entriesMovements = new HwEntryMovement();
                    entriesMovements.HwEntryPackage = insertPackage;
                    entriesMovements.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(node => node.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper() && nap.CompareTo(node.Belepes) >= 0 && (String.IsNullOrWhiteSpace(node.Kilepes.Trim()) || nap.CompareTo(node.Kilepes.Trim()) <= 0));
                    entriesMovements.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    entriesMovements.MoveIn = String.Empty;
                    entriesMovements.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    entriesMovements.Incomplete = incomplete;
                    // As in Belepes, an absence on a complete new header clears the MoveOut just
                    // set.
                    if (!String.IsNullOrEmpty(record.Absence) && !incomplete)
                    {
                        entriesMovements.Absence = record.Absence;
                        entriesMovements.MoveOut = String.Empty;
                    }
                    if (entriesMovements.OpusJogviszonyber != null) {
                        m_session.Save(entriesMovements);
                        m_AddedMovements.Add(entriesMovements);
                    }
                }
                else
                {
                    // Overwrites any earlier MoveOut, so the last exit within the window becomes
                    // the header's end time.
                    entriesMovements = prev_movement;
                    entriesMovements.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);

                    if (!String.IsNullOrEmpty(record.Absence))
                    {
                        entriesMovements.Absence = record.Absence;
                    }
                    if (incomplete)
                    {
                        entriesMovements.Incomplete = incomplete;
                    }
                    // Unlike Belepes, the reused header is always updated, because its MoveOut has
                    // changed.
                    m_session.Update(entriesMovements);
                }

                //új record a details táblába

                HwEntryMovementDetails entriesMovementsDetails = new HwEntryMovementDetails();

                entriesMovementsDetails.HwEntryMovement = entriesMovements;
                entriesMovementsDetails.HwTerminal = terminal;
                entriesMovementsDetails.DirectionEnum = EntryMovementDirectionEnum.Kilepes;
                entriesMovementsDetails.CheckDate = record.MozgasIdopontjaDT;
                entriesMovementsDetails.DirectionType = record.MozgasTipusa;
                // Skipped, like the header, when the employee has no matching relation record.
                if (entriesMovementsDetails.HwEntryMovement.OpusJogviszonyber != null)
                {
                    m_session.Save(entriesMovementsDetails);
                }
          }
        }

        /// <summary>
        /// Searches in four steps and stops at the first hit: headers saved in this run for the
        /// record's day, database headers for that day, then headers from this run for the previous
        /// day, and finally database headers for the previous day. FindLast returns the most
        /// recently added match in each list. Same-day matching compares the display form of Day
        /// with the first 10 characters of the raw time text.
        /// </summary>
        private HwEntryMovement FindPreviousMovement(ImportRecord record)
        {
            // keres a jelenlegi importban elmentett kartonok kozott
            HwEntryMovement ret = m_AddedMovements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                && Helper.StrinDateToStringDateDisplay(node.Day) == record.MozgasIdopontja.Substring(0, DATE_LENGTH));
            // keres a jelenlegi nap kartonjai kozott, amelyek az adatbazisban vannak
            if (ret == null)
            {
                // Only rows loaded by Process are searched here. A header saved earlier in this
                // run appears only in m_AddedMovements.
                ret = m_MovementsList.FindLast(node => node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                    && Helper.StrinDateToStringDateDisplay(node.Day) == record.MozgasIdopontja.Substring(0, DATE_LENGTH));
                // keres az elozo napi kartonok kozott
                if (ret == null)
                {
                    // The previous day is compared as yyyyMMdd text against Day, with no display
                    // conversion.
                    ret = m_AddedMovements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                        && node.Day == record.MozgasIdopontjaDT.Date.AddDays(-1).ToString(DATE_FORMAT));
                    // most nezem, hogy van-e ilyen kartonja a dolgozonak az adatbazisban
                    if (ret == null)
                    {
                        ret = m_MovementsList.FindLast(node => node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                        && node.Day == record.MozgasIdopontjaDT.Date.AddDays(-1).ToString(DATE_FORMAT));
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs a two-phase import and returns an ImportResultEnum. Phase one validates every line
        /// without writing anything. Phase two saves a package and all valid records in one
        /// transaction. Every exit path still writes the end-of-process lines to the log in the
        /// finally block.
        /// </summary>
        public ImportResultEnum Process(string fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes)
        {
            m_double_entry_minutes = double_entry_minutes;
            m_muszak_idokorlat = muszak_idokorlat;
            m_AddedMovements = new List<HwEntryMovement>();
            // The upper-cased bare file name serves both as the duplicate-import key and as the
            // name stored on the package.
            var fileNameOnly = Path.GetFileName(fileName).ToUpper();

            var readingDateTime = DateTime.Now;
            // The log path has the form logDir\NAME_yyyyMMddHHmmss.log, one file per run. The
            // false argument overwrites a file of the same name.
            var logPath = String.Format(@"{0}\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, readingDateTime);
            StreamWriter logWriter = null;
            try
            {
                logWriter = new StreamWriter(logPath, false, Encoding.UTF8);
                logWriter.WriteLine(String.Format(GetText("IMM_START_OF_PROCESS"), readingDateTime));
                logWriter.WriteLine(String.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));

                // A repeated name ends the run before the file is opened and saves nothing.
                if (m_Packages.Exists(node => node.FileName.ToUpper() == fileNameOnly))
                {
                    logWriter.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.IMPORT_WARNING_ALREADY_READ;
                }
                else
                {
                    // Az első körben nem tárolás van, csak ellenőrzés különböző alapján

                    String[] lines;
                    int nrOfEmptyLines, nrOfInvalidLines, nrOfServiceEvents;
                    List<ImportRecord> valids;

                    {
                        StreamReader reader = null;
                        // változó beolvasásához
                        try
                        {
                            reader = new StreamReader(fileName, Encoding.UTF8);
                            // Splits only on Environment.NewLine, so a file ending with a newline
                            // yields an empty last element, which is counted as an empty line.
                            lines = reader.ReadToEnd().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                            logWriter.WriteLine(GetText("IMM_FIRST_PHASE"));
                            nrOfEmptyLines = 0;
                            nrOfInvalidLines = 0;
                            nrOfServiceEvents = 0;
                            valids = new List<ImportRecord>();
                            for (int i = 0; i < lines.Length; i++)
                            {
                                if (String.IsNullOrWhiteSpace(lines[i]))
                                {
                                    logWriter.WriteLine(String.Format(GetText("IMM_EMPTY_LINE"), i + 1));
                                    nrOfEmptyLines++;
                                }
                                else
                                {
                                    // Indexes start at 1 so that log messages give human line
                                    // numbers. The incomplete check also uses them to find earlier
                                    // lines.
                                    ImportRecord record = new ImportRecord(i + 1, lines[i]);
                                    // The service-event test comes first, so such lines are
                                    // neither logged as errors nor counted as invalid.
                                    if (record.ServiceEvent)
                                    {
                                        nrOfServiceEvents++;
                                    }
                                    else
                                        if (!String.IsNullOrWhiteSpace(record.ErrorText) || !record.Valid)
                                    {
                                        logWriter.Write(record.ErrorText);
                                        nrOfInvalidLines++;
                                    }
                                    else
                                    {
                                        valids.Add(record);
                                    }
                                }
                            }

                            // Logs the valid, invalid, empty and service-event counts together
                            // with the total line count.
                            logWriter.WriteLine(String.Format(GetText("IMM_PROCESSED_LINES_WITH_SERVICE"), valids.Count, nrOfInvalidLines, nrOfEmptyLines, nrOfServiceEvents,lines.Length));

                            logWriter.WriteLine(GetText("IMM_FIRST_PHASE"));

                            if (valids.Count > 0)
                            {
                                logWriter.WriteLine(GetText("IMM_SECOND_PHASE"));

                                // The earliest valid movement time sets the lower bound for the
                                // database lists loaded next.
                                DateTime minReadingTime = valids.Min(node => node.MozgasIdopontjaDT);

                                try
                                {
                                    // Rows from two days before the earliest movement are loaded.
                                    // That includes the previous day needed by
                                    // FindPreviousMovement and the duplicate checks.
                                    m_MovementDetailsList = GetTable<HwEntryMovementDetails>("CheckDate", minReadingTime.Date.AddDays(-2), false) as List<HwEntryMovementDetails>;
                                    m_MovementsList = GetTable<HwEntryMovement>("Day", Helper.DateToString(minReadingTime.Date.AddDays(-2)), false) as List<HwEntryMovement>;
                                }
                                catch (Exception e)
                                {
                                    logWriter.WriteLine(GetText("IMM_DATABASE_ERROR"));
                                    logWriter.WriteLine(e.Message);
                                    return ImportResultEnum.SAVE_ERROR;
                                }

                                // Everything from the package onward shares one transaction. Any
                                // exception rolls it back and returns SAVE_ERROR.
                                ITransaction transaction = m_session.BeginTransaction();
                                try
                                {
                                    HwEntryPackage insertPackage = new HwEntryPackage();
                                    insertPackage.ReadingDate = Helper.DateToString(readingDateTime);
                                    insertPackage.ReadingTime = Helper.TimeToString6(readingDateTime);
                                    insertPackage.FileName = fileNameOnly;
                                    // ProcessedRows counts every split line, including a trailing
                                    // empty one. FailedRows adds invalid and empty lines but not
                                    // service events.
                                    insertPackage.ProcessedRows = lines.Length;
                                    insertPackage.FailedRows = nrOfInvalidLines + nrOfEmptyLines;
                                    insertPackage.SavedRows = valids.Count;
                                    m_session.Save(insertPackage);

                                    foreach (ImportRecord record in valids)
                                    {
                                        // a szabalyzatbol kiolvasott duplikalt bejegyzes ido korlatba belerako kartonok attividtasanak jelolese
                                        Boolean incomplete = false;

                                        // The incomplete flag is computed only when enabled. An
                                        // earlier valid line of the same employee in this file
                                        // takes precedence. Only when none exists is the
                                        // employee's latest database detail used.
                                        if (incompleteEnabled)
                                        {
                                            // a dolgozo elozo mozgasa a jelenlegi importban
                                            ImportRecord prev_record = valids.FindLast(node => node.DolgozoTorzsszama == record.DolgozoTorzsszama && node.Index < record.Index);
                                            if (prev_record != null)
                                            {
                                                if (record.MozgasTipusaEnum == prev_record.MozgasTipusaEnum)
                                                { // két egyforma mozgastípus követi egymást

                                                    // The later movement must come more than
                                                    // double_entry_minutes after the earlier one. With 1
                                                    // minute and a previous entry at 08:00:00, a record
                                                    // at 08:00:40 is not flagged, while one at 08:05:00
                                                    // can be.
                                                    if (record.MozgasIdopontjaDT.AddMinutes(-1 * m_double_entry_minutes).CompareTo(prev_record.MozgasIdopontjaDT) > 0)
                                                    {
                                                        if (record.Absence.Trim() == "" && prev_record.Absence.Trim() == "")
                                                        {
                                                            // It must also fall within the shift window, so with
                                                            // 12 hours an entry 13 hours after the previous
                                                            // same-direction entry stays complete.
                                                            if (prev_record.MozgasIdopontjaDT.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                            {
                                                                incomplete = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // kell ellenorizni az adatbazisban levo reszt is
                                                HwEntryMovementDetails db_record = m_MovementDetailsList.FindLast(node => node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper());
                                                // The database branch applies the same two time
                                                // tests to the latest detail of the employee,
                                                // without checking absences.
                                                if (db_record != null)
                                                {
                                                    if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Belepes && db_record.DirectionEnum == EntryMovementDirectionEnum.Belepes)
                                                    { // ha a legutolso karton a db-ben belepessel veget er es az uj is belepeses az atvitt kartonok kozott szerepel 
                                                        if (record.MozgasIdopontjaDT.AddMinutes(-1 * m_double_entry_minutes).CompareTo(db_record.CheckDate) > 0)
                                                        {
                                                            if (db_record.CheckDate.Value.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                            {
                                                                incomplete = true;
                                                            }
                                                        }
                                                    }
                                                    if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Kilepes && db_record.DirectionEnum == EntryMovementDirectionEnum.Kilepes)
                                                    {
                                                        if (record.MozgasIdopontjaDT.AddMinutes(-1 * m_double_entry_minutes).CompareTo(db_record.CheckDate) > 0)
                                                        {
                                                            if (db_record.CheckDate.Value.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                            {
                                                                incomplete = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // A record with an empty movement type is left out and
                                        // gets neither header nor detail.
                                        if (!String.IsNullOrEmpty(record.MozgasTipusa))
                                        {
                                            if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Belepes)
                                            {
                                                Belepes(record, insertPackage, incomplete);
                                            }
                                            else
                                            {
                                                Kilepes(record, insertPackage, incomplete);
                                            }
                                        }
                                    }
                                    // Commit happens only after every record is processed, so a
                                    // failure in any one record leaves none of them, and no
                                    // package, stored.
                                    transaction.Commit();
                                }
                                catch (Exception e)
                                {
                                    // The return inside catch still runs the outer finally, so the
                                    // log is closed with its end lines.
                                    transaction.Rollback();
                                    logWriter.WriteLine(GetText("IMM_DATABASE_ERROR"));
                                    logWriter.WriteLine(e.Message);
                                    return ImportResultEnum.SAVE_ERROR;
                                }

                                // adatok beolvasasa koztes jelzet
                                logWriter.WriteLine(GetText("IMM_SAVED_DATA"));
                                logWriter.WriteLine(GetText("IMM_SECOND_PHASE"));
                            }
                            // Any line that is not valid, including empty lines and service
                            // events, gives IMPORT_WARNING_ERRORS. Only a trailing empty element
                            // is forgiven. For example, 10 records plus a final newline give 11
                            // elements with a threshold of 10, so 10 valid records return
                            // IMPORT_SUCCESS.
                            if (valids.Count < lines.Length - (String.IsNullOrWhiteSpace(lines[lines.Length - 1]) ? 1 : 0)) return ImportResultEnum.IMPORT_WARNING_ERRORS;
                            return ImportResultEnum.IMPORT_SUCCESS;
                        }
                        catch (Exception e)
                        {
                            // Catches any exception from reading or phase one, not only a failure
                            // to open the file, and reports it as OPEN_ERROR.
                            logWriter.WriteLine(GetText("IMM_OPEN_ERROR"));
                            logWriter.WriteLine(e.Message);
                            return ImportResultEnum.OPEN_ERROR;
                        }
                        finally
                        {
                            if (reader != null) reader.Close();
                        }
                    }
                }
            }
            catch
            {
                // Reached when an exception escapes the inner handlers, for example when the log
                // file itself cannot be created.
                return ImportResultEnum.IMPORT_ERROR;
            }
            finally
            {
                // logWriter is null only when the StreamWriter could not be created, and then
                // nothing is written.
                if (logWriter != null)
                {
                    logWriter.WriteLine(String.Format(GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    logWriter.WriteLine("--------------------------------------------------------------------------------");
                    logWriter.Close();
                }
            }
        }

        /// <summary>
        /// Looks the key up for the current thread's culture. If the lookup throws, the key itself
        /// is returned so that callers still get text.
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
