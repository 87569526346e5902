/*
 * Imports a tab-separated file of card-reader swipes into daily movement rows and per-swipe detail
 * rows through an NHibernate session, and writes a log file for each run. The constructor opens
 * the session and caches packages, employees, employment relations and terminals in static lists,
 * which ImportRecord then uses to validate each parsed line. Process drops invalid and duplicate
 * lines, loads recent movements and details, and inside one transaction saves a package row and
 * hands each remaining record to Belepes or Kilepes. Those two use FindPreviousMovement to decide
 * whether a swipe opens a new daily row or completes a row from the same or the previous day. All
 * state is static, so constructing another instance replaces the cached lists that every instance
 * reads.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Resources;
using System.Reflection;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.DAO;
using VTPortal.Enums;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Belépés/kilépés mozgások beolvasása-CG
    /// 
    /// </summary>
    public class ImportMovementCGManager : IImportMovementManager
    {
        /// <summary>
        /// Adatbázisban tárolt dátum formátuma - System.DateTime
        /// </summary>
        private const string DATE_TIME_FORMAT = "H:mm:ss M/dd/yyyy";
        /// <summary>
        /// Adatbázisban tárolt dátum formátuma - adatbázis
        /// </summary>
        private const string DATE_TIME_FORMAT_DATABASE = "yyyyMMddHHmmss";
        /// <summary>
        /// Input fájl formátuma
        /// </summary>
        private static readonly string DATE_FORMAT = DATE_TIME_FORMAT.Substring(0, DATE_LENGTH);

        /// <summary>
        /// A feldolgozott dátumsor hossza
        /// </summary>
        private const int DATE_LENGTH = 10;

        /// <summary>
        /// Válaszidő limit
        /// </summary>
        private static int m_muszak_idokorlat = 12;

        /// <summary>
        /// Cached resource manager; it stays null until the constructor stores the value of ResMan
        /// in it.
        /// </summary>
        private static System.Resources.ResourceManager m_ResMan;
        /// <summary>
        /// Until the constructor has run, every read builds a new ResourceManager; after that the
        /// cached one is returned.
        /// </summary>
        public static System.Resources.ResourceManager ResMan
        {
            get
            {
                if (m_ResMan != null)
                    return m_ResMan;
                // The base name is the executing assembly's name followed by ".VTPortal", looked
                // up in that same assembly.
                return new System.Resources.ResourceManager(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".VTPortal", System.Reflection.Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// Session
        /// </summary>
        private static ISession m_session;

        /// <summary>
        /// Korábban importált fájlok
        /// </summary>
        private static List<HwEntryPackage> m_Packages;

        /// <summary>
        /// Törzsek
        /// </summary>
        private static List<OpusTorzs> m_OpusTorzsList;

        /// <summary>
        /// Terminálok
        /// </summary>
        private static List<HwTerminal> m_TerminalsList;

        /// <summary>
        /// Belépés/kilépés műveletek
        /// </summary>
        private static List<HwEntryMovementDetails> m_MovementDetailsList;

        /// <summary>
        /// Nyitott belépés/kilépés műveletek
        /// </summary>
        private static List<HwEntryMovement> m_MovementsList;

        /// <summary>
        /// Törzs-jogviszonyok
        /// </summary>
        private static List<OpusJogviszonyber> m_OpusJogviszonybeList;

        /// <summary>
        /// Törzsek
        /// </summary>
        private static List<OpusTorzsber> m_OpusTorzsber;

        /// <summary>
        /// A mozgások feldolgozásának logja
        /// </summary>
        private static string m_logDir;

        /// <summary>
        /// A mozgások feldolgozása során hozzáadott rekordok
        /// </summary>
        private static List<HwEntryMovement> m_AddedMovements;

        /// <summary>
        /// Adatok beolvasása nhibernate segítségével
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <param name="isEqual"></param>
        /// <returns></returns>
        private IList<T> GetTable<T>(string field, object value, bool isEqual)
        {
            // Builds a criteria query over the whole mapped type T; every read in this class goes
            // through the shared session, so the constructor must set m_session first.
            ICriteria crit = m_session.CreateCriteria(typeof(T));

            // A null or blank field returns every row. Otherwise the filter is field == value when
            // isEqual is true, or field >= value when it is false, which Process uses for its date
            // windows.
            if (!String.IsNullOrWhiteSpace(field))
            {
                if (isEqual)
                    crit.Add(Restrictions.Eq(field, value));
                else
                    crit.Add(Restrictions.Ge(field, value));
            }

            // Runs the query. Callers cast the result to List<T> with "as" and keep it in a static
            // field.
            return crit.List<T>();
        }

        /// <summary>
        /// Belépés végrehajtása:
        ///  Ha nincs a nap elején korábbi bejegyzés, új bejegyzést hozunk létre, ha van a napon korábbi belépés, akkor figyeljük, hogy a még létrehozandó belépési idő a megelőző belépési idő 12 órás intervallumán túl legyen.
        /// </summary>
        /// <param name="record"></param>
        /// <param name="insertPackage"></param>
        private void Belepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            // The record's day as a string. It selects the employment relation by string
            // comparison against the relation's Belepes and Kilepes values.
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);

            OpusTorzsber torzsber;
            // Gives the employee's open row for today or yesterday, or null, and also returns the
            // employee's torzsber entry.
            HwEntryMovement prevMovement = FindPreviousMovement(record, out torzsber);

            bool isInsert = true;

            // Takes the last terminal whose code matches case-insensitively and whose validity
            // window contains the swipe time; a null ValidFrom or ValidTo leaves that side open.
            HwTerminal terminal = m_TerminalsList.FindLast(node => { return node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() && ((node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value) && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value)); });
            bool sikeresMuvelet = true;

            // Swipes from an unknown, inactive or non-Edit terminal, or from an unknown employee,
            // are skipped: no movement and no detail row is written.
            if (terminal != null && terminal.Status == TerminalStatusEnum.ACTIVE && terminal.Type == (int)TerminalTypeEnum.Edit && torzsber!=null)
            {
                // With a previous row, the swipe is attached to it instead of opening a new row if
                // it falls within m_muszak_idokorlat hours of that row's start.
                if (prevMovement != null)
                {
                    // Day and MoveIn are parsed together as yyyyMMddHHmmss, so they hold an
                    // 8-digit date and a 6-digit time. Example: MoveIn 22:00:00 on the previous
                    // day with a limit of 12 puts the window end at 10:00, so an entry at 06:00
                    // joins that row.
                    DateTime movementDate = record.MozgasIdopontjaDT;
                    //Előző nap dátuma
                    if (prevMovement.MoveIn.Trim() != "")
                        movementDate =
                            DateTime.ParseExact(prevMovement.Day + prevMovement.MoveIn, DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture,
                                                DateTimeStyles.None);
                    else
                    {
                        // A row without a MoveIn, for example an exit-only row, counts from
                        // midnight of its own day.
                        movementDate = Helper.StringToDate(prevMovement.Day);
                        // sikeresMuvelet becomes false only when year, month and day all differ
                        // from the swipe's. In that case the window test below is skipped and a
                        // new row is inserted.
                        if (movementDate.Year != record.MozgasIdopontjaDT.Year)
                            if (movementDate.Month != record.MozgasIdopontjaDT.Month)
                                if (movementDate.Day != record.MozgasIdopontjaDT.Day)
                                {
                                    isInsert = true;
                                    sikeresMuvelet = false;
                                }
                    }
                    //válaszidőn belül volt?
                    if (sikeresMuvelet && record.MozgasIdopontjaDT < movementDate.AddHours(m_muszak_idokorlat))
                        isInsert = false;
                }
                // Holds either the new row or the previous row the swipe was attached to; the
                // detail row below links to it.
                HwEntryMovement newEntryMovement = null;
                if (isInsert)
                {
                    // A new row starts with MoveIn set to the swipe time and MoveOut set to a
                    // single space, which Kilepes later overwrites.
                    newEntryMovement = new HwEntryMovement();
                    newEntryMovement.HwEntryPackage = insertPackage;
                    // Uses the last non-deleted relation of the same employee whose Belepes is on
                    // or before the day and whose Kilepes is blank or on or after it.
                    newEntryMovement.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(node => { return node.OpusTorzs.AzonK == torzsber.AzonK && nap.CompareTo(node.Belepes) >= 0 && (String.IsNullOrWhiteSpace(node.Kilepes) || nap.CompareTo(node.Kilepes) <= 0); });
                    newEntryMovement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    newEntryMovement.MoveIn = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    newEntryMovement.MoveOut = " ";
                    
                    newEntryMovement.Incomplete = incomplete;
                    // An absence code is stored only on a complete record. An incomplete one keeps
                    // just the flag.
                    if (!String.IsNullOrEmpty(record.Absence) && !incomplete)
                    {
                        newEntryMovement.Absence = record.Absence;
                        newEntryMovement.MoveOut = " ";
                    }

                    // Without a matching employment relation nothing is saved, and the detail row
                    // below is not saved either.
                    if (newEntryMovement.OpusJogviszonyber != null)
                    {
                        // A null or empty Absence is stored as a single space, the same
                        // placeholder used for a missing MoveOut.
                        if (newEntryMovement.Absence == null || newEntryMovement.Absence =="")
                            newEntryMovement.Absence = " ";
                        m_session.Save(newEntryMovement);
                        // Adding the row here lets FindPreviousMovement find it for later records
                        // of the same run, before the transaction commits.
                        m_AddedMovements.Add(newEntryMovement);
                    }
                }
                else
                {
                    // Attaching to an earlier row keeps that row's original MoveIn. A non-empty
                    // absence code from the new swipe replaces the stored one.
                    newEntryMovement = prevMovement;
                    if (!String.IsNullOrEmpty(record.Absence))
                    {
                        newEntryMovement.Absence = record.Absence;
                    }
                    // An explicit Update is issued only when the swipe is flagged incomplete.
                    if (incomplete)
                    {
                        if (newEntryMovement.Absence == null || newEntryMovement.Absence == "")
                            newEntryMovement.Absence = " ";
                        newEntryMovement.Incomplete = true;
                        m_session.Update(newEntryMovement);
                    }
                }

                // One detail row is written for every accepted entry swipe, whether it opened a
                // new movement or joined an existing one.
                HwEntryMovementDetails newEntryMovementDetails = new HwEntryMovementDetails();
                newEntryMovementDetails.HwEntryMovement = newEntryMovement;
                newEntryMovementDetails.HwTerminal = terminal;
                newEntryMovementDetails.Direction = record.MozgasTipusa;
                newEntryMovementDetails.DirectionEnum = EntryMovementDirectionEnum.Entry;
                newEntryMovementDetails.DirectionType = record.MozgasTipusa;
                newEntryMovementDetails.CheckDate = record.MozgasIdopontjaDT;
                // Adding the detail row to m_MovementDetailsList makes it visible to the duplicate
                // and incomplete checks that Process runs for later records.
                if (newEntryMovementDetails.HwEntryMovement.OpusJogviszonyber != null)
                {
                    m_session.Save(newEntryMovementDetails);
                    m_MovementDetailsList.Add(newEntryMovementDetails);
                }
            }
        }

        /// <summary>
        /// Kilépés végrehajtása:
        ///  Ha nincs a nap elején korábbi bejegyzés, új bejegyzést hozunk létre, ha van a napon korábbi kilépés, akkor nem hozunk létre nsej rekordot, hanem a korábbi sort frissítjük. A véletlenül többször ráolvasott kártyákra is ez történik.
        /// </summary>
        /// <param name="record"></param>
        /// <param name="insertPackage"></param>
        private void Kilepes(ImportRecord record, HwEntryPackage insertPackage, bool incomplete)
        {
            // Same day key as in Belepes, used for the relation lookup.
            string nap = Helper.DateToString(record.MozgasIdopontjaDT);

            OpusTorzsber torzsber;
            HwEntryMovement prevMovement = FindPreviousMovement(record, out torzsber);

            bool isInsert = true;

            HwTerminal terminal = m_TerminalsList.FindLast(node => { return node.TerminalCode.ToUpper() == record.TerminalAzonositoja.ToUpper() && ((node.ValidFrom == null || record.MozgasIdopontjaDT >= node.ValidFrom.Value) && (node.ValidTo == null || record.MozgasIdopontjaDT <= node.ValidTo.Value)); });

            // Same terminal and employee conditions as Belepes; exits that fail them are dropped
            // without a log entry.
            if (terminal != null && terminal.Status == TerminalStatusEnum.ACTIVE && terminal.Type == (int)TerminalTypeEnum.Edit && torzsber!=null)
            {

                // An exit joins the previous row if that row started on the same calendar day, or
                // if the exit falls within m_muszak_idokorlat hours of the row's start.
                if (prevMovement != null)
                {
                    DateTime movementDate = record.MozgasIdopontjaDT;
                    // Example: MoveIn 08:00 and an exit at 17:30 on the same day fall in the
                    // same-day case. MoveIn 22:00 yesterday and an exit at 06:00 today are before
                    // 10:00 with a limit of 12, so the exit is written into yesterday's row.
                    if (prevMovement.MoveIn.Trim() != "")
                    {
                        //Előző nap dátuma
                        movementDate =
                            DateTime.ParseExact(prevMovement.Day + prevMovement.MoveIn, DATE_TIME_FORMAT_DATABASE, CultureInfo.InvariantCulture,
                                                DateTimeStyles.None);
                        //ugyanaz a nap?
                        if (movementDate.Year == record.MozgasIdopontjaDT.Year)
                            if (movementDate.Month == record.MozgasIdopontjaDT.Month)
                                if (movementDate.Day == record.MozgasIdopontjaDT.Day)
                                    isInsert = false;
                    }
                    else if (prevMovement.Day != nap)
                        movementDate = Helper.StringToDate(prevMovement.Day);
                    //válaszidőn belül volt?
                    if (record.MozgasIdopontjaDT < movementDate.AddHours(m_muszak_idokorlat))
                        isInsert = false;
                }
                HwEntryMovement newEntryMovement = null;
                if (isInsert)
                {
                    // A new exit-only row stores a single space as MoveIn and the exit time as
                    // MoveOut.
                    newEntryMovement = new HwEntryMovement();
                    newEntryMovement.HwEntryPackage = insertPackage;
                    newEntryMovement.OpusJogviszonyber = m_OpusJogviszonybeList.FindLast(node => { return node.OpusTorzs.AzonK == torzsber.AzonK && nap.CompareTo(node.Belepes) >= 0 && (String.IsNullOrWhiteSpace(node.Kilepes) || nap.CompareTo(node.Kilepes) <= 0); });
                    newEntryMovement.Day = Helper.DateToString(record.MozgasIdopontjaDT);
                    newEntryMovement.MoveIn = " ";
                    newEntryMovement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);

                    newEntryMovement.Incomplete = incomplete;
                    // An absence line that is not flagged incomplete becomes a row with both times
                    // blank and only the absence code set.
                    if (!String.IsNullOrEmpty(record.Absence) && !incomplete)
                    {
                        newEntryMovement.Absence = record.Absence;
                        newEntryMovement.MoveOut = " ";
                    }
                    if (newEntryMovement.OpusJogviszonyber != null)
                    {
                        if (newEntryMovement.Absence == null || newEntryMovement.Absence == "")
                            newEntryMovement.Absence = " ";
                        m_session.Save(newEntryMovement);
                        m_AddedMovements.Add(newEntryMovement);
                    }
                }
                else
                {
                    newEntryMovement = prevMovement;
                    // Repeated exits keep overwriting MoveOut, so the row ends up with the time of
                    // the latest exit it received.
                    newEntryMovement.MoveOut = Helper.TimeToString6(record.MozgasIdopontjaDT);
                    if (!String.IsNullOrEmpty(record.Absence))
                    {
                        newEntryMovement.Absence = record.Absence;
                    }
                    if (incomplete)
                    {
                        newEntryMovement.Incomplete = true;
                    }
                    if (newEntryMovement.Absence == null || newEntryMovement.Absence == "")
                        newEntryMovement.Absence = " ";
                    // Unlike the entry path, a joined exit row is always updated explicitly.
                    m_session.Update(newEntryMovement);
                }

                // The detail row is written for every accepted exit, including absence lines,
                // which PutAbsence marks as exits.
                HwEntryMovementDetails newEntryMovementDetails = new HwEntryMovementDetails();
                newEntryMovementDetails.HwEntryMovement = newEntryMovement;
                newEntryMovementDetails.HwTerminal = terminal;
                newEntryMovementDetails.DirectionEnum = EntryMovementDirectionEnum.Exit;
                newEntryMovementDetails.CheckDate = record.MozgasIdopontjaDT;
                newEntryMovementDetails.DirectionType = record.MozgasTipusa;
                if (newEntryMovementDetails.HwEntryMovement.OpusJogviszonyber != null)
                {
                    m_session.Save(newEntryMovementDetails);
                    m_MovementDetailsList.Add(newEntryMovementDetails);
                }
            }
        }

        /// <summary>
        /// Előző belépés/kilépés művelet keresése
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private HwEntryMovement FindPreviousMovement(ImportRecord record, out OpusTorzsber p_torzsber)
        {
            // Re-parses the raw time text with en-US rules to build the yyyyMMdd day keys.
            CultureInfo provider = new CultureInfo("en-US");
            DateTime movementDate = Convert.ToDateTime(record.MozgasIdopontja, provider);
            // Matches the employee number case-insensitively. Records that reach here passed
            // PutEmployeeRegistrationNumber, which required such an entry when the line was
            // parsed.
            OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => { return node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper(); });
            p_torzsber = torzsber;
            // Search order: rows added in this run for the swipe's day, then rows loaded for that
            // day, then added rows for the previous day, then loaded rows for the previous day.
            // Within each list the last match wins.
            HwEntryMovement prevMovement = m_AddedMovements.FindLast(node => { return node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == movementDate.ToString("yyyyMMdd"); });

            if (prevMovement == null)
            {
                prevMovement = m_MovementsList.FindLast(node => { return node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == movementDate.ToString("yyyyMMdd"); });

                if (prevMovement == null)
                {
                    prevMovement = m_AddedMovements.FindLast(node => { return node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd"); });
                    if (prevMovement == null)
                        prevMovement = m_MovementsList.FindLast(node => { return node.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.Day == movementDate.AddDays(-1).ToString("yyyyMMdd"); });
                }
            }

            return prevMovement;
        }

        /// <summary>
        /// Az importáló metódus konstruktora
        /// </summary>
        /// <param name="logDir"></param>
        public ImportMovementCGManager(string logDir)
        {
            // Stores the resource manager so later ResMan reads reuse it.
            m_ResMan = ResMan;
            // The session is static and shared by every method, including ImportRecord's lookups
            // through the cached lists.
            m_session = Configurator.CreateSession();
            // Earlier packages are loaded once here. Process compares file names against this list
            // to reject a file imported before.
            m_Packages = GetTable<HwEntryPackage>(null, null, false) as List<HwEntryPackage>;
            m_OpusTorzsList = GetTable<OpusTorzs>(null, null, false) as List<OpusTorzs>;
            m_TerminalsList = GetTable<HwTerminal>(null, null, false) as List<HwTerminal>;
            // Only employment relations whose Torolt column equals "0" are kept.
            m_OpusJogviszonybeList = GetTable<OpusJogviszonyber>("Torolt", "0", true) as List<OpusJogviszonyber>;
            m_OpusTorzsber = GetTable<OpusTorzsber>(null, null, false) as List<OpusTorzsber>;
            m_logDir = logDir;
        }

        public ImportResultEnum Process(string fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes)
        {
            // Overwrites the static limit that Belepes and Kilepes read. The incomplete check
            // below uses the parameter directly, which holds the same value.
            m_muszak_idokorlat = muszak_idokorlat;
            // Starts an empty list for the rows this run creates, so FindPreviousMovement sees
            // only this run's rows besides the loaded ones.
            m_AddedMovements = new List<HwEntryMovement>();

            string fileNameOnly = Path.GetFileName(fileName).ToUpper();
            DateTime readingDateTime = DateTime.Now;

            // Log path is logDir, a backslash, the upper-cased file name, an underscore and the
            // run time as yyyyMMddHHmmss, ending in ".log".
            string logFile = String.Format("{0}\\{1}_{2:yyyyMMddHHmmss}.log", m_logDir, fileNameOnly, readingDateTime);
            StreamWriter logWriter = null;
            try
            {
                logWriter = new StreamWriter(logFile, false, Encoding.UTF8);
                logWriter.WriteLine(String.Format(GetText("IMM_START_OF_PROCESS"), readingDateTime));
                logWriter.WriteLine(String.Format(GetText("IMM_NAME_OF_DATAFILE"), fileNameOnly));

                // The match is by file name only, ignoring case; the contents are not compared.
                if (m_Packages.Exists(node => { return node.FileName.ToUpper() == fileNameOnly; }))
                {
                    logWriter.WriteLine(GetText("IMM_ALREADY_IMPORTED"));
                    return ImportResultEnum.FileAlreadyExists;
                }

                StreamReader reader = null;
                try
                {
                    reader = new StreamReader(fileName, Encoding.UTF8);
                    // Splitting on Environment.NewLine leaves an empty last element when the file
                    // ends with a newline. That element is counted as an empty line here and
                    // discounted again in the final result check.
                    string[] lines = reader.ReadToEnd().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                    logWriter.WriteLine(GetText("IMM_FIRST_PHASE"));
                    int emptyLines = 0, invalidLines = 0;
                    List<ImportRecord> records = new List<ImportRecord>();
                    for (int i = 0; i < lines.Length; i++)
                    {
                        // Blank lines are logged with their 1-based line number and counted
                        // separately from invalid ones.
                        if (String.IsNullOrWhiteSpace(lines[i]))
                        {
                            logWriter.WriteLine(String.Format(GetText("IMM_EMPTY_LINE"), i + 1));
                            emptyLines++;
                            continue;
                        }

                        ImportRecord record = new ImportRecord(i + 1, lines[i]);
                        // A line repeating an earlier valid line's employee number, time,
                        // direction code and terminal is dropped silently; it counts as neither
                        // invalid nor saved.
                        ImportRecord existsRecord = records.FindLast(node => { return node.DolgozoTorzsszama == record.DolgozoTorzsszama && node.MozgasIdopontjaDT == record.MozgasIdopontjaDT && node.MozgasTipusa == record.MozgasTipusa && node.TerminalAzonositoja == record.TerminalAzonositoja; });
                        // A line is kept only when it has no error text and is still valid. A
                        // terminal rejected by the validity check in ImportRecord marks the line
                        // invalid without adding any text, so it is counted here but logs nothing.
                        if (String.IsNullOrWhiteSpace(record.ErrorText) && record.Valid)
                        {
                            if (existsRecord == null)
                                records.Add(record);
                        }
                        else
                        {
                            logWriter.Write(record.ErrorText);
                            invalidLines++;
                        }
                    }
                    // Logs the counts of kept, invalid and blank lines and the total number of
                    // split elements.
                    logWriter.WriteLine(String.Format(GetText("IMM_PROCESSED_LINES"), new Object[] { records.Count, invalidLines, emptyLines, lines.Length }));
                    logWriter.WriteLine(GetText("IMM_FIRST_PHASE"));

                    if (records.Count > 0)
                    {
                        logWriter.WriteLine(GetText("IMM_SECOND_PHASE"));

                        // The earliest swipe sets both lookup windows: details from 7 days before
                        // it and movement rows from 2 days before it.
                        DateTime minDate = records.Min(node => { return node.MozgasIdopontjaDT; });
                        try
                        {
                            m_MovementDetailsList = GetTable<HwEntryMovementDetails>("CheckDate", minDate.Date.AddDays(-7), false) as List<HwEntryMovementDetails>;
                            m_MovementsList = GetTable<HwEntryMovement>("Day", Helper.DateToString(minDate.Date.AddDays(-2)), false) as List<HwEntryMovement>;
                        }
                        catch (Exception e)
                        {
                            logWriter.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            logWriter.WriteLine(e.Message);
                            return ImportResultEnum.DatabaseError;
                        }

                        // Everything written for this file, package included, is in one
                        // transaction, so any failure leaves no trace and the file can be imported
                        // again.
                        ITransaction transaction = m_session.BeginTransaction();
                        try
                        {
                            // ProcessedRows counts all split elements, including a trailing empty
                            // one. FailedRows is invalid plus blank lines, and SavedRows is the
                            // kept records, so duplicates fall in neither count.
                            HwEntryPackage insertPackage = new HwEntryPackage();
                            insertPackage.ReadingDate = Helper.DateToString(readingDateTime);
                            insertPackage.ReadingTime = Helper.TimeToString6(readingDateTime);
                            insertPackage.FileName = fileNameOnly;
                            insertPackage.ProcessedRows = lines.Length;
                            insertPackage.FailedRows = invalidLines + emptyLines;
                            insertPackage.SavedRows = records.Count;
                            m_session.Save(insertPackage);

                            foreach (ImportRecord record in records)
                            {
                                // Records are processed in file order, which the incomplete check
                                // relies on through Index.
                                OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => { return node.HivSzszama.ToUpper() == record.DolgozoTorzsszama.ToUpper(); });

                                // Skips a swipe already stored as a detail row with the same
                                // employee, exact time, direction and terminal. Here the terminal
                                // code is compared exactly, not upper-cased.
                                HwEntryMovementDetails existsMovement = m_MovementDetailsList.FindLast(node => { return node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK && node.CheckDate.Value == record.MozgasIdopontjaDT && node.DirectionEnum == record.MozgasTipusaEnum && node.HwTerminal.TerminalCode == record.TerminalAzonositoja; });

                                if (existsMovement == null)
                                {
                                    bool incomplete = false;

                                    //Előző rekord
                                    if (incompleteEnabled)
                                    {
                                        // The previous line of the same employee in this file,
                                        // since records keeps file order and Index is the 1-based
                                        // line number.
                                        ImportRecord prevRecord = records.FindLast(node => { return node.DolgozoTorzsszama == record.DolgozoTorzsszama && node.Index < record.Index; });
                                        if (prevRecord != null)
                                        {
                                            // Two consecutive swipes in the same direction,
                                            // neither an absence, are flagged incomplete when the
                                            // second comes no later than the limit after the
                                            // first. Example: entries at 07:00 and 15:00 with a
                                            // limit of 12 are flagged, because 19:00 >= 15:00.
                                            if (record.MozgasTipusaEnum == prevRecord.MozgasTipusaEnum && record.Absence.Trim() == "" && prevRecord.Absence.Trim() == "")
                                            {
                                                if (prevRecord.MozgasIdopontjaDT.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    incomplete = true;
                                            }
                                        }
                                        else
                                        {
                                            // With no earlier line in the file, the employee's
                                            // last stored detail row in list order is used. It
                                            // comes from the 7-day window or from this run.
                                            HwEntryMovementDetails prevEntryMovement = m_MovementDetailsList.FindLast(node => { return node.HwEntryMovement.OpusJogviszonyber.OpusTorzs.AzonK == torzsber.AzonK; });
                                            if (prevEntryMovement != null)
                                            {
                                                if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Entry && prevEntryMovement.DirectionEnum == EntryMovementDirectionEnum.Entry)
                                                    if (prevEntryMovement.CheckDate.Value.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                    {
                                                        incomplete = true;
                                                    }
                                                if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Exit && prevEntryMovement.DirectionEnum == EntryMovementDirectionEnum.Exit)
                                                    if (prevEntryMovement.CheckDate.Value.AddHours(muszak_idokorlat).CompareTo(record.MozgasIdopontjaDT) >= 0)
                                                        incomplete = true;
                                            }
                                        }
                                    }
                                    // A direction code that is neither a known direction nor an
                                    // absence code leaves MozgasTipusa null without an error, so
                                    // such lines pass validation but are skipped here.
                                    if (!String.IsNullOrEmpty(record.MozgasTipusa))
                                    {
                                        if (record.MozgasTipusaEnum == EntryMovementDirectionEnum.Entry)
                                            Belepes(record, insertPackage, incomplete);
                                        else
                                            Kilepes(record, insertPackage, incomplete);
                                    }
                                }
                            }
                            // Saves and updates become permanent only here.
                            transaction.Commit();
                        }
                        catch (Exception e)
                        {
                            // Any exception while saving rolls back the package and every movement
                            // of this file.
                            transaction.Rollback();
                            logWriter.WriteLine(GetText("IMM_DATABASE_ERROR"));
                            logWriter.WriteLine(e.Message);
                            return ImportResultEnum.DatabaseError;
                        }
                        logWriter.WriteLine(GetText("IMM_SAVED_DATA"));

                        logWriter.WriteLine(GetText("IMM_SECOND_PHASE"));
                    }
                    // The result is partial when fewer lines were kept than there are lines, not
                    // counting a trailing empty element; blank, invalid and duplicate lines all
                    // count against it. Example: an empty file splits into one empty element, 0 <
                    // 1 - 1 is false, so it reports TotalImport without saving a package.
                    if (records.Count < lines.Length - (String.IsNullOrWhiteSpace(lines[lines.Length - 1]) ? 1 : 0))
                        return ImportResultEnum.PartialImport;
                    return ImportResultEnum.TotalImport;
                }
                catch (Exception e)
                {
                    logWriter.WriteLine(GetText("IMM_OPEN_ERROR"));
                    logWriter.WriteLine(e.Message);
                    return ImportResultEnum.OpenError;
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }
            }
            catch
            {
                return ImportResultEnum.UnexpectedError;
            }
            finally
            {
                if (logWriter != null)
                {
                    logWriter.WriteLine(String.Format(GetText("IMM_END_OF_PROCESS"), DateTime.Now));
                    logWriter.WriteLine("--------------------------------------------------------------------------------");
                    logWriter.Close();
                }
            }
        }

        /// <summary>
        /// Resource text for the current thread culture. If the lookup throws, the key itself is
        /// returned.
        /// </summary>
        public static string GetText(string resourceName)
        {
            try
            {
                // Reads ResMan, which builds a new manager each time until the constructor has
                // cached one.
                return ResMan.GetString(resourceName, System.Threading.Thread.CurrentThread.CurrentCulture);
            }
            catch
            {
                return resourceName;
            }
        }

        /// <summary>
        /// Sorba beolvasott rekordok validálása
        /// </summary>
        private class ImportRecord
        {
            /// <summary>
            /// 1-based line number. It is used in error text and as the file-order key in the
            /// incomplete check.
            /// </summary>
            private int m_Index;
            private string m_Line;
            private string m_DolgozoTorzsszama;
            private string m_MozgasTipusa;
            private string m_MozgasIdopontja;
            private string m_TerminalAzonositoja;
            /// <summary>
            /// Each record creates its own PortalManager for the direction and absence code tables.
            /// </summary>
            private PortalManager m_PortalManager;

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
            /// Defaults to Entry, and only PutDirection or PutAbsence change it.
            /// </summary>
            public EntryMovementDirectionEnum MozgasTipusaEnum
            {
                get { return m_MozgasTipusaEnum; }
            }

            public string MozgasIdopontja
            {
                get { return m_MozgasIdopontja; }
            }

            /// <summary>
            /// DateTime.Today until PutMovementDate runs. A failed parse leaves DateTime's default
            /// value here.
            /// </summary>
            public DateTime MozgasIdopontjaDT
            {
                get { return m_MozgasIdopontjaDT; }
            }

            public string TerminalAzonositoja
            {
                get { return m_TerminalAzonositoja; }
            }

            public string ErrorText
            {
                get { return m_ErrorText; }
            }

            public bool Valid
            {
                get { return m_valid; }
            }

            public string Absence
            {
                get { return m_Absence; }
            }

            /// <summary>
            /// Mozgás iránya (alapértelmezés: belépés)
            /// </summary>
            private EntryMovementDirectionEnum m_MozgasTipusaEnum = EntryMovementDirectionEnum.Entry;

            /// <summary>
            /// A mozgás időpontja
            /// </summary>
            private DateTime m_MozgasIdopontjaDT = DateTime.Today;

            /// <summary>
            /// A rekord hibaüzenetei
            /// </summary>
            private string m_ErrorText = string.Empty;

            private string m_Absence = string.Empty;

            /// <summary>
            /// A rekord valid vagy sem
            /// </summary>
            private bool m_valid = true;

            /// <summary>
            /// Az egyes mezők előírt hossza
            /// </summary>
            private readonly int[] FIELD_LENGTHS = { 20, 10, 10, 20, 10, 10, 10, 10 };

            /// <summary>
            /// Splits the line on tabs and expects exactly 8 fields. A wrong count is logged, but
            /// the fields that are present are still parsed, and their errors accumulate.
            /// </summary>
            public ImportRecord(int index, string line)
            {
                m_Index = index;
                m_Line = line;
                string[] fields = line.Split(new string[] { "\t" }, StringSplitOptions.None);

                // Always true here, because m_PortalManager is an instance field that nothing has
                // set yet.
                if (m_PortalManager == null)
                    m_PortalManager = new PortalManager();

                // határellenőrzés
                if (fields.Length > FIELD_LENGTHS.Length)
                    WriteError(GetText("IMM_TOO_MUCH_FIELDS"), null, null);
                else if (fields.Length < FIELD_LENGTHS.Length)
                    WriteError(GetText("IMM_NOT_ENOUGH_FIELDS"), null, null);

                //Mozgás időpontja
                if (fields.Length > 3)
                    PutMovementDate(fields[3], "");

                //Mozgás iránya
                if (fields.Length > 1)
                {
                    // A code found only in the direction table is treated as a direction. A code
                    // in the absence table is treated as an absence even if it is also a
                    // direction.
                    if (m_PortalManager.GetMovementDirectionTypes().ContainsKey(fields[1]) && !m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(fields[1]))
                    {
                        // The date is parsed before the terminal, because the terminal check below
                        // needs MozgasIdopontjaDT.
                        PutDirection(fields[1]);
                    }
                    else
                    {
                        if (m_PortalManager.GetMovementDirectionAbsenceCodes().ContainsKey(fields[1]))
                        {
                            PutAbsence(fields[1]);
                        }
                    }
                }
                //Terminál azonosítójas
                if (fields.Length > 4)
                {
                    //terminál valid?
                    HwTerminal validTerminal = m_TerminalsList.FindLast(node=>{return node.TerminalCode.ToUpper()==fields[4].ToUpper() && ((node.ValidFrom==null || this.MozgasIdopontjaDT>=node.ValidFrom.Value) && (node.ValidTo==null || this.MozgasIdopontjaDT<=node.ValidTo.Value)) && node.Type==(int)TerminalTypeEnum.Edit;});
                    // A terminal that does not match, is outside its window at the swipe time, or
                    // is not of Edit type makes the record invalid without writing error text.
                    if (validTerminal==null)
                        m_valid=false;
                    // The terminal name is taken from a ninth field, which exists only on lines
                    // already rejected for having too many fields.
                    PutTerminal(fields[4], fields.Length > 8 ? fields[8] : string.Empty);
                }
                    

                //Dolgozó törzsszáma
                if (fields.Length > 6)
                {
                    // Field 6 is the employee number. It must exist in both the torzsber list and
                    // the employee list.
                    PutEmployeeRegistrationNumber(fields[6]);
                }
                    
            }

            /// <summary>
            /// Rekordba való hibaírás csak valid ellenőrzéshez
            /// </summary>
            /// <param name="text"></param>
            /// <param name="fieldName"></param>
            /// <param name="value"></param>
            private void WriteError(string text, string fieldName, string value)
            {
                // Appends one formatted log line with the line number, the raw line and the
                // message. The field part is added only when a field name is given. Every call
                // marks the record invalid.
                m_ErrorText += String.Format(GetText("IMM_LOG_LINE"), m_Index, m_Line, text);
                if(!String.IsNullOrWhiteSpace(fieldName))
                    m_ErrorText += String.Format(GetText("IMM_LOG_FIELD"), fieldName, value);

                m_valid = false;

                m_ErrorText += Environment.NewLine;
            }

            /// <summary>
            /// Absence lines reuse the direction slot: the code becomes MozgasTipusa, the direction
            /// becomes Exit, and Kilepes processes them.
            /// </summary>
            private void PutAbsence(string absence)
            {
                if (string.IsNullOrWhiteSpace(absence))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("ABSENCE"), absence);
                    return;
                }

                // Checks the length against FIELD_LENGTHS[3], which is 20 characters.
                if (absence.Length > FIELD_LENGTHS[3])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("ABSENCE"), absence);
                    return;
                }
                m_MozgasTipusa = absence;

                m_MozgasTipusaEnum = EntryMovementDirectionEnum.Exit;

                // Stores the value mapped to the code as the absence text.
                m_PortalManager.GetMovementDirectionAbsenceCodes().TryGetValue(absence, out m_Absence);
                
            }

            /// <summary>
            /// Called only for codes present in the direction table, so the lookup finds an entry.
            /// </summary>
            private void PutDirection(string pDirection)
            {
                VTPortal.BLL.Entities.Zalrefen.Movement.MovementDirection _dir;
                m_PortalManager.GetMovementDirectionTypes().TryGetValue(pDirection, out _dir);
                if (_dir.Direction == EntryMovementDirectionEnum.Entry)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Entry;
                }
                else if(_dir.Direction == EntryMovementDirectionEnum.Exit)
                {
                    m_MozgasTipusa = pDirection;
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Exit;
                }
                else
                {
                    // A direction that is neither Entry nor Exit blanks the code, and the check
                    // below logs it as an empty field.
                    m_MozgasTipusa = "";
                }

                if (String.IsNullOrWhiteSpace(m_MozgasTipusa))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_TIPUSA"), m_MozgasTipusa);
                    return;
                }

                if (_dir.Direction == EntryMovementDirectionEnum.Exit)
                {
                    //Távozás
                    m_MozgasTipusaEnum = EntryMovementDirectionEnum.Exit;
                }
            }

            private void PutTerminal(string terminalId, string terminalName)
            {
                // The terminal code is stored before validation, so it is set even on records that
                // fail.
                m_TerminalAzonositoja = terminalId;

                if (String.IsNullOrWhiteSpace(m_TerminalAzonositoja))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }

                // Terminal codes longer than FIELD_LENGTHS[5], which is 10 characters, are
                // rejected.
                if (m_TerminalAzonositoja.Length > FIELD_LENGTHS[5])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }
                // Requires only that the code exists, ignoring case. The validity window and type
                // are checked in the constructor.
                HwTerminal terminal = m_TerminalsList.Find(node => { return node.TerminalCode.ToUpper() == m_TerminalAzonositoja.ToUpper(); });
                if (terminal == null)
                {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_TERMINAL_AZONOSITOJA"), m_TerminalAzonositoja);
                    return;
                }
            }

            private void PutEmployeeRegistrationNumber(string employeeOuterId)
            {
                m_DolgozoTorzsszama = employeeOuterId;

                if (String.IsNullOrWhiteSpace(m_DolgozoTorzsszama))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

                // Employee numbers longer than FIELD_LENGTHS[1], which is 10 characters, are
                // rejected.
                if (m_DolgozoTorzsszama.Length > FIELD_LENGTHS[1])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

                // Matches the employee number case-insensitively against HivSzszama, just as
                // FindPreviousMovement and Process do.
                OpusTorzsber torzsber = m_OpusTorzsber.FindLast(node => { return node.HivSzszama.ToUpper() == m_DolgozoTorzsszama.ToUpper(); });
                if (torzsber == null)
                {
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    return;
                }

                // The AzonK of the matched entry must also exist in the employee list.
                bool torzsExists = m_OpusTorzsList.Exists(node => { return node.AzonK == torzsber.AzonK; });
                if (!torzsExists)
                    WriteError(GetText("IMM_KEY_DOES_NOT_EXIST"), GetText("IMM_DOLGOZO_TORZSSZAMA"), m_DolgozoTorzsszama);
                    
                
            }

            /// <summary>
            /// Parses the swipe time from field 3.
            /// </summary>
            private void PutMovementDate(string date, string format)
            {
                CultureInfo provider = new CultureInfo("en-US");

                m_MozgasIdopontja = date;

                if (String.IsNullOrWhiteSpace(m_MozgasIdopontja))
                {
                    WriteError(GetText("IMM_EMPTY_FIELD"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }

                // Rejects text longer than FIELD_LENGTHS[3] + FIELD_LENGTHS[4], which is 30
                // characters.
                if (m_MozgasIdopontja.Length > FIELD_LENGTHS[3] + FIELD_LENGTHS[4])
                {
                    WriteError(GetText("IMM_TOO_LONG_VALUE"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }

                // The time must have a two-digit hour, minute and second, then one- or two-digit
                // month, two-digit day and four-digit year separated by slashes, read with en-US
                // rules. A one-digit hour such as "7:05:00" fails.
                if (!DateTime.TryParseExact(m_MozgasIdopontja, "HH:mm:ss M/dd/yyyy", provider, DateTimeStyles.None, out m_MozgasIdopontjaDT))
                {
                    WriteError(GetText("IMM_INVALID_FORMAT"), GetText("IMM_MOZGAS_IDOPONTJA"), m_MozgasIdopontja);
                    return;
                }
            }
        }
    }
}
