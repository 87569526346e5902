/*
 * Imports a semicolon-separated movement file into the database in two phases. First, each
 * non-blank line is parsed and validated into an ImportRecord. Then all valid records are written
 * in one NHibernate transaction as an HwEntryPackage plus HwEntryMovement and
 * HwEntryMovementDetails rows. The constructor loads reference tables into static lists, and
 * Process loads past movements near the file's earliest timestamp, so the constructor must run
 * before any record is parsed. For each record, Belepes or Kilepes either opens a new movement or
 * extends one that FindPreviousMovement returns within the shift time limit, and progress and
 * errors go to a per-run log file.
 */
using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.BLL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Reads data from file and creates working hour datas.
    /// (Work time registration tool)
    /// </summary>
    public class ImportMovementPeldatraManager : IImportMovementManager
    {
        /// <summary>
        /// Layout of a file timestamp once the date column is joined with the zero-padded time
        /// column; it is 18 characters, which matches the 10 + 8 length cap checked in
        /// ImportRecord.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy.MM.ddHH:mm:ss";
        /// <summary>
        /// Used to parse a stored movement's Day followed by its MoveIn, so those two strings must
        /// together form this 14-character layout.
        /// </summary>
        private const string DATE_TIME_FORMAT_DATABASE = "yyyyMMddHHmmss";
        /// <summary>
        /// Length of the date part of DATE_TIME_FORMAT; FindPreviousMovement also uses it to cut
        /// the date text from a record's raw timestamp.
        /// </summary>
        private const int DATE_LENGTH = 10;
        /// <summary>
        /// The date-only prefix of DATE_TIME_FORMAT, used to format the dates that stored
        /// movements' Day values are compared against.
        /// </summary>
        private static readonly String DATE_FORMAT = DATE_TIME_FORMAT.Substring(0, DATE_LENGTH);

        /// <summary>
        /// Parses and validates one file line; every problem is appended to ErrorText instead of
        /// thrown, and Process keeps the record only when ErrorText is still empty after
        /// construction.
        /// </summary>
        class ImportRecord
        {
            #region Inner Variables
            private int m_Index;
            private string m_Line;
            
            private string m_DolgozoTorzsszama;
            private string m_MozgasTipusa;
            private string m_MozgasIdopontja;
            private string m_TerminalAzonositoja;            
            #endregion

            #region Properties

            public int Index
            {
                get { return m_Index; }
            }

            public string DolgozoTorzsszama
            {
                get { return m_DolgozoTorzsszama; }
            }

            public string MozgasTipusa
            {
                get { return m_MozgasTipusa; }
            }
            /// <summary>
            /// Defaults to BE and changes only when the direction column resolves to KI, so it is
            /// meaningful only for records without errors.
            /// </summary>
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.BE;
            public  EntryMovementDirectionEnum MozgasTipusaEnum
            {
                get { return m_MozgasTipusaEnum; }
            }
            
            public string MozgasIdopontja
            {
                get { return m_MozgasIdopontja; }
            }
            /// <summary>
            /// Stays at today's date unless the timestamp is parsed; on a failed TryParseExact it
            /// becomes DateTime.MinValue, but such a record carries an error and is discarded.
            /// </summary>
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;
            public DateTime MozgasIdopontjaDT
            {
                get { return m_MozgasIdopontjaDT; }
            }
              
            public string TerminalAzonositoja
            {
                get { return m_TerminalAzonositoja; }
            }
            
            private string m_ErrorText = string.Empty;
            public string ErrorText
            {
                get { return m_ErrorText; }
            }
            #endregion

            #region Methods

            /// <summary>
            /// Appends one log entry with the 1-based line number, the raw line and the message,
            /// plus a field name and value part when a field name is given; several errors on the
            /// same line accumulate in one text.
            /// </summary>
            private void WriteError(string text, string fieldName, string value)
            {
                m_ErrorText += string.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if (!String.IsNullOrWhiteSpace(fieldName))
                {
                    m_ErrorText += string.Format(GetText("IMM_LOG_FIELD"), fieldName, value);
                }
                m_ErrorText += Environment.NewLine;
            }
            #endregion

            /// <summary>
            /// The array length (5) is the expected column count; only entries 1, 3 and 4 serve as
            /// length limits, column 0 is never read and column 2 is matched by content.
            /// </summary>
            private readonly int[] FIELD_LENGTHS = new int[] { 50, 15, 15, 10, 8 };
            public ImportRecord(int index, string line)
            {
                m_Index = index;
                m_Line = line;

                // Read columns
                string[] parts = line.Split(new string[] { ";" }, StringSplitOptions.None);

                // A wrong column count is logged but parsing goes on, so the remaining columns can
                // add further errors for the same line.
                if (parts.Length > FIELD_LENGTHS.Length)
                {
                    WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);
                }
                else if (parts.Length < FIELD_LENGTHS.Length)
                {
                    WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);
                }

                // Column 1 is the employee key; it must be non-blank, at most 15 characters and,
                // ignoring case, present in m_OpusTorzsList, which the outer constructor fills.
                if (parts.Length > 1)
                {
                    m_DolgozoTorzsszama = parts[1];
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
                        // Check key existence
                        if (!m_OpusTorzsList.Exists(node => node.Torzssz.ToUpper() == m_DolgozoTorzsszama.ToUpper()))
                        {
                            WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                        }
                    }
                }

                if (parts.Length > 2)
                {
                    // BE is tested first, so a value containing both BE and KI counts as BE; a
                    // value with neither becomes empty and is reported as an empty field.
                    if (parts[2].ToUpper().Contains("BE"))
                        m_MozgasTipusa = "BE";
                    else if (parts[2].ToUpper().Contains("KI"))
                        m_MozgasTipusa = "KI";
                    else m_MozgasTipusa = "";

                    if (string.IsNullOrWhiteSpace(m_MozgasTipusa))
                    {
                        WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    }
                    else if (m_MozgasTipusa != "BE" && m_MozgasTipusa != "KI")
                    {
                        WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    }
                    else
                    {
                        if (m_MozgasTipusa == "KI")
                        {
                            m_MozgasTipusaEnum = EntryMovementDirectionEnum.KI;
                        }
                    }
                }

                // Needs both the date and time columns; the time is left-padded with zeros to
                // eight characters, so 7:30:00 becomes 07:30:00 before it is appended to the date
                // text and parsed with DATE_TIME_FORMAT.
                if (parts.Length > 4)
                {
                    m_MozgasIdopontja = parts[3] + parts[4].PadLeft(8, '0');
                    if (string.IsNullOrWhiteSpace(m_MozgasIdopontja))
                    {
                        WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    }
                    else if (m_MozgasIdopontja.Length > FIELD_LENGTHS[3] + FIELD_LENGTHS[4])
                    {
                        WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    }
                    else if (!DateTime.TryParseExact(m_MozgasIdopontja, DATE_TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out m_MozgasIdopontjaDT))
                    {
                        WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    }
                }

                // The terminal code is fixed, not read from the file; Belepes and Kilepes look up
                // the terminal by this code.
                m_TerminalAzonositoja = "1";
            }
        }

        #region Inner Variables

        /// <summary>
        /// Returns the cached manager once the constructor has stored it; before that, each call
        /// builds a new one from this assembly's VTPortal resources.
        /// </summary>
        public static ResourceManager ResMan
        {
            get
            {
                if (m_ResMan != null)
                    return m_ResMan;
                else
                    return new ResourceManager(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal",
                        System.Reflection.Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// All state is static and therefore shared by every instance; constructing another manager
        /// replaces the session and reloads the reference lists.
        /// </summary>
        private static ISession m_session;
        private static List<HwEntryPackage> m_Packages;
        private static List<OpusTorzs> m_OpusTorzsList;
        private static List<HwTerminal> m_TerminalsList;
        /// <summary>
        /// Movement details and movements from two days before the file's earliest record onward,
        /// loaded on each run; used for the incomplete check and to find movements to extend.
        /// </summary>
        private static List<HwEntryMovementDetails> m_MovementDetailsList;
        private static List<HwEntryMovement> m_MovementsList;
        private static List<OpusJogviszonyber> m_OpusJogviszonybeList;
        private static string m_logDir;
        /// <summary>
        /// Movements created during the current run; they are searched before the loaded lists, so
        /// later lines of the same file extend them.
        /// </summary>
        private static List<HwEntryMovement> m_AddedMovements;

        /// <summary>
        /// Shift time limit in hours; each Process call overwrites it.
        /// </summary>
        private static int m_muszak_idokorlat = 12;
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads every row of T when field is blank, otherwise rows where field equals value
        /// (isEqual true) or is greater than or equal to it.
        /// </summary>
        private IList<T> GetTable<T>(string field, object value, bool isEqual)
        {
            ICriteria criteria = m_session.CreateCriteria(typeof(T));
            if (!String.IsNullOrWhiteSpace(field))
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

        private static ResourceManager m_ResMan;

        /// <summary>
        /// Falls back to the resource name itself when the lookup throws, so log output still shows
        /// the key.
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

        /// <summary>
        /// Caches the resource manager, opens the session and loads the reference data: all
        /// packages, employee records and terminals, and only the relationships whose Torolt column
        /// equals "0".
        /// </summary>
        public ImportMovementPeldatraManager(string logDir)
        {
            m_ResMan = ResMan;

            // Initialze database
            m_session = Configurator.CreateSession();

            m_Packages = GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzsList = GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_TerminalsList = GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;
            m_OpusJogviszonybeList = GetTable<OpusJogviszonyber>("Torolt", "0", true) as List<OpusJogviszonyber>;
            m_logDir = logDir;
        }
        #region Public Methods
        /// <summary>
        /// Returns ALREADY_IMPORTED for a known file name, CRITICAL_ERROR for database failures,
        /// OPEN_ERROR for other failures while reading or parsing, UNKNOWN for failures outside
        /// that block such as creating the log, NOT_IMPORTED when some lines were not saved, and OK
        /// otherwise.
        /// </summary>
        public ImportResultEnum Process(string fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes)
        {
            // Per-run state is reset before any record is processed, so movements from an earlier
            // run on this instance are not reused through m_AddedMovements.
            m_muszak_idokorlat = muszak_idokorlat;
            m_AddedMovements = new List<HwEntryMovement>();
            string fileNameOnly = Path.GetFileName(fileName).ToUpper();
            DateTime processDate = DateTime.Now;
            // The log name combines the upper-cased file name and the run start time, so each run
            // writes its own log in m_logDir.
            string logPath = string.Format(@"{0}\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, processDate);        
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(logPath, false, System.Text.Encoding.UTF8);
                sw.WriteLine(string.Format(GetText("IMM_START_OF_PROCESS"), processDate));
                sw.WriteLine(string.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));

                // The duplicate check uses only the upper-cased file name and compares it with the
                // packages loaded when the manager was constructed.
                if (m_Packages.Exists(node => node.FileName.ToUpper() == fileNameOnly))
                {
                    sw.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.ALREADY_IMPORTED;
                }

                #region Load Data
                StreamReader sr = null;
                try
                {                        
                    sr = new StreamReader(fileName, System.Text.Encoding.UTF8);
                    // Splitting on Environment.NewLine means a file that ends with a line break
                    // yields a final empty element, which is counted as an empty line and later
                    // left out of expectedRows.
                    string[] lines = sr.ReadToEnd().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    sw.WriteLine(GetText("IMM_FIRST_PHASE"));
                    int emptyRows = 0;
                    int failedRows = 0;
                    List<ImportRecord> importRecords = new List<ImportRecord>();
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (string.IsNullOrWhiteSpace(lines[i]))
                        {
                            sw.WriteLine(string.Format(GetText("IMM_EMPTY_LINE"), i + 1));
                            ++emptyRows;
                            continue;
                        }
                        
                        // Index is 1-based and follows file order; the incomplete check relies on
                        // this order to find the nearest earlier line.
                        ImportRecord importRecord = new ImportRecord(i + 1, lines[i]);                            
                        // Records with any error are logged and counted as failed; only error-free
                        // records reach the save phase.
                        if (string.IsNullOrWhiteSpace(importRecord.ErrorText))
                        {
                            importRecords.Add(importRecord);                                
                        }
                        else
                        {
                            sw.Write(importRecord.ErrorText);
                            ++failedRows;
                        }
                    }
                    sw.WriteLine(string.Format(GetText("IMM_PROCESSED_LINES"), importRecords.Count, failedRows, emptyRows, lines.Length));
                    sw.WriteLine(GetText("IMM_FIRST_PHASE"));
                                                    
                    if (importRecords.Count > 0)
                    {
                        #region Save Data
                        sw.WriteLine(GetText("IMM_SECOND_PHASE"));
                        // Earliest timestamp among the valid records; past data is loaded from two
                        // days before its date, so previous-day lookups and the incomplete check
                        // see the preceding context.
                        DateTime minDate = importRecords.Min(node => node.MozgasIdopontjaDT);
                        // Load past data
                        try
                        {
                            m_MovementDetailsList = GetTable<HwEntryMovementDetails>("CheckDate", minDate.Date.AddDays(-2), false) as List<HwEntryMovementDetails>;

                            // Movements are filtered by comparing their Day string with the date
                            // formatted by DATE_FORMAT, while details are filtered by the
                            // CheckDate value.
                            m_MovementsList = GetTable<HwEntryMovement>("Day", minDate.Date.AddDays(-2).ToString(DATE_FORMAT), false) as List<HwEntryMovement>;
                        }
                        catch (Exception ex)
                        {
                            // A failure to load past data aborts before any write, since no
                            // transaction has been opened yet.
                            sw.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            sw.WriteLine(ex.Message);
                            return ImportResultEnum.CRITICAL_ERROR;
                        }

                        // The package, movements and details are saved in one transaction; any
                        // exception rolls back everything from this file.
                        ITransaction transaction = m_session.BeginTransaction();
                        try
                        {
                            HwEntryPackage insertPackage = new HwEntryPackage();
                            insertPackage.ReadingDate = Helper.DateToString(processDate);
                            insertPackage.ReadingTime = Helper.TimeToString6(processDate);
                            insertPackage.FileName = fileNameOnly;
                            // Every split line is counted, including blank ones, so ProcessedRows
                            // equals SavedRows plus FailedRows.
                            insertPackage.ProcessedRows = lines.Length;
                            insertPackage.FailedRows = failedRows + emptyRows;
                            insertPackage.SavedRows = importRecords.Count;
                            m_session.Save(insertPackage);

                            foreach (ImportRecord record in importRecords)
                            {
                                bool incomplete = false;
                                if (incompleteEnabled)
                                {
                                    // Search data in file
                                    ImportRecord lastImportRecord = importRecords.FindLast(node => node.DolgozoTorzsszama.ToUpper() == record.DolgozoTorzsszama.ToUpper() && node.Index < record.Index);
                                    if (lastImportRecord != null)
                                    {
                                        if (record.MozgasTipusaEnum == lastImportRecord.MozgasTipusaEnum)
                                        {
                                            incomplete = true;
                                        }
                                    }
                                    else
                                    {
                                        // Search data in database
                                        HwEntryMovementDetails lastMovementDetail = m_MovementDetailsList.FindLast(node => node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper());
                                        if (lastMovementDetail != null)
                                        {
                                            // Together with the KI branch, this requires equal
                                            // directions, as in the file-based check.
                                            if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.BE && lastMovementDetail.DirectionEnum == EntryMovementDirectionEnum.BE)
                                            {
                                                incomplete = true;
                                            }
                                            else if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.KI && lastMovementDetail.DirectionEnum == EntryMovementDirectionEnum.KI)
                                            {
                                                incomplete = true;
                                            }
                                        }
                                    }
                                }

                                // Every non-BE record goes to Kilepes; error-free records can only
                                // be BE or KI.
                                if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.BE)
                                {
                                    Belepes(record, insertPackage, incomplete);
                                }
                                else
                                {
                                    Kilepes(record, insertPackage, incomplete);
                                }
                            }
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();

                            sw.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            sw.WriteLine(ex.Message);
                            return ImportResultEnum.CRITICAL_ERROR;
                        }
                        sw.WriteLine(GetText("IMM_SAVED_DATA"));
                        sw.WriteLine(GetText("IMM_SECOND_PHASE"));
                        #endregion                                                
                    }

                    // The trailing empty element from a final line break is not expected to
                    // import. For example, four lines ending with a newline split into five
                    // elements, so expectedRows becomes 4; if one line failed, 3 saved records
                    // return NOT_IMPORTED even though those 3 were committed.
                    int expectedRows = lines.Length;
                    if (expectedRows > 0 && lines[expectedRows - 1].Length == 0)
                    {
                        --expectedRows;
                    }
                    if (importRecords.Count < expectedRows)
                    {
                        return ImportResultEnum.NOT_IMPORTED;
                    }
                    return ImportResultEnum.OK;
                }
                catch (Exception open_ex)
                {
                    // Any exception from the read and parse block ends up here as OPEN_ERROR, not
                    // only a failure to open the file.
                    sw.WriteLine(GetText("IMM_OPEN_ERROR"));
                    sw.WriteLine(open_ex.Message);
                    return ImportResultEnum.OPEN_ERROR;
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
                #endregion
            }
            catch
            {
                // Reached when the log file cannot be created, for example; sw is then null and
                // the finally block writes nothing.
                return ImportResultEnum.UNKNOWN;
            }
            finally
            {
                if (sw != null)
                {
                    // Runs on every return path once the log exists, including the early returns,
                    // so each log ends with the end line and a separator.
                    sw.WriteLine(string.Format(ImportMovementPeldatraManager.GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    sw.WriteLine("--------------------------------------------------------------------------------");
                    sw.Close();
                }
            }        
        }
        /// <summary>
        /// Records a BE event. It extends the employee's previous movement when this time falls
        /// within m_muszak_idokorlat hours of that movement's MoveIn; otherwise it opens a new
        /// movement. It then adds a BE detail row.
        /// </summary>
        private void Belepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            
            #region Create HwEntryMovement
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);
            
            HwEntryMovement lastHwEntryMovement = FindPreviousMovement(record);

            bool newMovement = true;
            if (lastHwEntryMovement != null)
            {
                DateTime entryDate = record.MozgasIdopontjaDT;
                // Without a MoveIn, entryDate stays at the record's own time, so with a positive
                // limit the check below always passes and the found movement is reused. With
                // MoveIn 06:00 and a 12-hour limit, BE at 14:00 is before 18:00 and reuses the
                // movement, while BE at 19:00 opens a new one.
                if (lastHwEntryMovement.MoveIn.Trim() != "")
                {
                    entryDate = DateTime.ParseExact(lastHwEntryMovement.Day + lastHwEntryMovement.MoveIn, DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
                if (record.MozgasIdopontjaDT < entryDate.AddHours(m_muszak_idokorlat))
                {
                    newMovement = false;
                }
            }

            HwEntryMovement insertMovement = null;
            if (newMovement)
            {
                insertMovement = new HwEntryMovement();                                
                insertMovement.HwEntryPackage = insertPackage;
                // The relationship is the last one for this key whose Belepes is on or before nap
                // and whose Kilepes is blank or on or after nap; the dates are compared as strings
                // with CompareTo.
                insertMovement.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(node => node.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper() && nap.CompareTo(node.Belepes) >= 0 && (String.IsNullOrWhiteSpace(node.Kilepes.Trim()) || nap.CompareTo(node.Kilepes.Trim()) <= 0));                
                insertMovement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                insertMovement.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                insertMovement.MoveOut = string.Empty;
                insertMovement.Incomplete = incomplete;

                
                // Without a matching relationship nothing is saved, and the check before the
                // detail block skips the detail as well, so the record is dropped without a log
                // entry.
                if (insertMovement.OpusJogviszonyber != null)
                {
                    m_session.Save(insertMovement);
                    m_AddedMovements.Add(insertMovement);
                }
            }
            else
            {
                insertMovement = lastHwEntryMovement;
                // A reused movement keeps its MoveIn; only the incomplete flag can change here,
                // and this code only ever sets it.
                if (incomplete)
                {
                    insertMovement.Incomplete = true;
                    m_session.Update(insertMovement);
                }
            }
            #endregion

            #region Create HwEntryMovementDetails

            if (insertMovement != null && insertMovement.OpusJogviszonyber != null)
            {
                HwEntryMovementDetails insertMovementDetails = new HwEntryMovementDetails();
                insertMovementDetails.HwEntryMovement = insertMovement;
                // The terminal is the last one with the record's code whose validity window, where
                // set, contains the timestamp; it stays null when none matches.
                insertMovementDetails.HwTerminal = m_TerminalsList.FindLast(node => node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() &&
                     (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value) && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value));
                insertMovementDetails.DirectionEnum = EntryMovementDirectionEnum.BE;
                insertMovementDetails.CheckDate = record.MozgasIdopontjaDT;
                m_session.Save(insertMovementDetails);
            }
            #endregion
        }
        /// <summary>
        /// Records a KI event. It sets MoveOut on the previous movement when this time falls within
        /// the shift limit; otherwise it opens a movement that has only a MoveOut. It then adds a
        /// KI detail row.
        /// </summary>
        private void Kilepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {

            #region Create HwEntryMovement
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);

            HwEntryMovement lastHwEntryMovement = FindPreviousMovement(record);
            bool newMovement = true;
            if (lastHwEntryMovement != null)
            {
                DateTime entryDate = record.MozgasIdopontjaDT;
                // With MoveIn 22:00 on the previous day and a 12-hour limit, KI at 06:00 is before
                // 10:00, so it closes that movement, which keeps its earlier Day. With no MoveIn,
                // a movement from another day is measured from Helper.StringToDate of its Day. A
                // movement from the same day is measured from the record's own time and is always
                // reused.
                if (lastHwEntryMovement.MoveIn.Trim() != "")
                {
                    entryDate = DateTime.ParseExact(lastHwEntryMovement.Day + lastHwEntryMovement.MoveIn, DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
                else if (lastHwEntryMovement.Day != nap)
                {
                    entryDate = Helper.StringToDate(lastHwEntryMovement.Day);
                }
                if (record.MozgasIdopontjaDT < entryDate.AddHours(m_muszak_idokorlat))
                {
                    newMovement = false;
                }
            }

            HwEntryMovement upsertMovement;
            if (newMovement)
            {
                upsertMovement = new HwEntryMovement();
                upsertMovement.HwEntryPackage = insertPackage;
                upsertMovement.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(node => node.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper() && nap.CompareTo(node.Belepes) >= 0 && (String.IsNullOrWhiteSpace(node.Kilepes.Trim()) || nap.CompareTo(node.Kilepes.Trim()) <= 0));
                upsertMovement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                upsertMovement.MoveIn = string.Empty;
                upsertMovement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                upsertMovement.Incomplete = incomplete;
                if (upsertMovement.OpusJogviszonyber != null)
                {
                    m_session.Save(upsertMovement);
                    m_AddedMovements.Add(upsertMovement);
                }
            }
            else
            {
                upsertMovement = lastHwEntryMovement;
                // MoveOut is overwritten, so the latest KI within the limit wins; Update runs even
                // without the incomplete flag because MoveOut has changed.
                upsertMovement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                if (incomplete)
                {
                    upsertMovement.Incomplete = true;
                }
                m_session.Update(upsertMovement);
            }
            #endregion

            #region Create HwEntryMovementDetails
            if (upsertMovement != null  && upsertMovement.OpusJogviszonyber != null)
            {
                HwEntryMovementDetails insertMovementDetails = new HwEntryMovementDetails();
                insertMovementDetails.HwEntryMovement = upsertMovement;
                insertMovementDetails.HwTerminal = m_TerminalsList.FindLast(node => node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() &&
                        (node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value) && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value));
                insertMovementDetails.DirectionEnum = EntryMovementDirectionEnum.KI;
                insertMovementDetails.CheckDate = record.MozgasIdopontjaDT;
                m_session.Save(insertMovementDetails);
            }
            #endregion
        }

        /// <summary>
        /// Searches this run's added movements for the same employee and date, then the loaded
        /// movements for that date, then both sources again for the previous day. A stored Day goes
        /// through Helper.StrinDateToStringDateDisplay and is matched against the first DATE_LENGTH
        /// characters of the raw timestamp, or against the previous date formatted with
        /// DATE_FORMAT. FindLast returns the last match in list order.
        /// </summary>
        private HwEntryMovement FindPreviousMovement(ImportRecord record)
        {
            HwEntryMovement lastHwEntryMovement = m_AddedMovements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper() &&
                        Helper.StrinDateToStringDateDisplay(node.Day) == record.MozgasIdopontja.Substring(0, DATE_LENGTH));
            if (lastHwEntryMovement == null)
            {
                lastHwEntryMovement = m_MovementsList.FindLast(node => node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper() &&
                        Helper.StrinDateToStringDateDisplay(node.Day) == record.MozgasIdopontja.Substring(0, DATE_LENGTH));

                if (lastHwEntryMovement == null)
                {
                    lastHwEntryMovement = m_AddedMovements.FindLast(node => node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper() &&
                        Helper.StrinDateToStringDateDisplay(node.Day) == record.MozgasIdopontjaDT.Date.AddDays(-1).ToString(DATE_FORMAT));

                    if (lastHwEntryMovement == null)
                    {
                        lastHwEntryMovement = m_MovementsList.FindLast(node => node.OpusJogviszonyber.OpusTorzs.Torzssz.ToUpper() == record.DolgozoTorzsszama.ToUpper() &&
                            Helper.StrinDateToStringDateDisplay(node.Day) == record.MozgasIdopontjaDT.Date.AddDays(-1).ToString(DATE_FORMAT));
                    }
                }
            }
            return lastHwEntryMovement;
        }
        #endregion
    }
}
