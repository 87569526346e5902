/*
 * Reads a tab-separated file of readings, checks each line, and saves the accepted readings as
 * HwEntryMovement and HwEntryMovementDetails rows, writing a timestamped log of every run. The
 * constructor opens a database session and caches packages, employees, terminals and the
 * OpusJogviszonyber rows whose Torolt is "0" in static fields, which the nested ImportRecord reads
 * while it parses each line. Process rejects a file name already stored as a package, builds an
 * ImportRecord for every non-blank line after the first, and then, inside one transaction, saves a
 * package row and passes each accepted record to Belepes or Kilepes. Those two methods find the
 * employee's earlier movement through FindPreviousMovement, either open a new movement or extend
 * that one, and add a detail row for the reading. The outer class keeps all its state in static
 * fields, so the constructor must run before Process, and each new instance replaces the caches
 * for every other instance.
 */
using System;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using NHibernate;
using VTPortal.DAL.DAO;
using NHibernate.Criterion;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using NHibernate.Dialect.Function;
using NHibernate.Type;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Resources;
using VTPortal.BLL.Entities.Zalrefen.Movement;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Implements IImportMovementManager. One Process call handles one file and returns an
    /// ImportResultEnum that shows how far the import got.
    /// </summary>
    public class ImportMovementQuararenManager : IImportMovementManager
    {
        #region Helper methods

        /// <summary>
        /// Hour window that decides whether a reading joins the employee's previous movement or
        /// starts a new one. Process overwrites it with its muszak_idokorlat argument before
        /// Belepes or Kilepes ever read it.
        /// </summary>
        private static int m_muszak_idokorlat = 12;

        /// <summary>
        /// Static cache for the resource manager, filled by the constructor.
        /// </summary>
        private static ResourceManager m_ResMan;
        /// <summary>
        /// Returns the cached manager once the constructor has stored one. Until then, every read
        /// builds a new ResourceManager for the embedded resource set named after the executing
        /// assembly plus ".VTPortal".
        /// </summary>
        public static ResourceManager ResMan
        {
            get { return m_ResMan ?? new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal", Assembly.GetExecutingAssembly()); }
        }

        /// <summary>
        /// Loads rows of T through an NHibernate criteria query on the shared session. With no
        /// field name it loads the whole table; otherwise it filters on that property, with
        /// equality when isEqual is true and greater-or-equal when it is false. For example,
        /// ("Torolt", "0", true) returns only rows whose Torolt equals "0", and ("CheckDate", d,
        /// false) returns rows dated d or later.
        /// </summary>
        private IList<T> GetTable<T>(string field, object value, bool isEqual)
        {
            ICriteria criteria = m_session.CreateCriteria(typeof(T));
            if (!string.IsNullOrWhiteSpace(field))
            {
                if (isEqual)
                {
                    criteria.Add(Restrictions.Eq(field, value));
                }
                else
                {
                    // For a string property such as Day, Ge compares text in the database, which
                    // is how Process loads movements from a given day string onwards.
                    criteria.Add(Restrictions.Ge(field, value));
                }
            }
            return criteria.List<T>();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Opens the shared session and fills the static caches that ImportRecord and Process read.
        /// Each `as List&lt;...&gt;` cast depends on NHibernate returning a List&lt;T&gt;; any
        /// other IList type would leave that cache null.
        /// </summary>
        public ImportMovementQuararenManager(string logDir)
        {
            // Storing the getter's result caches one ResourceManager in the static field, so later
            // GetText calls stop building new ones.
            m_ResMan = ResMan;

            m_session = Configurator.CreateSession();
            m_Packages = GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzsList = GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_TerminalsList = GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;
            // Only rows with Torolt equal to "0" are kept. Belepes and Kilepes pick the employment
            // link for a new movement from this list.
            m_OpusJogviszonybeList = GetTable<OpusJogviszonyber>("Torolt", "0", true) as List<OpusJogviszonyber>;

            // Process writes its log files into this directory.
            m_logDir = logDir;
        }

        #endregion

        #region ImportRecord

        /// <summary>
        /// Parses and checks one tab-separated data line, and the constructor does all the work.
        /// Problems are gathered in ErrorText and clear Valid. Process keeps only the records whose
        /// ErrorText is empty and whose Valid is still true.
        /// </summary>
        private class ImportRecord
        {
            #region Attributes

            private int m_Index;
            private string m_Line;
            private string m_DolgozoTorzsszama;
            /// <summary>
            /// Stays null when the direction code matches neither the direction map nor the absence
            /// map. Such a record still passes every check, but Process skips it before Belepes or
            /// Kilepes.
            /// </summary>
            private string m_MozgasTipusa;
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.In;
            private string m_MozgasIdopontja;
            /// <summary>
            /// Today is kept only when the line has four fields or fewer. A failed parse overwrites
            /// it with DateTime.MinValue through TryParseExact's out argument.
            /// </summary>
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;
            private string m_TerminalAzonositoja;
            private string m_ErrorText = string.Empty;
            /// <summary>
            /// Holds the value from the absence-code map and stays empty unless PutAbsence ran.
            /// Process, Belepes and Kilepes treat a non-empty value as an absence reading.
            /// </summary>
            private string m_Absence = string.Empty;
            /// <summary>
            /// Cleared by WriteError. It is also cleared, with no error text, when no InOut
            /// terminal is valid at the reading's time.
            /// </summary>
            private bool m_valid = true;
            private PortalManager m_PortalManager;
            /// <summary>
            /// A line must have exactly as many tab-separated fields as this array has entries
            /// (10). The Put methods reuse some entries as length limits: the employee number may
            /// have up to 10 characters, the absence code up to 20, the terminal code up to 10 and
            /// the date text up to 30.
            /// </summary>
            private readonly int[] FIELD_LENGTHS = { 20, 10, 10, 20, 10, 10, 10, 10, 50, 50 };

            #endregion

            #region Public

            #region Properties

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

            #endregion

            #region Constructors

            public ImportRecord(int index, string line)
            {
                m_Index = index;
                m_Line = line;
                // Split keeps empty entries, so consecutive tabs still count as fields and each
                // value stays at its position.
                string[] fields = line.Split(new string[] { "\t" }, StringSplitOptions.None);
                // A fresh record has no PortalManager yet, so every line creates its own instance
                // here.
                if (m_PortalManager == null)
                {
                    m_PortalManager = new PortalManager();
                }


                // Checking the count
                if (fields.Length > FIELD_LENGTHS.Length)
                {
                    // A wrong field count is logged, but parsing goes on with the fields that
                    // exist, so one line can collect several errors. The length guards below keep
                    // every index in range.
                    WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);
                }
                else if (fields.Length < FIELD_LENGTHS.Length)
                {
                    WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);
                }

                // convert fields
                if (fields.Length > 3)
                {
                    // The fourth field holds the date and time. It is parsed first because the
                    // terminal check below compares the reading time with each terminal's validity
                    // window.
                    PutMovementDate(fields[3], String.Empty);
                }

                if (fields.Length > 1)
                {
                    // Only the text before the first backslash is the direction code, so a second
                    // field "X\Y" yields "X". PutAbsence runs after PutDirection, so a code found
                    // in both maps ends up as an absence reading with direction Out.
                    string direction = fields[1].Split('\\')[0];

                    // Ki be
                    if (m_PortalManager.GetMovementDirectionTypes().ContainsKey(direction))
                        PutDirection(direction);

                    // main manager abszencia
                    if (m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(direction))
                        PutAbsence(direction);
                }

                if (fields.Length > 4)
                {
                    // Finds the last cached terminal whose code matches the fifth field
                    // case-insensitively, whose validity window contains the reading time, and
                    // whose type is InOut.
                    HwTerminal terminal = m_TerminalsList.FindLast(
                        delegate(HwTerminal node)
                        {
                            if (node.TerminalCode.ToUpper() == fields[4].ToUpper())
                            {
                                // A null ValidFrom or ValidTo leaves that side of the window open.
                                if (node.ValidFrom == null || MozgasIdopontjaDT >= node.ValidFrom.Value)
                                {
                                    if (node.ValidTo == null || MozgasIdopontjaDT <= node.ValidTo.Value)
                                    {
                                        return node.Type == (int)VTPortal.Enums.TerminalTypeEnum.InOut;
                                    }
                                }
                            }
                            return false;
                        }
                    );

                    if (terminal == null)
                    {
                        // Without such a terminal the record is rejected with no error text.
                        // Process counts it as invalid and writes an empty message for it.
                        m_valid = false;
                    }

                    string terminalName = string.Empty;
                    if (fields.Length > 8)
                    {
                        terminalName = fields[8];
                    }
                    // PutTerminal then adds text errors for an empty, too long or unknown code. It
                    // matches the code alone and ignores the dates and the type.
                    PutTerminal(fields[4], terminalName);
                }
                if (fields.Length > 5)
                {
                    // The sixth field is the employee number, which is checked against the cached
                    // OpusTorzs list.
                    PutEmployeeRegistrationNumber(fields[5]);
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Appends one localized log line built from the 1-based line number, the raw line and
            /// the message, and adds the field name and value when a field is given. It then marks
            /// the record invalid. Errors accumulate, one line of text each, and Process writes the
            /// whole text to the log.
            /// </summary>
            private void WriteError(string text, string fieldName, string value)
            {
                m_ErrorText += String.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if (!string.IsNullOrWhiteSpace(fieldName))
                {
                    m_ErrorText += string.Format(GetText("IMM_LOG_FIELD"), fieldName, value);
                }
                m_valid = false;
                m_ErrorText += Environment.NewLine;
            }

            /// <summary>
            /// Ha Abszencia tipus, akkor hívjuk meg
            /// </summary>
            /// <param name="absence"></param>
            private void PutAbsence(string absence)
            {
                // The caller has already found this code in the absence map, so these checks only
                // guard against a blank key and against codes longer than 20 characters.
                if (string.IsNullOrWhiteSpace(absence))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("ABSENCE"), absence);
                }
                else if (absence.Length > FIELD_LENGTHS[3])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("ABSENCE"), absence);
                }
                else
                {
                    // Abszenciánál eleve kiöntő
                    m_MozgasTipusa = absence;
                    // An absence reading is treated as Out here, which sends it to Kilepes in
                    // Process.
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Out;
                    
                    // Stores the code's mapped value, which later becomes the movement's Absence.
                    m_PortalManager.GetMovementDirectionAbsenceCodes().TryGetValue(absence, out m_Absence);
                }
            }

            /// <summary>
            /// Maps the code to In or Out through the direction map. A mapped direction that is
            /// neither In nor Out blanks MozgasTipusa and logs an empty-field error, which rejects
            /// the line.
            /// </summary>
            private void PutDirection(string pDirection)
            {
                MovementDirection direction;
                // The caller checked ContainsKey first, so this lookup finds the entry.
                m_PortalManager.GetMovementDirectionTypes().TryGetValue(pDirection, out direction);

                if (direction.Direction == EntryMovementDirectionEnum.In)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.In;
                }
                else
                {
                    if (direction.Direction == EntryMovementDirectionEnum.Out)
                    {
                        m_MozgasTipusa = pDirection;
                        m_MozgasTipusaEnum = EntryMovementDirectionEnum.Out;
                    }
                    else
                        m_MozgasTipusa = "";
                }
                if (string.IsNullOrWhiteSpace(m_MozgasTipusa))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                }
                else
                {
                    if (direction.Direction == EntryMovementDirectionEnum.Out)
                    {
                        m_MozgasTipusaEnum = EntryMovementDirectionEnum.Out;
                    }
                }
            }

            private void PutTerminal(string terminalId, string terminalName)
            {
                m_TerminalAzonositoja = terminalId;
                if (string.IsNullOrWhiteSpace(m_TerminalAzonositoja))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                }
                else if (m_TerminalAzonositoja.Length > FIELD_LENGTHS[5])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                }
                else
                {
                    // Existence is checked by code only, case-insensitively. The stricter check on
                    // validity window and type is done in the constructor.
                    HwTerminal terminal = m_TerminalsList.Find(
                        delegate(HwTerminal node) { return node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper(); }
                    );

                    if (terminal == null)
                    {
                        WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    }
                }
            }

            private void PutEmployeeRegistrationNumber(string employeeOuterId)
            {
                m_DolgozoTorzsszama = employeeOuterId;
                if (string.IsNullOrWhiteSpace(m_DolgozoTorzsszama))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                }
                else if (m_DolgozoTorzsszama.Length > FIELD_LENGTHS[1])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                }
                else
                {
                    // Matches the employee number exactly and case-sensitively, while the later
                    // lookups in Process and in Belepes and Kilepes compare upper-cased values.
                    if (!m_OpusTorzsList.Exists(delegate(OpusTorzs node) { return node.Torzssz == m_DolgozoTorzsszama; }
                    ))
                    {
                        WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    }
                }
            }

            private void PutMovementDate(string date, string format)
            {
                // With the en-US culture, the "G" pattern means M/d/yyyy h:mm:ss tt: month first,
                // a 12-hour clock and an AM/PM designator. Text in any other layout fails the
                // parse and rejects the line.
                CultureInfo provider = new CultureInfo("en-US");

                m_MozgasIdopontja = date;
                if (string.IsNullOrWhiteSpace(m_MozgasIdopontja))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                }
                else if (m_MozgasIdopontja.Length > FIELD_LENGTHS[3] + FIELD_LENGTHS[4])
                {
                    // The 30-character limit is the sum of two FIELD_LENGTHS entries (20 + 10).
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                }
                else
                {
                    if (
                        !DateTime.TryParseExact(m_MozgasIdopontja, "G", provider, DateTimeStyles.None,
                                                out m_MozgasIdopontjaDT)
                        )
                    {
                        WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"),
                                   m_MozgasIdopontja);
                    }
                }
            }


            #endregion

            #endregion

        }

        #endregion

        #region Members

        private const string DATE_TIME_FORMAT = "M/dd/yyyy H:mm:ss tt";
        /// <summary>
        /// Rebuilds a timestamp from a movement's Day string followed by its six-digit MoveIn or
        /// MoveOut time. For example, a yyyyMMdd day followed by "083000" gives 08:30:00 on that
        /// day.
        /// </summary>
        private const string DATE_TIME_FORMAT_DATABASE = "yyyyMMddHHmmss";
        /// <summary>
        /// Takes the first DATE_LENGTH (10) characters of DATE_TIME_FORMAT, which gives "M/dd/yyyy
        /// " with a trailing space. DATE_LENGTH is a const, so it already has its value here even
        /// though it is declared below.
        /// </summary>
        private static readonly string DATE_FORMAT = DATE_TIME_FORMAT.Substring(0, DATE_LENGTH);

        private const int DATE_LENGTH = 10;
        /// <summary>
        /// One session shared by every instance and by all GetTable queries. The transaction in
        /// Process runs on this session.
        /// </summary>
        private static ISession m_session;

        private static List<HwEntryPackage> m_Packages;
        private static List<OpusTorzs> m_OpusTorzsList;
        private static List<HwTerminal> m_TerminalsList;
        /// <summary>
        /// Details loaded by Process from midnight two days before the earliest reading. They are
        /// used to spot a repeated direction when the file holds no earlier reading for the same
        /// employee.
        /// </summary>
        private static List<HwEntryMovementDetails> m_MovementDetailsList;
        /// <summary>
        /// Movements loaded by Process whose Day string falls on or after that same cutoff. This
        /// covers the previous day for every reading that FindPreviousMovement checks.
        /// </summary>
        private static List<HwEntryMovement> m_MovementsList;
        private static List<OpusJogviszonyber> m_OpusJogviszonybeList;
        private static string m_logDir;
        /// <summary>
        /// Movements created during the current Process run and saved with an employment link.
        /// </summary>
        private static List<HwEntryMovement> m_AddedMovements;


        #endregion

        #region Methods

        /// <summary>
        /// Records an In reading. It looks up the employee's previous movement, uses the shift
        /// window to decide whether the reading continues that movement or opens a new one, and
        /// saves a detail row for the reading.
        /// </summary>
        private void Belepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            // Day string used to pick the employment link whose Belepes and Kilepes range contains
            // the reading day.
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            HwEntryMovement prevMovement = FindPreviousMovement(record);

            bool valid = true;

            //Keresés a terminalon
            HwTerminal terminal = m_TerminalsList.FindLast(
                        delegate(HwTerminal node)
                        {
                            // Unlike the record's own check, this lookup ignores the terminal
                            // type. Type and Status are tested in the condition below.
                            if (node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper())
                            {
                                if (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value)
                                {
                                    if (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value)
                                    {
                                        return true;
                                    }
                                }
                            }
                            return false;
                        }
                    );

            HwEntryMovement movementToUpdate = null;

            // The reading is dropped silently unless the terminal is found, active and InOut, and
            // the employee number is neither blank nor "0". A dropped record still counts as saved
            // in the package totals.
            if (terminal != null && terminal.Status == TerminalStatusEnum.ACTIVE && terminal.Type == (int)TerminalTypeEnum.InOut && record.DolgozoTorzsszama.Trim() != "" && record.DolgozoTorzsszama.Trim() != "0")
            {
                if (prevMovement != null)
                {
                    //Ez a be történjen már után?
                    DateTime lastEnd = record.MozgasIdopontjaDT;
                    int muszak_idokorlat_ = m_muszak_idokorlat;
                    // Picks the reference time. When the previous movement has only an out time,
                    // the reference is that out time with a window of 0, so any later reading
                    // opens a new movement. When it has neither time, the reference is midnight of
                    // its Day plus the full window. Otherwise it is the in time plus the window.
                    if (prevMovement.MoveIn.Trim() == "" && prevMovement.MoveOut != "")
                    {
                        lastEnd = DateTime.ParseExact(prevMovement.Day + prevMovement.MoveOut, DATE_TIME_FORMAT_DATABASE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                        muszak_idokorlat_ = 0;
                    }
                    else if (prevMovement.MoveIn.Trim() == "" && prevMovement.MoveOut == "")
                    {
                        lastEnd = DateTime.ParseExact(prevMovement.Day + "000000", DATE_TIME_FORMAT_DATABASE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                    }
                    else
                    {
                        lastEnd = DateTime.ParseExact(prevMovement.Day + prevMovement.MoveIn, DATE_TIME_FORMAT_DATABASE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                    }

                    // Example with a 12-hour window: a previous movement with in time 080000 ends
                    // the window at 20:00. A reading at 19:00 joins it, and a reading at 21:00
                    // starts a new movement.
                    if (record.MozgasIdopontjaDT < lastEnd.AddHours(muszak_idokorlat_))
                        valid = false;
                }

                //Új rekord létrehozása
                HwEntryMovement newMovement = null;
                if (valid)
                {
                    newMovement = new HwEntryMovement();
                    newMovement.HwEntryPackage = insertPackage;
                    // Takes the last employment link for this employee whose Belepes is on or
                    // before the day and whose Kilepes is blank or on or after it. These are
                    // string comparisons, so both sides must use the same fixed-width date format.
                    newMovement.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(
                        delegate(OpusJogviszonyber node)
                        {
                            return (node.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                                && nap.CompareTo(node.Belepes) >= 0
                                && (string.IsNullOrWhiteSpace(node.Kilepes) || nap.CompareTo(node.Kilepes) <= 0)
                                );
                        }
                    );
                    // Day uses the same helper as nap, so the movement's Day matches the day
                    // string used for the employment lookup.
                    newMovement.Day = Helper.DateToString(record.MozgasIdopontjaDT);

                    // A new In movement carries only the in time.
                    newMovement.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    newMovement.MoveOut = string.Empty;
                    // The incomplete flag comes from the repeated-direction check in Process.
                    newMovement.Incomplete = incomplete;
                    // Absence is copied only for complete readings. An incomplete absence reading
                    // is stored as a plain timed movement.
                    if (!string.IsNullOrEmpty(record.Absence) && !incomplete)
                    {
                        newMovement.Absence = record.Absence;
                        newMovement.MoveOut = string.Empty;
                    }
                    // Without an employment link, the movement is neither saved nor remembered,
                    // and the detail below is skipped too.
                    if (newMovement.OpusJogviszonyber != null)
                    {
                        m_session.Save(newMovement);
                        // Remembered so that later readings in the same file find it through
                        // FindPreviousMovement.
                        m_AddedMovements.Add(newMovement);
                    }
                }
                else
                {
                    // Inside the window the previous movement is reused and its in time is left
                    // unchanged. Update is called only when the reading is incomplete.
                    movementToUpdate = prevMovement;
                    newMovement = movementToUpdate;

                    if (!string.IsNullOrEmpty(record.Absence))
                    {
                        newMovement.Absence = record.Absence;
                    }
                    if (incomplete)
                    {
                        newMovement.Incomplete = true;
                        m_session.Update(newMovement);
                    }
                }

                //Új mozgás létrehozása
                HwEntryMovementDetails newDetail = new HwEntryMovementDetails();
                // Every accepted reading gets one detail row, linked to the movement chosen above
                // and to the matched terminal.
                newDetail.HwEntryMovement = newMovement;
                newDetail.HwTerminal = terminal;
                newDetail.Direction = record.MozgasTipusa;
                newDetail.DirectionEnum = EntryMovementDirectionEnum.In;
                newDetail.DirectionType = record.MozgasTipusa;
                newDetail.CheckDate = record.MozgasIdopontjaDT;

                //Mentés
                if (newDetail.HwEntryMovement.OpusJogviszonyber != null)
                {
                    // A reused movement has an employment link, because FindPreviousMovement
                    // dereferences it while matching. Only a new movement without one skips this
                    // save.
                    m_session.Save(newDetail);
                }
            }
        }

        /// <summary>
        /// Records an Out reading the same way Belepes records an In reading, with two differences.
        /// A reading inside the window writes its time into the previous movement's MoveOut and
        /// always updates it, and a new movement carries only an out time.
        /// </summary>
        private void Kilepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            HwEntryMovement prevMovement = FindPreviousMovement(record);

            bool valid = true;

            //Keresés a terminalon
            HwTerminal terminal = m_TerminalsList.FindLast(
                        delegate(HwTerminal node)
                        {
                            if (node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper())
                            {
                                if (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value)
                                {
                                    if (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value)
                                    {
                                        return true;
                                    }
                                }
                            }
                            return false;
                        }
                    );

            if (terminal != null && terminal.Status == TerminalStatusEnum.ACTIVE && terminal.Type == (int)TerminalTypeEnum.InOut && record.DolgozoTorzsszama.Trim() != "" && record.DolgozoTorzsszama.Trim() != "0")
            {
                if (prevMovement != null)
                {
                    //Ez a be történjen már után?
                    DateTime lastEnd = record.MozgasIdopontjaDT;
                    int muszak_idokorlat_ = m_muszak_idokorlat;
                    // Uses the same reference-time rules as Belepes.
                    if (prevMovement.MoveIn.Trim() == "" && prevMovement.MoveOut != "")
                    {
                        lastEnd = DateTime.ParseExact(prevMovement.Day + prevMovement.MoveOut, DATE_TIME_FORMAT_DATABASE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                        muszak_idokorlat_ = 0;
                    }
                    else if (prevMovement.MoveIn.Trim() == "" && prevMovement.MoveOut == "")
                    {
                        lastEnd = DateTime.ParseExact(prevMovement.Day + "000000", DATE_TIME_FORMAT_DATABASE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                    }
                    else
                    {
                        lastEnd = DateTime.ParseExact(prevMovement.Day + prevMovement.MoveIn, DATE_TIME_FORMAT_DATABASE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                    }

                    // Example with a 12-hour window: an in time of 220000 on the previous day ends
                    // the window at 10:00 today, so an out reading at 06:00 closes that movement
                    // instead of opening one. This works only when the employee has no movement on
                    // the reading's own day, because FindPreviousMovement searches that day first.
                    if (record.MozgasIdopontjaDT < lastEnd.AddHours(muszak_idokorlat_))
                        valid = false;
                }

                //Új rekord létrehozása
                HwEntryMovement movementToUpdate = null;
                HwEntryMovement newMovement = null;
                if (valid)
                {
                    newMovement = new HwEntryMovement();
                    newMovement.HwEntryPackage = insertPackage;
                    newMovement.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(
                        delegate(OpusJogviszonyber node)
                        {
                            return (
                                node.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                                && nap.CompareTo(node.Belepes) >= 0
                                && (string.IsNullOrWhiteSpace(node.Kilepes) || nap.CompareTo(node.Kilepes) <= 0)
                                );
                        }
                    );
                    newMovement.Day = Helper.DateToString(record.MozgasIdopontjaDT);

                    // A new Out movement has no in time.
                    newMovement.MoveIn = string.Empty;
                    newMovement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    newMovement.Incomplete = incomplete;
                    // A complete absence reading also clears the out time, leaving a movement with
                    // the absence code and neither time.
                    if (!string.IsNullOrEmpty(record.Absence) && !incomplete)
                    {
                        newMovement.Absence = record.Absence;
                        newMovement.MoveOut = string.Empty;
                    }
                    if (newMovement.OpusJogviszonyber != null)
                    {
                        m_session.Save(newMovement);
                        m_AddedMovements.Add(newMovement);
                    }
                }
                else
                {
                    movementToUpdate = prevMovement;
                    newMovement = movementToUpdate;

                    // The reading's time replaces any out time already stored, so the latest out
                    // reading inside the window wins.
                    newMovement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    if (!string.IsNullOrEmpty(record.Absence))
                    {
                        newMovement.Absence = record.Absence;
                    }
                    if (incomplete)
                    {
                        newMovement.Incomplete = true;
                    }
                    m_session.Update(newMovement);
                }

                //Új mozgás létrehozása
                HwEntryMovementDetails newDetail = new HwEntryMovementDetails();
                newDetail.HwEntryMovement = newMovement;
                newDetail.HwTerminal = terminal;
                // The detail direction is fixed to Out, and the raw code goes into DirectionType.
                newDetail.DirectionEnum = EntryMovementDirectionEnum.Out;
                newDetail.CheckDate = record.MozgasIdopontjaDT;
                newDetail.DirectionType = record.MozgasTipusa;

                //Mentés
                if (newDetail.HwEntryMovement.OpusJogviszonyber != null)
                {
                    m_session.Save(newDetail);
                }
            }
        }

        /// <summary>
        /// Finds the movement that an employee's reading may continue, searching in this order:
        /// movements added in this run on the reading's day, then loaded movements on that day,
        /// then added movements on the day before, then loaded movements on the day before. Each
        /// search takes the last match in its list and compares employee numbers upper-cased.
        /// </summary>
        private HwEntryMovement FindPreviousMovement(ImportRecord record)
        {
            CultureInfo enUS = new CultureInfo("en-US");
            // Parses the date text again with en-US rules. ImportRecord has already accepted this
            // text in that culture's "G" layout.
            DateTime movementDate = Convert.ToDateTime(record.MozgasIdopontja, enUS);

            // Movements from this run are searched before loaded ones, so a movement saved earlier
            // from the same file takes precedence.
            HwEntryMovement prevMovement = m_AddedMovements.FindLast(
                delegate(HwEntryMovement node)
                {
                    return node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                        && node.Day == movementDate.ToString("yyyyMMdd");
                }
            );

            if (prevMovement == null)
            {
                prevMovement = m_MovementsList.FindLast(
                    delegate(HwEntryMovement node)
                    {
                        return node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                            && node.Day == movementDate.ToString("yyyyMMdd");
                    }
                );

                if (prevMovement == null)
                {
                    // The previous day is searched only when neither list has a match on the
                    // reading's own day.
                    prevMovement = m_AddedMovements.FindLast(
                        delegate(HwEntryMovement node)
                        {
                            return node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                                && node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd");
                        }
                    );

                    if (prevMovement == null)
                    {
                        prevMovement = m_MovementsList.FindLast(
                            delegate(HwEntryMovement node)
                            {
                                return node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper()
                                    && node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd");
                            }
                        );
                    }
                }
            }

            return prevMovement;
        }

        /// <summary>
        /// Runs one import and reports the outcome. It returns Failure for a file name already
        /// imported, FileOpenFailure for exceptions while reading or parsing, ErrorDuringProcess
        /// for database errors, CompleteErrors when some lines were not accepted, and Success
        /// otherwise. It returns LogFileError for an exception outside the file-reading block, such
        /// as a failure to create the log.
        /// </summary>
        public VTPortal.Enums.ImportResultEnum Process(string fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes)
        {
            
            // Stores the window in the static field that Belepes and Kilepes read. The incomplete
            // check below uses the argument directly.
            m_muszak_idokorlat = muszak_idokorlat;

            // Cleared on every run, so FindPreviousMovement sees only the movements from this
            // file.
            m_AddedMovements = new List<HwEntryMovement>();
            string fileNameOnly = Path.GetFileName(fileName).ToUpper();

            DateTime now = DateTime.Now;
            // The log name joins the upper-cased file name, an underscore, the run time as
            // yyyyMMddHHmmss and ".log". Opening it with append set to false overwrites any file
            // of that name.
            string filename_ = string.Format("{0}\\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, now);
            StreamWriter log = null;

            try
            {
                // Writing data to logfile
                log = new StreamWriter(filename_, false, Encoding.UTF8);
                log.WriteLine(String.Format(GetText("IMM_START_OF_PROCESS"), now));
                log.WriteLine(String.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));

                #region Check the file existence

                // Compares upper-cased names with the packages cached by the constructor, so the
                // file name alone, not its path or content, marks a file as already imported.
                if (m_Packages.Exists(node => node.FileName.ToUpper() == fileNameOnly))
                {
                    log.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.Failure;
                }

                #endregion

                /*
                 *  Step 1
                 */

                #region Parse movements from file

                StreamReader sr = null;
                try
                {
                    // Reading datafile
                    sr = new StreamReader(fileName, Encoding.UTF8);
                    // Splitting on Environment.NewLine keeps empty entries, so a final line break
                    // leaves a blank last element that is counted as an empty line.
                    string[] lines = sr.ReadToEnd().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                    log.WriteLine(GetText("IMM_FIRST_PHASE"));
                    int empty = 0;
                    int invalid = 0;
                    List<ImportRecord> records = new List<ImportRecord>();

                    // The loop starts at 1, so the first line is never parsed. Logged line numbers
                    // are 1-based (i + 1).
                    for (int i = 1; i < lines.Length; i++)
                    {
                        if (string.IsNullOrWhiteSpace(lines[i]))
                        {
                            log.WriteLine(String.Format(GetText("IMM_EMPTY_LINE"), i + 1));
                            empty++;
                        }
                        else
                        {
                            ImportRecord record = new ImportRecord(i + 1, lines[i]);
                            // A record rejected without error text still counts as invalid, and
                            // nothing is written to the log for it.
                            if (string.IsNullOrWhiteSpace(record.ErrorText) && record.Valid)
                            {
                                records.Add(record);
                            }
                            else
                            {
                                log.Write(record.ErrorText);
                                invalid++;
                            }
                        }
                    }
                    log.WriteLine(String.Format(GetText("IMM_PROCESSED_LINES"), records.Count, invalid, empty, lines.Length));
                    log.WriteLine(GetText("IMM_FIRST_PHASE"));

                    if (records.Count > 0)
                    {
                        #endregion

                        /*
                        * Step 2 
                        */

                        #region Insert into database

                        log.WriteLine(GetText("IMM_SECOND_PHASE"));
                        // The earliest reading sets how far back the lookups reach: midnight two
                        // days before its date. For a first reading at 08:00 on day D, details
                        // from D-2 00:00 and movements whose Day string is D-2 or later are
                        // loaded.
                        DateTime minDate = records.Min(node => node.MozgasIdopontjaDT);
                        try
                        {
                            // These lists replace any lists from an earlier run in the shared
                            // static fields.
                            m_MovementDetailsList = GetTable<HwEntryMovementDetails>("CheckDate", minDate.Date.AddDays(-2), false) as List<HwEntryMovementDetails>;
                            m_MovementsList = GetTable<HwEntryMovement>("Day", Helper.DateToString(minDate.Date.AddDays(-2)), false) as List<HwEntryMovement>;
                        }
                        catch (Exception ex)
                        {
                            log.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            log.WriteLine(ex.Message);
                            return ImportResultEnum.ErrorDuringProcess;
                        }
                        // Everything from here to Commit is one transaction. Any exception rolls
                        // back every row from this file, including the package.
                        ITransaction transaction = m_session.BeginTransaction();
                        try
                        {
                            HwEntryPackage insertPackage = new HwEntryPackage();
                            insertPackage.ReadingDate = Helper.DateToString(now);
                            insertPackage.ReadingTime = Helper.TimeToString6(now);
                            insertPackage.FileName = fileNameOnly;
                            // The counts include the skipped header and any blank trailing
                            // element, so ProcessedRows is the raw line count. SavedRows counts
                            // accepted records, including those later dropped in Belepes or
                            // Kilepes.
                            insertPackage.ProcessedRows = lines.Length;
                            insertPackage.FailedRows = invalid + empty;
                            insertPackage.SavedRows = records.Count;
                            // The package is saved first so that each new movement can reference
                            // it.
                            m_session.Save(insertPackage);


                            foreach (ImportRecord record in records)
                            {
                                bool incomplete = false;

                                // Upper-cased lookup of the employee, whose AzonK is compared
                                // below.
                                OpusTorzs torzs = m_OpusTorzsList.FindLast(delegate(OpusTorzs node) { return node.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper(); });

                                // With incompleteEnabled, a reading that repeats the employee's
                                // previous direction is flagged incomplete. First the nearest
                                // earlier line of this file for the same employee is checked. For
                                // example, two In readings at 08:00 and 09:00 with a 12-hour
                                // window give 08:00 + 12 h = 20:00, which is not before 09:00, so
                                // the second reading is incomplete. An absence reading on either
                                // side never triggers this.
                                if (incompleteEnabled)
                                {
                                    // Megnézzük a rekordok között, hogy van e dupla belépés
                                    ImportRecord same = records.FindLast(
                                        delegate(ImportRecord node)
                                        {
                                            // Index is the file line number and records are kept
                                            // in file order, so this finds the nearest earlier
                                            // line. The employee numbers are compared
                                            // case-sensitively.
                                            return node.DolgozoTorzsszama == record.DolgozoTorzsszama && node.Index < record.Index;
                                        }
                                    );

                                    if (same != null)
                                    {
                                        if (record.MozgasTipusaEnum == same.MozgasTipusaEnum && record.Absence.Trim() == "" && same.Absence.Trim() == "")
                                        {
                                            if (same.MozgasIdopontjaDT.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                            {
                                                incomplete = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Ha nem volt a rekordokban, akkor megnézzük a mostani datumig


                                        HwEntryMovementDetails lastDetails = m_MovementDetailsList.FindLast(delegate(HwEntryMovementDetails node) { return node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.AzonK == torzs.AzonK; });
                                        // With no earlier line in the file, the last loaded detail
                                        // for the same employee (matched by AzonK, in list order)
                                        // decides. If it has the same direction as the reading,
                                        // the reading is incomplete, with no time limit.
                                        if (lastDetails != null)
                                        {
                                            if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.In && lastDetails.DirectionEnum == EntryMovementDirectionEnum.In)
                                            {
                                                incomplete = true;
                                            }
                                            else
                                            {
                                                if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Out && lastDetails.DirectionEnum == EntryMovementDirectionEnum.Out)
                                                {
                                                    incomplete = true;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Readings whose code matched neither map have no MozgasTipusa and
                                // are skipped here. Absence readings carry Out and go to Kilepes.
                                if (!string.IsNullOrEmpty(record.MozgasTipusa))
                                {
                                    if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.In)
                                    {
                                        Belepes(record, insertPackage, incomplete);
                                    }
                                    else
                                    {
                                        Kilepes(record, insertPackage, incomplete);
                                    }
                                }
                            }

                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            log.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            log.WriteLine(ex.Message);
                            return ImportResultEnum.ErrorDuringProcess;
                        }

                        log.WriteLine(GetText("IMM_SAVED_DATA"));
                        log.WriteLine(GetText("IMM_SECOND_PHASE"));

                        #endregion

                    }
                    // Some errors
                    if (records.Count < lines.Length - 1 - (string.IsNullOrWhiteSpace(lines[lines.Length - 1]) ? 1 : 0))
                    {
                        // The expected number of data lines is all lines minus the header and
                        // minus a blank last element. Any shortfall, whether from rejected or
                        // blank lines, gives CompleteErrors. Example: a header, five data lines
                        // and a final line break split into 7 elements, so 5 are expected, and 4
                        // accepted records return CompleteErrors.
                        return ImportResultEnum.CompleteErrors;
                    }
                    // No error
                    return ImportResultEnum.Success;
                }
                catch (Exception ex)
                {
                    // Any exception in this block outside the transaction, including one thrown
                    // while parsing records, ends up here.
                    log.WriteLine(GetText("IMM_OPEN_ERROR"));
                    log.WriteLine(ex.Message);
                    // File open error
                    return ImportResultEnum.FileOpenFailure;
                }
                finally
                {
                    // A return from inside the try still closes the reader here, and then the
                    // outer finally runs.
                    if (sr != null) sr.Close();
                }

            }
            catch
            {
                // Logfile error
                return ImportResultEnum.LogFileError;
            }
            finally
            {
                // The closing lines are written whenever the log was opened, whatever the result.
                // When creating the log failed, nothing is written.
                if (log != null)
                {
                    log.WriteLine(String.Format(GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    log.WriteLine("--------------------------------------------------------------------------------");
                    log.Close();
                }
            }
        }

        #region Static methods

        #region GetText

        /// <summary>
        /// Looks up a localized text in the current thread's culture. When no resource set can be
        /// found, the exception is swallowed and the key itself is returned. A key missing from a
        /// set that was found makes GetString return null instead.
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

        #endregion
        
        #endregion

        #endregion

    }
}
