/*
 * Reads and writes HwMessage, HwEntryPackage and HwEntryMovement rows through NHibernate for
 * callers that already hold an open ISession. Queries build an ICriteria on the entity and add
 * equality, range or or-ed restrictions. They then list rows, project a maximum or a row count, or
 * return one unique result. Saves wrap a single SaveOrUpdate in a transaction of their own: the
 * entity is traced under the acting user's id, saved and committed, and any failure rolls back and
 * rethrows. Messages are built in memory by CreateMessage and reach the database only through
 * SaveMessage, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;
using VTPortal.DAL.Trace;


namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Holds no fields and every member is static; the caller opens, owns and disposes of the
    /// ISession passed in.
    /// </summary>
    public class PortalJobManager
    {
        #region csKborMessages

        #region Whole class refactored

        /// <summary>
        /// Only copies the arguments into a new, unsaved HwMessage; pass the result to SaveMessage
        /// to persist it. Dates and times stay in whatever string form the caller gives.
        /// </summary>
        public static HwMessage CreateMessage(
            string email_address,
            string email_subject,
            string email_message,
            int send_type,
            int scheduled,
            int message_type,
            int send_user_id,
            string send_date,
            string send_time)
        {
            return new HwMessage()
                                    {
                                        EmailAddress = email_address,
                                        EmailSubject = email_subject,
                                        EmailMessage = email_message,
                                        SendType = send_type,
                                        Scheduled = scheduled,
                                        MessageType = message_type,
                                        SendUserId = send_user_id,
                                        SendDate = send_date,
                                        SendTime = send_time
                                    };
        }

        public static void SaveMessage(string userId, ISession session, HwMessage message)
        {
            // Each call commits on its own, so two saves in a row are two separate commits and a
            // failure in the second does not undo the first; the entry save methods below follow
            // the same pattern.
            ITransaction transaction = session.BeginTransaction();
            try
            {
                // The trace call is made before the save, so it runs even when SaveOrUpdate or
                // Commit then fails.
                EntityTrace.DumpData(userId, "SaveOrUpdate", message);
                session.SaveOrUpdate(message);
                transaction.Commit();
            }
            catch
            {
                // Rollback discards the partial work and the bare throw rethrows the original
                // exception with its stack trace intact.
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Returns every HwMessage row with no filter, order or paging, as a non-generic list.
        /// </summary>
        public static System.Collections.IList GetMessages(ISession session)
        {
            ICriteria cri = session.CreateCriteria(typeof(HwMessage));
            return cri.List();
        }

        /// <summary>
        /// Finds the latest SendDate among scheduled (Scheduled = 1) Closing messages with
        /// SendUserId -1. SendDate is a string, so Max compares text and yields the latest date
        /// only if the stored form sorts in date order.
        /// </summary>
        public static DateTime? GetLastSceduledHwMessageGeneral(ISession session)
        {
            ICriteria cri = session.CreateCriteria(typeof(HwMessage));
            cri.Add(Restrictions.Eq("SendUserId", -1))
                .Add(Restrictions.Eq("Scheduled", 1))
                .Add(Restrictions.Eq("MessageType", (int)Enums.MailType.Closing))
                .SetProjection(Projections.Max("SendDate"));
            System.Collections.IList lst = cri.List();
            // With no matching rows the aggregate still yields one row holding null, which this
            // check turns into a null return instead of parsing null.
            if (lst != null && lst.Count > 0 && lst[0] != null)
            {
                return Helper.StringToDate(lst[0] as string);
            }
            return null;
        }

        /// <summary>
        /// Same lookup as the Closing one above, but it accepts either of the two
        /// ScheduledGenaralMailBody message types, joined with Or.
        /// </summary>
        public static DateTime? GetLastSceduledHwMessageWorkerLeader(ISession session)
        {
            ICriteria cri = session.CreateCriteria(typeof(HwMessage));
            cri.Add(Restrictions.Eq("SendUserId", -1))
                .Add(Restrictions.Eq("Scheduled", 1))
                .Add(Restrictions.Or(
                         Restrictions.Eq("MessageType", (int)Enums.MailType.ScheduledGenaralMailBodyEmployeesApproved),
                         Restrictions.Eq("MessageType", (int)Enums.MailType.ScheduledGenaralMailBodyLeaderApproved)))
                .SetProjection(Projections.Max("SendDate"));
            System.Collections.IList lst = cri.List();
            if (lst != null && lst.Count > 0 && lst[0] != null)
            {
                return Helper.StringToDate(lst[0] as string);
            }
            return null;
        }

        /// <summary>
        /// True when at least one scheduled message with SendUserId -1 exists on the given date, of
        /// any message type. dt is converted with Helper.DateToString so it matches the stored
        /// string form.
        /// </summary>
        public static bool IsLastSceduledDate(ISession session, DateTime dt)
        {
            ICriteria cri = session.CreateCriteria(typeof(HwMessage));
            string dateStr = Helper.DateToString(dt);
            cri.Add(Restrictions.Eq("SendUserId", -1))
                .Add(Restrictions.Eq("Scheduled", 1))
                .Add(Restrictions.Eq("SendDate", dateStr));
            return cri.List() != null && cri.List().Count > 0;
        }

        /// <summary>
        /// SetMaxResults(1) limits the query to one row, so UniqueResult returns that row, or null
        /// when no message has this id.
        /// </summary>
        public static HwMessage GetMessageById(ISession session, int messageID)
        {
            ICriteria cri = session.CreateCriteria(typeof(HwMessage));
            cri.SetMaxResults(1);
            cri.Add(Restrictions.Eq("MessageId", messageID));
            return cri.UniqueResult<HwMessage>();
        }

        public static IList<HwMessage> GetMessageHistoryList(ISession session, int user_id,
                                                             string date_from,
                                                             string date_to,
                                                             int pageSize,
                                                             int pageNumber)
        {
            ICriteria cri = session.CreateCriteria(typeof(HwMessage));
            // Paging is applied after this ascending SendDate order, so each page continues in
            // date order.
            cri.AddOrder(new Order("SendDate", true));
            // Between is inclusive at both ends and compares the strings as stored. Messages
            // addressed to the user and those with SendUserId -1 are both included.
            cri.Add(Restrictions.Between("SendDate", date_from, date_to))
                .Add(
                    Restrictions.Or(
                        Restrictions.Eq("SendUserId", user_id),
                        Restrictions.Eq("SendUserId", -1)));
            // Paging happens only when both values are positive; otherwise every matching row is
            // returned. Example: pageSize 20 and pageNumber 3 skip 20*(3-1) = 40 rows and take the
            // next 20.
            if (pageSize > 0 && pageNumber > 0)
            {
                cri = cri.SetMaxResults(pageSize).SetFirstResult(pageSize*(pageNumber - 1));
            }

            return cri.List<HwMessage>();
        }

        /// <summary>
        /// Counts the rows GetMessageHistoryList returns without paging, using the same filters, so
        /// callers can work out the number of pages.
        /// </summary>
        public static int GetMessageHistoryListCount(ISession session, int user_id, string date_from, string date_to)
        {
            ICriteria cri = session.CreateCriteria(typeof(HwMessage));

            cri.Add(Restrictions.Between("SendDate", date_from, date_to))
                .Add(
                    Restrictions.Or(
                        Restrictions.Eq("SendUserId", user_id),
                        Restrictions.Eq("SendUserId", -1)));
            cri.SetProjection(Projections.RowCount());
            return cri.UniqueResult<int>();
        }
        #endregion
        #endregion

        #region Entry Management

        /*Biztosítja a HwEntryPackage entitás mentését.*/
        public static void SaveEntryPackage(string userId, ISession session, HwEntryPackage entryPackage)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(userId, "SaveOrUpdate", entryPackage);
                session.SaveOrUpdate(entryPackage);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /*Biztosítja a HwEntryMovement entitás mentését.*/
        public static void SaveEntryMovement(string loggedUserId, ISession session, HwEntryMovement entryMovement)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(loggedUserId, "SaveOrUpdate", entryMovement);
                session.SaveOrUpdate(entryMovement);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Joins the OpusJogviszonyber association and matches its BerAzon. UniqueResult throws if
        /// more than one movement fits the day and id, and returns null when none does.
        /// </summary>
        public static HwEntryMovement GetEntryMovementByDateAndTorzsSzam(ISession session, int berazon,
                                                                         string movementDate)
        {
            ICriteria cri = session.CreateCriteria(typeof(HwEntryMovement));
            cri
                .Add(Restrictions.Eq("Day", movementDate))
                .CreateCriteria("OpusJogviszonyber")
                .Add(Restrictions.Eq("BerAzon", berazon));
            return cri.UniqueResult<HwEntryMovement>();
        }

        public static IDictionary<String, String> GetAbsenceListByMovementByInterval(ISession session, int berazon,
                                                                                     string begin, string end)
        {
            IDictionary<String, String> absences = new Dictionary<String, String>();
            ICriteria cri = session.CreateCriteria(typeof(HwEntryMovement));
            // The lower bound is moved five days before begin, so the dictionary also holds
            // absences from the days just before the interval.
            string tempBegin = Helper.DateToString(Helper.StringToDate(begin).AddDays(-5));
            cri
                .Add(Restrictions.Between("Day", tempBegin, end))
                .Add(Restrictions.Not(Restrictions.Eq("Absence", "")))
                .CreateCriteria("OpusJogviszonyber")
                .Add(Restrictions.Eq("BerAzon", berazon));
            IList<HwEntryMovement> movements = cri.List<HwEntryMovement>();
            foreach (HwEntryMovement movement in movements)
            {
                // Keyed by Day; Add throws ArgumentException if two returned movements share the
                // same Day.
                absences.Add(movement.Day, movement.Absence);
            }
            return absences;
        }
        #endregion
    }
}
