/*
 * Imports a tab-separated file of terminal punches into entry and exit movement records through an
 * NHibernate session. The constructor loads reference tables into static lists: packages, people,
 * terminals, active employment relations and person-ID mappings. Both the manager and the nested
 * ImportRecord parser read those lists, so the constructor must run before Process. Process first
 * parses and validates every line into ImportRecord objects. It then loads recent movements and,
 * inside one transaction, saves a package row and routes each valid record to Belepes or Kilepes.
 * Those two methods use FindPreviousMovement to choose between extending an existing movement and
 * creating a new one, and they record each movement created in this run in m_AddedMovements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using VTPortal.Enums;
using VTPortal.DAL.Entities;
using System.Globalization;
using VTPortal.BLL.Entities.Zalrefen.Movement;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using NHibernate;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// All working state is held in static fields, so constructing a second instance replaces the
    /// session and lists that every other instance reads.
    /// </summary>
    public class ImportMovementDalrodexManager : IImportMovementManager
    {
        private const string DATE_TIME_FORMAT = "M/dd/yyyy H:mm:ss tt";
        private const string DATE_TIME_FORMAT_DATABASE = "yyyyMMddHHmmss";
        private const int DATE_LENGTH = 10;
        /// <summary>
        /// Cached resource manager, filled by the constructor; until then ResMan builds a fresh
        /// ResourceManager on every access.
        /// </summary>
        private static ResourceManager m_ResMan;


        /// <summary>
        /// Resources are looked up in the executing assembly under a base name made from the
        /// assembly's simple name followed by ".VTPortal".
        /// </summary>
        public static ResourceManager ResMan
        {
            get
            {
                if (m_ResMan != null)
                    return m_ResMan;
                return new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal", Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// Parses and validates one tab-separated line. Every problem found appends to ErrorText
        /// and clears Valid, and Process accepts a record only when both are clean. The checks read
        /// the outer class's static terminal and person lists, so they depend on the manager's
        /// constructor having run.
        /// </summary>
        private class ImportRecord
        {
            private int m_Index;
            private String m_Line;
            private String m_DolgozoTorzsszama;
            private String m_MozgasTipusa;
            /// <summary>
            /// Stays Belepes when field 1 matches no known direction or absence code; such records
            /// are skipped later because MozgasTipusa stays null.
            /// </summary>
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.Belepes;
            private String m_MozgasIdopontja;
            /// <summary>
            /// Keeps today's date when the line has too few fields for a date. If parsing fails, it
            /// becomes DateTime.MinValue, because TryParseExact writes that value to its out
            /// argument.
            /// </summary>
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;
            private String m_TerminalAzonositoja;
            /// <summary>
            /// Collects one formatted log line per problem, written through WriteError.
            /// </summary>
            private String m_ErrorText = String.Empty;
            private String m_Absence = String.Empty;
            private bool m_valid = true;

            private PortalManager m_PortalManager;

            /// <summary>
            /// Ten entries, so a valid line must have exactly ten fields. Some entries double as
            /// maximum lengths: index 1 is 10 (employee ID), index 3 is 20 (absence code), index 5
            /// is 10 (terminal code), and indexes 3 and 4 together give 30 (date text).
            /// </summary>
            private readonly int[] FIELD_LENGTHS = { 20, 10, 10, 20, 10, 10, 10, 10, 50, 50 };

            //Mindig van index
            public int Index
            {
                get { return m_Index; }
            }
            //Lehet null
            public String DolgozoTorzsszama
            {
                get { return m_DolgozoTorzsszama; }
            }
            // Mindig van, de ellenőrizni kell
            public String MozgasTipusa
            {
                get { return m_MozgasTipusa; }
            }
            public EntryMovementDirectionEnum MozgasTipusaEnum
            {
                get { return m_MozgasTipusaEnum; }
            }
            //Lehet null
            public String MozgasIdopontja
            {
                get { return m_MozgasIdopontja; }
            }
            public DateTime MozgasIdopontjaDT
            {
                get { return m_MozgasIdopontjaDT; }
            }
            //Lehet null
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
                get { return m_valid; }
            }
            public String Absence
            {
                get { return m_Absence; }
            }
            /// <summary>
            /// Takes the 1-based line number and raw text. Fields are read by position: 1 is the
            /// direction or absence code, 3 the timestamp, 4 the terminal code, 5 the employee ID
            /// and 8 a terminal name. Each field is read only if the line is long enough to contain
            /// it.
            /// </summary>
            public ImportRecord(int index, string line)
            {
                m_Index = index;
                m_Line = line;

                // Empty fields are kept so positions do not shift: "a\t\tb" splits into three
                // fields, the middle one empty.
                String[] fields = line.Split(new String[] { "\t" }, StringSplitOptions.None);

                // The instance field is always null at this point, so every record creates its own
                // PortalManager.
                if (m_PortalManager == null)
                    m_PortalManager = new PortalManager();

                // A wrong field count is logged, but parsing still continues on whatever fields
                // exist, so one line can collect several errors.
                if (fields.Length > FIELD_LENGTHS.Length)
                    WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);

                if (fields.Length < FIELD_LENGTHS.Length)
                    WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);

                // The date is parsed before the terminal check because that check compares
                // MozgasIdopontjaDT against each terminal's validity window.
                if (fields.Length > 3)
                    PutMovementDate(fields[3], "");

                if (fields.Length > 1)
                {
                    // A code found in both dictionaries is treated only as an absence. A code
                    // found in neither leaves MozgasTipusa null without any error.
                    if (m_PortalManager.GetMovementDirectionTypes().ContainsKey(fields[1]) && !m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(fields[1]))
                        PutDirection(fields[1]);

                    //Hiányzás feloldása ha ilyen típusú van
                    if (m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(fields[1]))
                        PutAbsence(fields[1]);
                }

                if (fields.Length > 4)
                {

                    // Takes the last terminal whose code matches case-insensitively, whose
                    // ValidFrom/ValidTo window contains the punch time (a null bound is open), and
                    // whose type is Direction.
                    var validTerminal = m_TerminalsList.FindLast((node) => {
                                                                   if (node.TerminalCode.ToUpper() == fields[4].ToUpper())
                                                                   {
                                                                       if ((node.ValidFrom == null || MozgasIdopontjaDT >= node.ValidFrom.Value))
                                                                       {
                                                                           if ((node.ValidTo == null || MozgasIdopontjaDT <= node.ValidTo.Value))
                                                                           {
                                                                               return node.Type == (int)TerminalTypeEnum.Direction;
                                                                           }
                                                                       }
                                                                   }
                                                                   return false;
                                                               });



                    // This marks the record invalid without adding error text, so Process counts
                    // it as failed but writes nothing for it to the log.
                    if (validTerminal == null)
                        m_valid = false;

                    String terminalName = String.Empty;
                    if (fields.Length > 8)
                        terminalName = fields[8];

                    // This check only needs the code to exist somewhere in the terminal list; it
                    // ignores the validity window and the terminal type.
                    PutTerminal(fields[4], terminalName);

                }

                if (fields.Length > 5)
                    PutEmployeeRegistrationNumber(fields[5]);
            }

            

            /// <summary>
            /// Appends a line built from the record's index, the raw line and the message. When a
            /// field name is given, it also appends that field's name and value. Each call clears
            /// Valid and ends with a newline, so several errors produce several log lines.
            /// </summary>
            private void WriteError(string text, string fieldName, string value)
            {
                m_ErrorText += String.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if (!String.IsNullOrWhiteSpace(fieldName))
                    m_ErrorText += String.Format(GetText("IMM_LOG_FIELD"), fieldName, value);

                m_valid = false;
                m_ErrorText += Environment.NewLine;
            }

            /// <summary>
            /// Accepts a non-blank code of at most 20 characters, stores it as the movement code,
            /// and forces the direction to Kilepes. It then resolves the absence value from the
            /// absence-code dictionary, and that value is later written onto the movement.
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
                m_MozgasTipusaEnum = EntryMovementDirectionEnum.Kilepes;

                m_PortalManager.GetMovementDirectionAbsenceCodes().TryGetValue(absence, out m_Absence);
            }
            /// <summary>
            /// Looks up the code's configured direction. Belepes and Kilepes copy the code and the
            /// enum. Any other direction blanks the code, which then triggers the empty-field error
            /// below.
            /// </summary>
            private void PutDirection(string pDirection)
            {
                MovementDirection direction;

                m_PortalManager.GetMovementDirectionTypes().TryGetValue(pDirection, out direction);

                if (direction.Direction == EntryMovementDirectionEnum.Belepes)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Belepes;
                }
                else
                {
                    if (direction.Direction == EntryMovementDirectionEnum.Kilepes)
                    {
                        m_MozgasTipusa = pDirection;
                        m_MozgasTipusaEnum = EntryMovementDirectionEnum.Kilepes;
                    }
                    else
                    {
                        m_MozgasTipusa = "";
                    }
                }

                if (String.IsNullOrWhiteSpace(m_MozgasTipusa))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    return;
                }


                if (direction.Direction == EntryMovementDirectionEnum.Kilepes)
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Kilepes;
            }

            /// <summary>
            /// Requires a non-blank terminal code of at most 10 characters that matches some
            /// terminal in m_TerminalsList, ignoring case.
            /// </summary>
            private void PutTerminal(String terminalId, string terminalName)
            {
                m_TerminalAzonositoja = terminalId;
                if (String.IsNullOrWhiteSpace(m_TerminalAzonositoja))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }

                if (m_TerminalAzonositoja.Length > FIELD_LENGTHS[5])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }

                var terminal = m_TerminalsList.Find(node => node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper());

                if (terminal == null)
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);

            }

            /// <summary>
            /// Requires a non-blank ID of at most 10 characters. It must match an OpusTorzsber
            /// HivSzszama, ignoring case, with the last match winning. That mapping's AzonK must
            /// also appear in the person list.
            /// </summary>
            private void PutEmployeeRegistrationNumber(string employeeOuterId)
            {
                m_DolgozoTorzsszama = employeeOuterId;
                if (String.IsNullOrWhiteSpace(m_DolgozoTorzsszama))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

                if (m_DolgozoTorzsszama.Length > FIELD_LENGTHS[1])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }


                var torzsber = m_OpusTorzsber.FindLast(node => node.HivSzszama.ToUpper() == m_DolgozoTorzsszama.ToUpper());

                if (torzsber == null)
                {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

                if (!m_OpusTorzsList.Exists(node => node.AzonK == torzsber.AzonK))
                {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

            }


            /// <summary>
            /// Requires non-blank text of at most 30 characters that parses exactly with the en-US
            /// "G" pattern: month/day/year followed by a 12-hour time with seconds and AM or PM.
            /// </summary>
            private void PutMovementDate(string date, string format)
            {

                CultureInfo culture = new CultureInfo("en-US");

                m_MozgasIdopontja = date;

                if (String.IsNullOrWhiteSpace(m_MozgasIdopontja))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }

                if (m_MozgasIdopontja.Length > (FIELD_LENGTHS[3] + FIELD_LENGTHS[4]))
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }

                if (!DateTime.TryParseExact(m_MozgasIdopontja, "G", culture, DateTimeStyles.None, out m_MozgasIdopontjaDT))
                {
                    WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }

            }
        }

        /// <summary>
        /// The one session used for every query, save and transaction in this class.
        /// </summary>
        private static ISession m_session;
        private static List<HwEntryPackage> m_Packages;
        private static List<OpusTorzs> m_OpusTorzsList;
        private static List<HwTerminal> m_TerminalsList;
        /// <summary>
        /// Details and movements are reloaded by each Process call, starting two days before the
        /// earliest punch in the file.
        /// </summary>
        private static List<HwEntryMovementDetails> m_MovementDetailsList;
        private static List<HwEntryMovement> m_MovementsList;
        private static List<OpusJogviszonyber> m_OpusJogviszonybeList;
        private static List<OpusTorzsber> m_OpusTorzsber;
        private static String m_logDir;
        /// <summary>
        /// Shift time limit in hours; Process overwrites it on every call.
        /// </summary>
        private static int m_muszak_idokorlat = 12;
        /// <summary>
        /// Minimum gap in minutes between two same-direction punches before the second can be
        /// flagged incomplete; Process overwrites it on every call.
        /// </summary>
        private static int m_double_entry_minutes = 1;
        /// <summary>
        /// Movements saved during the current Process run. The lookups search this list first
        /// because these movements are not in m_MovementsList.
        /// </summary>
        private static List<HwEntryMovement> m_AddedMovements;

        /// <summary>
        /// Returns every row of T. When a field is given, it filters on field == value if isEqual
        /// is true, or on field &gt;= value otherwise. A blank field applies no filter.
        /// </summary>
        private IList<T> GetTable<T>(String field, Object value, bool isEqual)
        {
            var crit = m_session.CreateCriteria(typeof(T));

            if (!String.IsNullOrWhiteSpace(field))
            {
                if (isEqual)
                    crit.Add(NHibernate.Criterion.Restrictions.Eq(field, value));
                else
                    crit.Add(NHibernate.Criterion.Restrictions.Ge(field, value));
            }

            return crit.List<T>();
        }

        /// <summary>
        /// Opens the session and loads all reference lists once. Employment relations are limited
        /// to rows whose Torolt equals "0".
        /// </summary>
        public ImportMovementDalrodexManager(String logDir)
        {
            m_ResMan = ResMan;

            m_session = VTPortal.DAL.DAO.Configurator.CreateSession();
            m_Packages = this.GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzsList = this.GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_TerminalsList = this.GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;
            m_OpusJogviszonybeList = this.GetTable<OpusJogviszonyber>("Torolt", "0", true) as List<OpusJogviszonyber>;
            m_OpusTorzsber = this.GetTable<OpusTorzsber>(null, null, false) as List<OpusTorzsber>;

            m_logDir = logDir;
        }

        private readonly static string DATE_FORMAT = DATE_TIME_FORMAT.Substring(0, DATE_LENGTH);

        /// <summary>
        /// Records an entry punch. It either attaches a detail row to the person's recent movement
        /// or starts a new movement with MoveIn set. Nothing is written unless the terminal is
        /// active and of type Direction and the person maps to an OpusTorzsber.
        /// </summary>
        private void Belepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            OpusTorzsber torzsber;
            HwEntryMovement movement = FindPreviousMovement(record, out torzsber);



            // Starts by assuming a new movement is needed; the time checks below switch to reusing
            // the previous one.
            bool entryWithoutExit = true;

           
            // This lookup applies only the code and the validity window; the status and type are
            // checked in the condition below.
            HwTerminal terminal = m_TerminalsList.FindLast((node) =>
            {
                if (node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper())
                {
                    if ((node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value))
                    {
                        if ((node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value))
                        {
                            {
                                return true;

                            }
                        }
                    }
                }
                return false;
            });

            bool kontroll_vissza = true;

            if (terminal != null && terminal.Status == TerminalStatusEnum.ACTIVE && terminal.Type == (int)TerminalTypeEnum.Direction && torzsber != null)
            {

                if (movement != null)
                {
                    DateTime kezdet = record.MozgasIdopontjaDT;
                    if (movement.MoveIn.Trim() != "")
                    {
                        // Day and MoveIn are joined into a 14-character yyyyMMddHHmmss string to
                        // get the previous movement's start time.
                        kezdet = DateTime.ParseExact(movement.Day + movement.MoveIn, DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture, DateTimeStyles.None);

                    }
                    else
                    {
                        kezdet = Helper.StringToDate(movement.Day);
                        // The hour-limit check is skipped only when the year, the month and the
                        // day all differ from the punch date.
                        if (kezdet.Year != record.MozgasIdopontjaDT.Year)
                            if (kezdet.Month != record.MozgasIdopontjaDT.Month)
                                if (kezdet.Day != record.MozgasIdopontjaDT.Day)
                                {
                                    entryWithoutExit = true;
                                    kontroll_vissza = false;
                                }

                    }

                    // Example with a 12-hour limit: if the previous MoveIn is 08:00, a new entry
                    // at 15:00 falls before 20:00 and reuses that movement, while an entry at
                    // 21:00 starts a new one.
                    if (kontroll_vissza)
                        if (record.MozgasIdopontjaDT < kezdet.AddHours(m_muszak_idokorlat))
                        {
                            entryWithoutExit = false;
                        }
                }
                HwEntryMovement actMovement = null;

                if (entryWithoutExit)
                {
                    actMovement = new HwEntryMovement();
                    actMovement.HwEntryPackage = insertPackage;
                    // Picks the person's last employment relation whose Belepes..Kilepes range
                    // contains the punch day, compared as day strings. A blank Kilepes means the
                    // relation is still open.
                    actMovement.OpusJogviszonyber = m_OpusJogviszonybeList
                        .FindLast(
                            (node) => node.OpusTorzs.AzonK == torzsber.AzonK &&
                            nap.CompareTo(node.Belepes) >= 0 &&
                            (String.IsNullOrWhiteSpace(node.Kilepes) || nap.CompareTo(node.Kilepes) <= 0)
                        );

                    actMovement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    actMovement.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    // A single space stands for "no time", which matches the Trim() checks on
                    // MoveIn elsewhere.
                    actMovement.MoveOut = " ";
                    actMovement.Incomplete = incomplete;

                    //Hianyzas beirasa
                    if (!String.IsNullOrEmpty(record.Absence) && !incomplete)
                    {
                        actMovement.Absence = record.Absence;
                        actMovement.MoveOut = " ";
                    }

                    // A movement with no matching employment relation is neither saved nor
                    // remembered. The detail row below is skipped for it too.
                    if (actMovement.OpusJogviszonyber != null)
                    {
                        m_session.Save(actMovement);
                        m_AddedMovements.Add(actMovement);
                    }
                }
                else
                {
                   

                    actMovement = movement;
                    if (!String.IsNullOrEmpty(record.Absence))
                        actMovement.Absence = record.Absence;

                    // An explicit Update is issued only when the reused movement is flagged
                    // incomplete.
                    if (incomplete)
                    {
                        actMovement.Incomplete = true;

                        m_session.Update(actMovement);
                    }

                }

                // Every accepted punch gets one detail row linking the movement, the terminal, the
                // direction code, the direction enum and the exact time.
                HwEntryMovementDetails actMovementDetail = new HwEntryMovementDetails();
                actMovementDetail.HwEntryMovement = actMovement;
                actMovementDetail.HwTerminal = terminal;
                actMovementDetail.Direction = record.MozgasTipusa;
                actMovementDetail.DirectionEnum = record.MozgasTipusaEnum;
                actMovementDetail.DirectionType = record.MozgasTipusa;
                actMovementDetail.CheckDate = record.MozgasIdopontjaDT;

                if (actMovementDetail.HwEntryMovement.OpusJogviszonyber != null)
                    m_session.Save(actMovementDetail);
            }
        }
        /// <summary>
        /// Records an exit punch. It either closes the person's recent movement by setting MoveOut
        /// or starts a new movement that has only an exit time. The same terminal and person
        /// conditions as Belepes apply.
        /// </summary>
        private void Kilepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            OpusTorzsber torzsber;
            HwEntryMovement movement = FindPreviousMovement(record, out torzsber);

            bool entryWithoutExit = true;

        


            HwTerminal terminal = m_TerminalsList.FindLast((node) => {
                                                                     if (node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper())
                                                                     {
                                                                         if ((node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value))
                                                                         {
                                                                             if ((node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value))
                                                                             {
                                                                                 {
                                                                                     return true;
                                                                                 }
                                                                             }
                                                                         }
                                                                     }
                                                                     return false;
                                                                 });


            if (terminal != null && terminal.Status == TerminalStatusEnum.ACTIVE && terminal.Type == (int)TerminalTypeEnum.Direction && torzsber != null)
            {

                if (movement != null)
                {
                    DateTime kezdet = record.MozgasIdopontjaDT;
                    if (movement.MoveIn.Trim() != "")
                    {
                        kezdet = DateTime.ParseExact(movement.Day + movement.MoveIn, DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture, DateTimeStyles.None);

                        // A previous movement with an entry on the same calendar day as this exit
                        // is always reused.
                        if (kezdet.Year == record.MozgasIdopontjaDT.Year)
                            if (kezdet.Month == record.MozgasIdopontjaDT.Month)
                                if (kezdet.Day == record.MozgasIdopontjaDT.Day)
                                {
                                    entryWithoutExit = false;
                                }
                    }
                    else if (movement.Day != nap)
                        kezdet = Helper.StringToDate(movement.Day);

                    // Example for an overnight shift with a 12-hour limit: MoveIn 22:00 the day
                    // before and an exit at 06:00 gives 06:00 < 10:00, so that movement is closed.
                    if (record.MozgasIdopontjaDT < kezdet.AddHours(m_muszak_idokorlat))
                    {
                        entryWithoutExit = false;
                    }

                }
                HwEntryMovement actMovement = null;
                if (entryWithoutExit)
                {
                    actMovement = new HwEntryMovement();
                    actMovement.HwEntryPackage = insertPackage;
                    actMovement.OpusJogviszonyber = m_OpusJogviszonybeList
                        .FindLast(
                            (node) => node.OpusTorzs.AzonK == torzsber.AzonK &&
                            nap.CompareTo(node.Belepes) >= 0 &&
                            (String.IsNullOrWhiteSpace(node.Kilepes) || nap.CompareTo(node.Kilepes) <= 0)
                        );

                    actMovement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    actMovement.MoveIn = " ";
                    actMovement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    actMovement.Incomplete = incomplete;

                    //Hianyzas beirasa
                    if (!String.IsNullOrEmpty(record.Absence) && !incomplete)
                    {
                        actMovement.Absence = record.Absence;
                        actMovement.MoveOut = " ";
                    }

                    if (actMovement.OpusJogviszonyber != null)
                    {
                        m_session.Save(actMovement);
                        m_AddedMovements.Add(actMovement);
                    }
                }
                else
                {
                    actMovement = movement;
                    // The reused movement's MoveOut is overwritten with this exit time, and the
                    // movement is always updated.
                    actMovement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    if (!String.IsNullOrEmpty(record.Absence))
                        actMovement.Absence = record.Absence;

                    if (incomplete)
                    {
                        actMovement.Incomplete = true;
                    }

                    m_session.Update(actMovement);
                }

                HwEntryMovementDetails actMovementDetail = new HwEntryMovementDetails();
                actMovementDetail.HwEntryMovement = actMovement;
                actMovementDetail.HwTerminal = terminal;
                actMovementDetail.DirectionEnum = record.MozgasTipusaEnum;
                actMovementDetail.CheckDate = record.MozgasIdopontjaDT;
                actMovementDetail.DirectionType = record.MozgasTipusa;

                if (actMovementDetail.HwEntryMovement.OpusJogviszonyber != null)
                    m_session.Save(actMovementDetail);
            }
        }


        /// <summary>
        /// Returns the person's latest movement for the punch day or the day before, and outputs
        /// the matched OpusTorzsber. The search order is: this run's movements for the same day,
        /// then stored movements for the same day, then this run's movements for the previous day,
        /// then stored movements for the previous day.
        /// </summary>
        private HwEntryMovement FindPreviousMovement(ImportRecord record, out OpusTorzsber p_torzsber)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            // The raw timestamp text is parsed again with en-US rules to get the day strings used
            // below.
            DateTime movementDate = Convert.ToDateTime(record.MozgasIdopontja, culture);

            OpusTorzsber torzsber = m_OpusTorzsber.FindLast(
                node =>
                node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper()

                );

            p_torzsber = torzsber;

            HwEntryMovement movement = m_AddedMovements.FindLast(
                node =>
                node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK &&
                node.Day == movementDate.ToString("yyyyMMdd")
                );

            if (movement == null)
            {
                movement = m_MovementsList.FindLast(
                                node =>
                                node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK &&
                                node.Day == movementDate.ToString("yyyyMMdd")
                                );
                if (movement == null)
                    movement = m_AddedMovements
                               .FindLast(node =>
                                    (
                                        node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK &&
                                        node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd")
                                        )
                                    );
                if (movement == null)
                    movement = m_MovementsList
                               .FindLast(
                             node =>
                             (
                                 node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK &&
                                 node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd")
                                 )
                             );



            }

            return movement;


        }
        /// <summary>
        /// Returns how the import went. HasBeenImported means the file name was seen before.
        /// LogFailed means the log could not be used. OpenFailed covers read or parse exceptions,
        /// and DatabaseError covers loading or transaction failures. Otherwise the result is
        /// Imported or PartlyImported. The shift limit and double-entry gap passed in here become
        /// the shared settings.
        /// </summary>
        public VTPortal.Enums.ImportResultEnum Process(String fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes)
        {
            m_double_entry_minutes = double_entry_minutes;
            m_muszak_idokorlat = muszak_idokorlat;
            m_AddedMovements = new List<HwEntryMovement>();





            // File names are compared upper-case and without their directory, both for the
            // duplicate check and when stored on the package.
            String fileNameOnly = Path.GetFileName(fileName).ToUpper();
            var actDate = DateTime.Now;

            // Each run writes its own UTF-8 log named after the file and the start time, for
            // example NAME.TXT_ followed by the yyyyMMddHHmmss timestamp and .log.
            String logFile = String.Format("{0}\\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, actDate);
            StreamWriter logSW = null;

            try
            {
                logSW = new StreamWriter(logFile, false, Encoding.UTF8);

                logSW.WriteLine(String.Format(GetText("IMM_START_OF_PROCESS"), actDate));
                logSW.WriteLine(String.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));

                // A file whose name matches any earlier package is rejected before it is read.
                if (m_Packages.Exists(node => node.FileName.ToUpper() == fileNameOnly))
                {
                    logSW.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.HasBeenImported;
                }

                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(fileName, Encoding.UTF8);
                    // Splits only on the platform newline sequence. A trailing newline yields a
                    // final empty line, which is counted as empty.
                    String[] lines = sr.ReadToEnd().Split(new String[] { Environment.NewLine }, StringSplitOptions.None);

                    logSW.WriteLine(GetText("IMM_FIRST_PHASE"));
                    int failedCount = 0;
                    int emptyCount = 0;
                    List<ImportRecord> importedLines = new List<ImportRecord>();

                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (String.IsNullOrWhiteSpace(lines[i]))
                        {
                            logSW.WriteLine(String.Format(GetText("IMM_EMPTY_LINE"), i + 1));
                            emptyCount++;
                        }
                        else
                        {
                            // Line numbers are 1-based. They appear in the log and also order
                            // records for the incomplete check below.
                            ImportRecord record = new ImportRecord(i + 1, lines[i]);
                            if (String.IsNullOrWhiteSpace(record.ErrorText) && record.Valid)
                            {
                                importedLines.Add(record);
                            }
                            else
                            {
                                logSW.Write(record.ErrorText);
                                failedCount++;
                            }
                        }
                    }

                    // The first-phase label is written again as a closing marker; the second phase
                    // does the same.
                    logSW.WriteLine(String.Format(GetText("IMM_PROCESSED_LINES"), importedLines.Count, failedCount, emptyCount, lines.Length));
                    logSW.WriteLine(GetText("IMM_FIRST_PHASE"));

                    if (importedLines.Count > 0)
                    {
                        logSW.WriteLine(GetText("IMM_SECOND_PHASE"));
                        // Starting two days before the earliest punch ensures that previous-day
                        // movement lookups and last-detail lookups have data to search.
                        DateTime minDate = importedLines.Min(node => node.MozgasIdopontjaDT);
                        try
                        {
                            m_MovementDetailsList = this.GetTable<HwEntryMovementDetails>("CheckDate", minDate.Date.AddDays(-2), false) as List<HwEntryMovementDetails>;
                            m_MovementsList = this.GetTable<HwEntryMovement>("Day", Helper.DateToString(minDate.Date.AddDays(-2)), false) as List<HwEntryMovement>;
                        }
                        catch (Exception ex)
                        {
                            logSW.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            logSW.WriteLine(ex.Message);
                            return ImportResultEnum.DatabaseError;
                        }

                        // Everything below is written in one transaction, so a failure on any
                        // record rolls back the package and every movement from this file.
                        var tr = m_session.BeginTransaction();
                        try
                        {
                            // One package row per file. FailedRows counts empty lines as well as
                            // rejected ones.
                            HwEntryPackage package = new HwEntryPackage();

                            package.ReadingDate = Helper.DateToString(actDate);
                            package.ReadingTime = Helper.TimeToString6(actDate);
                            package.FileName = fileNameOnly;
                            package.ProcessedRows = lines.Length;
                            package.FailedRows = failedCount + emptyCount;
                            package.SavedRows = importedLines.Count;

                            m_session.Save(package);

                            foreach (ImportRecord record in importedLines)
                            {
                                HwEntryMovementDetails lastMovement = null;

                                bool incomplete = false;

                                OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper());


                                if (incompleteEnabled)
                                {

                                    // Finds the same employee's last accepted line before this one
                                    // in the file. The ID comparison here is exact, not
                                    // case-insensitive.
                                    ImportRecord DolgozoUtolsoSora = importedLines.FindLast(
                                                                                        node =>
                                                                                                node.DolgozoTorzsszama == record.DolgozoTorzsszama
                                                                                             && node.Index < record.Index
                                                                                            );

                                    if (DolgozoUtolsoSora != null)
                                    {
                                        if (record.MozgasTipusaEnum == DolgozoUtolsoSora.MozgasTipusaEnum)
                                        {
                                            // Example with a 1-minute gap and a 12-hour limit:
                                            // entries at 08:00 and 08:05 give 08:04 > 08:00 and
                                            // 08:05 <= 20:00, so the second is flagged incomplete.
                                            // At 08:00:30 it is not flagged. A punch carrying an
                                            // absence is never flagged.
                                            if (record.MozgasIdopontjaDT.AddMinutes(-1 * m_double_entry_minutes).CompareTo(DolgozoUtolsoSora.MozgasIdopontjaDT) > 0 && record.Absence.Trim() == "" && DolgozoUtolsoSora.Absence.Trim() == "")
                                            {

                                                if (DolgozoUtolsoSora.MozgasIdopontjaDT.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                {

                                                    incomplete = true;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {


                                        // With no earlier line in the file, the comparison is made
                                        // against the person's last stored detail row, using the
                                        // same gap and limit rules for two entries or two exits in
                                        // a row.
                                        lastMovement = m_MovementDetailsList.FindLast(node => node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK);

                                        if (lastMovement != null)
                                        {
                                            if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Belepes && lastMovement.DirectionEnum == EntryMovementDirectionEnum.Belepes)
                                            {
                                                if (record.MozgasIdopontjaDT.AddMinutes(-1 * m_double_entry_minutes).CompareTo(lastMovement.CheckDate) > 0)
                                                {
                                                    if (lastMovement.CheckDate.Value.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    {
                                                        incomplete = true;
                                                    }
                                                }

                                            }

                                            if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Kilepes && lastMovement.DirectionEnum == EntryMovementDirectionEnum.Kilepes)
                                            {
                                                if (record.MozgasIdopontjaDT.AddMinutes(-1 * m_double_entry_minutes).CompareTo(lastMovement.CheckDate) > 0)
                                                {
                                                    if (lastMovement.CheckDate.Value.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    {
                                                        incomplete = true;
                                                    }

                                                }
                                            }
                                        }
                                    }

                                }

                                // Records without a direction or absence code are skipped here,
                                // yet they still count as saved rows in the package.
                                if (String.IsNullOrEmpty(record.MozgasTipusa))
                                {
                                    continue;
                                }

                                if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Belepes)
                                {
                                    Belepes(record, package, incomplete);
                                }
                                else
                                {
                                    Kilepes(record, package, incomplete);
                                }

                            }

                            tr.Commit();
                        }
                        catch (Exception ex)
                        {
                            // On any failure while writing, all changes from this file are rolled
                            // back before the error is logged.
                            tr.Rollback();
                            logSW.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            logSW.WriteLine(ex.Message);
                            return ImportResultEnum.DatabaseError;
                        }

                        logSW.WriteLine(GetText("IMM_SAVED_DATA"));

                        logSW.WriteLine(GetText("IMM_SECOND_PHASE"));




                    }


                    // Any failed line makes the result PartlyImported. A file containing only
                    // empty lines counts as Imported.
                    if (importedLines.Count + emptyCount < lines.Length)
                        return ImportResultEnum.PartlyImported;


                    return ImportResultEnum.Imported;
                }

                catch (Exception ex)
                {
                    // Reaches here for file read errors and for any other exception the inner
                    // phases do not catch themselves.
                    logSW.WriteLine(GetText("IMM_OPEN_ERROR"));
                    logSW.WriteLine(ex.Message);
                    return ImportResultEnum.OpenFailed;
                }
                finally
                {
                    if (sr != null)
                        sr.Close();
                }
            }
            catch
            {
                // Reached mainly when the log file cannot be created or written.
                return ImportResultEnum.LogFailed;
            }
            finally
            {
                // The end marker and separator are written whenever the log was opened, including
                // after early returns.
                if (logSW != null)
                {
                    logSW.WriteLine(String.Format(GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    logSW.WriteLine("--------------------------------------------------------------------------------");
                    logSW.Close();
                }
            }
        }

        /// <summary>
        /// Looks up a localized string for the current thread's culture. If the lookup throws, the
        /// resource key itself is returned.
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
