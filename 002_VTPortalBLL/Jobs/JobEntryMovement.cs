/*
 * Reads a tab-separated entry log and turns each known employee's IN and OUT readings into
 * movement records, one per employee per day. Days already in the database are updated and saved
 * at once. New days are buffered in entryMovementsDictionary, keyed by employee number plus date
 * string, and saved together inside one HwEntryPackage when the job succeeds, after which the file
 * is deleted. processLine and ProcessNewEntryMovement share per-line state through fields, so
 * ProcessNewEntryMovement relies on processLine having just set key, moveIn, actDateTime and the
 * date strings. Lines are handled in file order, and later lines are checked against movements
 * built from earlier ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Jobs
{
    class JobEntryMovement : JobBase
    {
        private HwEntryPackage m_hwEntryPackage;
        /// <summary>
        /// Maps employee number to employment record; a line whose number is not in this dictionary
        /// counts as failed.
        /// </summary>
        private IDictionary<string, OpusJogviszonyber> m_torzsSzamOpusJogviszonyberList;
        private FileInfo m_entryDataFileInfo;

        /// <summary>
        /// Working state for the line currently being processed, overwritten by each processLine
        /// call.
        /// </summary>
        private int processedRows, failedrows;
        private OpusJogviszonyber opusJogviszonyber;
        private DateTime actDateTime, todayDateTime, yesterdayDateTime;
        private string torzsSzam, actDateString, actTimeString, yesterdayDateString;
        private bool moveIn;
        private string key;
        private bool isMovementExistTodayInDB, isMovementExistYesterdayInDB;
        private HwEntryMovement hwEntryMovementToday, hwEntryMovementYesterday;
        /// <summary>
        /// Buffered new movements keyed by employee number plus date string; they reach the
        /// database only in RecordJobSuccess.
        /// </summary>
        private Dictionary<string, HwEntryMovement> entryMovementsDictionary = new Dictionary<string, HwEntryMovement>();

        public JobEntryMovement(NHibernate.ISession session, IDictionary<string, OpusJogviszonyber> torzsSzamOpusJogviszonyberList, FileInfo entryDataFileInfo)
        {
            this.m_session = session;
            this.m_entryDataFileInfo = entryDataFileInfo;
            this.m_hwEntryPackage = new HwEntryPackage();
            this.m_torzsSzamOpusJogviszonyberList = torzsSzamOpusJogviszonyberList;
        }

        /// <summary>
        /// A read failure on open is rethrown as a BLLException naming the file.
        /// </summary>
        protected override void PerformRunJob()
        {
            StreamReader streamReader;

            try
            {
                streamReader = m_entryDataFileInfo.OpenText();
            }
            catch
            {
                throw new BLLException("Entry movement data file could not be read from file " + m_entryDataFileInfo.FullName + ".");
            }

            processedRows = 0;
            failedrows = 0;

            while (!streamReader.EndOfStream)
            {
                // Every line counts as processed, blank ones included; a blank line fails
                // DateTime.Parse and is counted as failed.
                processedRows++;

                string[] lineParts = streamReader.ReadLine().Trim().Split('\t');

                failedrows += processLine(lineParts);
            }

            streamReader.Close();
        }

        /// <summary>
        /// Returns 1 for a line that cannot be parsed or names an unknown employee, otherwise 0.
        /// Database errors are not caught here and stop the whole job.
        /// </summary>
        private int processLine(string[] lineArray)
        {
            int failedRow = 0;
            string entryDirection;

            try
            {
                // The first column is the reading's timestamp, parsed with the current culture.
                actDateTime = DateTime.Parse(lineArray[0]);

                // The last column is the employee number, and only one leading zero is removed:
                // "0123" becomes "123", but "00123" becomes "0123".
                if (lineArray[lineArray.Length - 1].StartsWith("0"))
                {
                    torzsSzam = lineArray[lineArray.Length - 1].Remove(0, 1);
                }
                else
                {
                    torzsSzam = lineArray[lineArray.Length - 1];
                }

                actDateString = Helper.DateToString(actDateTime);
                actTimeString = Helper.TimeToString6(actDateTime);
                yesterdayDateString = Helper.DateToString(actDateTime.AddDays(-1));

                // The second-last column is the direction. It counts as IN only when it ends with
                // the enum's IN name, and any other value is treated as OUT.
                entryDirection = lineArray[lineArray.Length - 2];
                moveIn = entryDirection.EndsWith(EntryMovementDirection.IN.ToString());
            }
            catch (Exception)
            {
                return 1;
            }

            if (!m_torzsSzamOpusJogviszonyberList.TryGetValue(torzsSzam, out opusJogviszonyber))
            {
                return 1;
            }
            
            StringBuilder sb = new StringBuilder(torzsSzam);

            key = sb.Append(actDateString).ToString();

            // Database records for the reading's day and the day before are looked up by the
            // employee's BerAzon.
            hwEntryMovementToday = PortalJobManager.GetEntryMovementByDateAndTorzsSzam(m_session, opusJogviszonyber.BerAzon, actDateString);
            isMovementExistTodayInDB = (hwEntryMovementToday != null);
           
            hwEntryMovementYesterday = PortalJobManager.GetEntryMovementByDateAndTorzsSzam(m_session, opusJogviszonyber.BerAzon, yesterdayDateString);
            isMovementExistYesterdayInDB = (hwEntryMovementYesterday != null);

            // An IN reading is ignored once the day has a database record. If the previous day has
            // one, a new movement starts only more than 8 hours after that day's move-in: with a
            // move-in at 22:00, a reading at 05:00 (7 hours later) is ignored, and one at 07:00 (9
            // hours later) starts a new day.
            if (moveIn)
            {
                if (!isMovementExistTodayInDB)
                {
                    if (isMovementExistYesterdayInDB)
                    {
                        yesterdayDateTime = Helper.StringToDateTime(hwEntryMovementYesterday.Day + hwEntryMovementYesterday.MoveIn);

                        if (actDateTime.CompareTo(yesterdayDateTime.AddHours(8)) > 0)
                        {
                            ProcessNewEntryMovement();
                        }
                    }
                    else
                    {
                        ProcessNewEntryMovement();
                    }
                }
            }
            else
            {
                if (isMovementExistTodayInDB)
                {
                    // A blank move-out is filled at once. A stored one is overwritten only by a
                    // reading more than 8 hours after it.
                    if (string.IsNullOrEmpty(hwEntryMovementToday.MoveOut.Trim()))
                    {
                        hwEntryMovementToday.MoveOut = actTimeString;
                        // Database records are saved immediately, unlike buffered new movements.
                        PortalJobManager.SaveEntryMovement("-1", m_session, hwEntryMovementToday);
                    }
                    else
                    {
                        todayDateTime = Helper.StringToDateTime(hwEntryMovementToday.Day + hwEntryMovementToday.MoveOut);

                        if (actDateTime.CompareTo(todayDateTime.AddHours(8)) > 0)
                        {
                            hwEntryMovementToday.MoveOut = actTimeString;
                            PortalJobManager.SaveEntryMovement("-1", m_session, hwEntryMovementToday);
                        }
                    }
                }
                else if (isMovementExistYesterdayInDB && !entryMovementsDictionary.ContainsKey(key))
                {
                    todayDateTime = Helper.StringToDateTime(hwEntryMovementYesterday.Day + hwEntryMovementYesterday.MoveOut);

                    if (actDateTime.CompareTo(todayDateTime.AddHours(8)) > 0)
                    {
                        hwEntryMovementYesterday.MoveOut = actTimeString;
                        PortalJobManager.SaveEntryMovement("-1", m_session, hwEntryMovementYesterday);
                    }
                }
                else if (entryMovementsDictionary.ContainsKey(key))
                {
                    // For a buffered day, the latest OUT reading wins.
                    if (string.IsNullOrEmpty(entryMovementsDictionary[key].MoveOut) || actDateTime.TimeOfDay > Helper.StringToTime(entryMovementsDictionary[key].MoveOut).TimeOfDay)
                    {
                        entryMovementsDictionary[key].MoveOut = actTimeString;
                    }
                }
                else if (entryMovementsDictionary.ContainsKey(torzsSzam + yesterdayDateString) && string.IsNullOrEmpty(entryMovementsDictionary[torzsSzam + yesterdayDateString].MoveOut.Trim()))
                {
                    entryMovementsDictionary[torzsSzam + yesterdayDateString].MoveOut = actTimeString;
                }
            }

            return failedRow;
        }

        /// <summary>
        /// Merges an IN reading into today's buffered movement or creates that movement, using the
        /// fields set by processLine.
        /// </summary>
        private void ProcessNewEntryMovement()
        {
            HwEntryMovement hwEntryMovement;

            if (entryMovementsDictionary.ContainsKey(key))
            {
                if (moveIn)
                {
                    // The earliest IN of the day is kept.
                    if (string.IsNullOrEmpty(entryMovementsDictionary[key].MoveIn) || actDateTime.TimeOfDay < Helper.StringToTime(entryMovementsDictionary[key].MoveIn).TimeOfDay)
                    {
                        entryMovementsDictionary[key].MoveIn = actTimeString;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(entryMovementsDictionary[key].MoveOut) || actDateTime.TimeOfDay > Helper.StringToTime(entryMovementsDictionary[key].MoveOut).TimeOfDay)
                    {
                        entryMovementsDictionary[key].MoveOut = actTimeString;
                    }
                }
            }
            else
            {
                hwEntryMovement = new HwEntryMovement();

                hwEntryMovement.HwEntryPackage = m_hwEntryPackage;
                hwEntryMovement.Day = actDateString;

                if (moveIn)
                {
                    hwEntryMovement.MoveIn = actTimeString;
                    // A single space marks the move-out as empty, which the Trim and IsNullOrEmpty
                    // checks on later OUT lines recognise as still open.
                    hwEntryMovement.MoveOut = " ";
                }
                else
                {
                    hwEntryMovement.MoveOut = actTimeString;
                }
                hwEntryMovement.OpusJogviszonyber = opusJogviszonyber;
                entryMovementsDictionary.Add(key, hwEntryMovement);
            }
        }

        /// <summary>
        /// Fills the package counters and the buffered movements, saves the package, then deletes
        /// the source file.
        /// </summary>
        protected override void RecordJobSuccess(string loggedUserId)
        {
            m_hwEntryPackage.ProcessedRows = processedRows;
            m_hwEntryPackage.FailedRows = failedrows;
            m_hwEntryPackage.FileName = m_entryDataFileInfo.Name;

            List<HwEntryMovement> hwEntryMovementList = new List<HwEntryMovement>();

            foreach (var pair in entryMovementsDictionary)
            {
                hwEntryMovementList.Add(pair.Value);
            }
            m_hwEntryPackage.HwEntryMovementList = hwEntryMovementList;

            // Reading date and time are taken from the file's last access time, not from its
            // contents.
            m_hwEntryPackage.ReadingDate = Helper.DateToString(m_entryDataFileInfo.LastAccessTime);
            m_hwEntryPackage.ReadingTime = Helper.TimeToString6(m_entryDataFileInfo.LastAccessTime);
            // Counts every line that was not failed, including lines that changed nothing.
            m_hwEntryPackage.SavedRows = processedRows - failedrows;


            PortalJobManager.SaveEntryPackage(loggedUserId, m_session, m_hwEntryPackage);

            // The file is deleted only after the save returns; if saving throws, the file stays
            // for a later run.
            m_entryDataFileInfo.Delete();
        }
    }
}
