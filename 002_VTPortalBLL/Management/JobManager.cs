/*
 * Sends the portal's scheduled monthly reminder mails, builds and sends holiday and overtime
 * notifications by e-mail and SMS, reads the stored message history, and processes entry movement
 * files. RunAllActiveJobs drives the scheduled part: ProcessActiveMessages first refreshes
 * parameters through InitializeParameters, then GetActiveMessages decides which monthly batch is
 * due and GetJobMailList builds one JobMail per recipient; ProcessEntryData then runs one
 * JobEntryMovement per file. Holiday messaging needs three calls in order
 * (HolidaysForMessagingInit, HolidaysForMessagingSort per holiday, HolidaysForMessagingSend),
 * which share mailTypeReplacementList and m_remark. Every outgoing message is built by a Define*
 * method that hands the same session, SmtpClient and MailMessage to each new JobMail.
 */
namespace VTPortal.BLL.Management
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Mail;
    using VTPortal.BLL.Entities;
    using VTPortal.BLL.Jobs;
    using VTPortal.BLL.Parameters;
    using VTPortal.DAL.DAO;
    using VTPortal.DAL.Entities;
    using VTPortal.Enums;

    /// <summary>
    /// Works on a single database session shared with the PortalManager in pm, so the jobs, the
    /// attendance manager and the parameter reads all use that session.
    /// </summary>
    public class JobManager : ManagerBase
    {
        /// <summary>
        /// One SMTP client for the whole manager; it is passed into every JobMail created by the
        /// Define* methods.
        /// </summary>
        private SmtpClient m_smtpClient = null;
        /// <summary>
        /// Shared message template whose From and Sender are set once in Initialize;
        /// DefineSystemMessage and DefineSystemMessageScheduled clear its To list before handing it
        /// to a new JobMail.
        /// </summary>
        private MailMessage m_mailMessage = null;
        /// <summary>
        /// Remark of the holiday most recently passed to HolidaysForMessagingSort; it replaces the
        /// remark placeholder in every template sent by HolidaysForMessagingSend.
        /// </summary>
        private string m_remark = "";
        /// <summary>
        /// Source of the shared session, the culture and the mail and SMS enable switches read
        /// through pm.Parameters.
        /// </summary>
        private PortalManager pm = null;
        private AttendanceManager m_attendanceManager = null;
        /// <summary>
        /// Both scheduled dates hold DateTime.MinValue with HasValue true until
        /// InitializeParameters replaces them with computed dates.
        /// </summary>
        private Nullable<DateTime> m_scheduledFirstSend = new Nullable<DateTime>(new DateTime());
        private Nullable<DateTime> m_scheduledSecondSend = new Nullable<DateTime>(new DateTime());
        /// <summary>
        /// One text per MailType that collects the formatted days for that message kind; an empty
        /// string means no message of that kind is sent by HolidaysForMessagingSend.
        /// </summary>
        private Dictionary<MailType, string> mailTypeReplacementList;
        /// <summary>
        /// Today's date at the configured send hour and minute; GetActiveMessages compares only its
        /// Hour.
        /// </summary>
        private DateTime m_sendTime;
        /// <summary>
        /// When true, scheduled mails go only to employees whose attendance for the current month
        /// is judged not filled by IsAttendanceListNotFilled.
        /// </summary>
        private bool m_onlyNotFilledSend;


        /// <summary>
        /// Creates its own PortalManager and makes it use this manager's session, so both objects
        /// read and write through the same session; the culture is fixed to "hu".
        /// </summary>
        public JobManager()
            : base()
        {
            pm = new PortalManager();
            // The PortalManager's own session is closed before being replaced, so it is not left
            // open while unused.
            pm.ISession.Close();
            pm.ISession = m_session;
            pm.Culture = new VTPCultureInfo("hu");
            m_attendanceManager = new AttendanceManager(pm);
            Initialize();
        }

        /// <summary>
        /// Adopts the given PortalManager's session and culture; this manager's own base session is
        /// closed first and then replaced.
        /// </summary>
        public JobManager(PortalManager portalManager)
            : base()
        {
            pm = portalManager;
            m_session.Close();
            m_session = pm.ISession;
            m_culture = pm.Culture;
            m_attendanceManager = new AttendanceManager(pm);
            Initialize();
        }

        /// <summary>
        /// Builds the SMTP client and the shared MailMessage from parameters and creates an empty
        /// replacement map that HolidaysForMessagingInit fills later. The host parameter is read as
        /// host, optionally followed by a colon and a port number. Default network credentials are
        /// used unless an SMTP user name is configured, in which case SSL is switched on and that
        /// name with the configured password is used instead.
        /// </summary>
        public override void Initialize()
        {
            m_smtpClient = new SmtpClient();
            string[] SMTP = this.Parameters.GetMailSmtpHost().Split(':');

            // Text before the first colon becomes the host; with no colon the whole parameter is
            // the host and the port keeps the SmtpClient default.
            m_smtpClient.Host = SMTP[0];
            try
            {
                if (SMTP.Length > 1)
                { 
                    // A non-numeric or overflowing port makes Convert.ToInt32 throw, and a number
                    // outside 1 to 65535 makes the Port setter throw; the empty catch keeps the
                    // default port in all these cases.
                    m_smtpClient.Port = Convert.ToInt32(SMTP[1]);
                }
            }
            catch { }
            // ha meg van adva user név azzal konfiguráljuk a mail küldést
            string mailName = this.Parameters.GetMailSmtpUser();


            // Default credentials are set first so they stay in force when no user name is
            // configured.
            m_smtpClient.Credentials = CredentialCache.DefaultNetworkCredentials;            

            // A null, empty or whitespace-only user name counts as not configured.
            if (mailName != null && mailName.Trim() != "")
            {
                m_smtpClient.UseDefaultCredentials = false;
                m_smtpClient.EnableSsl = true;
                string mailPwd = this.Parameters.GetMailSmtpPwd();
                m_smtpClient.Credentials = new NetworkCredential(mailName, mailPwd);
            }

            m_mailMessage = new MailMessage();
            m_mailMessage.From = this.Parameters.GetMailFromHRS();
            m_mailMessage.Sender = this.Parameters.GetMailSenderHRS();

            // Starts empty; the indexer appends in HolidaysForMessagingSort throw
            // KeyNotFoundException until HolidaysForMessagingInit has added every key.
            mailTypeReplacementList = new Dictionary<MailType, string> { };
        }

        /// <summary>
        /// Runs Initialize again if the client is null, which also recreates the shared MailMessage
        /// and empties the replacement map.
        /// </summary>
        public SmtpClient SmtpClient
        {
            get
            {
                if (m_smtpClient == null)
                    Initialize();
                return m_smtpClient;
            }
        }

        #region Scheduled jobs
        /// <summary>
        /// Turns an "hour:minute" parameter into today's date at that time, with 9:00 as the
        /// default. "14:30" gives 14:30; "14" has no second part and gives 9:00; "x:30" fails on
        /// the hour and keeps 9:00; "14:x" has already set the hour and gives 14:00.
        /// </summary>
        private DateTime GetSendTimeByParameter(string parameter)
        {
            int hour = 9;
            int minutes = 0;
            
            if (!string.IsNullOrEmpty(parameter))
            {
                string[] hourMinutes = parameter.Split(':');
                if(hourMinutes.Length >1)
                {
                    try
                    {
                        hour = Convert.ToInt32(hourMinutes[0]);
                        minutes = Convert.ToInt32(hourMinutes[1]);
                    }
                    catch { }
                }
            }
            // This constructor is outside the try, so an hour above 23 or minutes above 59 throws
            // ArgumentOutOfRangeException here.
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minutes, 0);
        }

        /// <summary>
        /// Turns a "month.day" parameter into that day of the current year, defaulting to month 2,
        /// day 7. For "3.15" month is 3 and day is 15; a part that is not a number keeps the
        /// defaults that were not yet overwritten.
        /// </summary>
        private DateTime GetDateByParameter(string parameter)
        {
            int month = 2;
            int day = 7;

            if (!string.IsNullOrEmpty(parameter))
            {
                string[] monthDay = parameter.Split('.');
                if (monthDay.Length > 1)
                {
                    try
                    {
                        month = Convert.ToInt32(monthDay[0]);
                        day = Convert.ToInt32(monthDay[1]);
                    }
                    catch { }
                }
            }
            // An impossible month or day, such as month 13, throws here because the constructor is
            // outside the try.
            return new DateTime(DateTime.Now.Year, month, day);
        }

        /// <summary>
        /// Refreshes the parameter cache when the database reports a newer change, then reads the
        /// filter flag, the send time and the two day numbers and computes both scheduled send
        /// dates. It must run before GetActiveMessages, which reads the fields it sets.
        /// </summary>
        private void InitializeParameters()
        {
            if (m_culture == null)
                m_culture = new VTPCultureInfo("hu");

                //In case of a parameter has changed reload all parameters from database  changed into cache 
                Nullable<DateTime> lastParameterValue = pm.Parameters.GetLastValueChange();
                // Parameters changed in the database after this cache date make the cached values
                // stale.
                DateTime clientCashDate = ParameterManager.I.ClientParameterCacheDate;

                // A lifted comparison: with no recorded change the condition is false and the
                // cache is kept.
                if (lastParameterValue.HasValue && lastParameterValue > clientCashDate)
                {
                    ParameterManager.I.ResetAllParameters();
                    ParameterManager.I.ClientParameterCacheDate = DateTime.Now;
                }

            // Only the text "1", after trimming, switches the filter on; any other value switches
            // it off.
            m_onlyNotFilledSend = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.JobScheduleOnlyAlertIfFillingNotReady).Trim() == "1" ? true : false;

            // 30/11/2007 - CR utasítás alapján az üzenetek meghatározott időpontokban történő elindítása (a korábbi msg kódok helyére téve)
            //  dátumok meghatározása 

            string sendTime = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.JobStartMessageTime);
            // Falls back to 9:00 today when the parameter is missing or unreadable, as
            // GetSendTimeByParameter shows.
            this.m_sendTime = GetSendTimeByParameter(sendTime);

            int firstSendDay = 20;
            // A missing or non-numeric value leaves the first day at 20.
            try { firstSendDay = Convert.ToInt32(ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.FirstScanningDate)); }
            catch { }

            // A missing or non-numeric value leaves the second day number at 6.
            int lastSendDay = 6;
            try { lastSendDay = Convert.ToInt32(ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.SecondScanningDate)); }
            catch { }

            // Day firstSendDay of the current month; a day number beyond the month's length, such
            // as 31 in a 30-day month, throws here. Its date string is then passed to
            // PortalHolidayManager.GetWorkDayNaptar twice: with 1 for m_scheduledSecondSend and
            // with lastSendDay for m_scheduledFirstSend.
            DateTime defaultDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, firstSendDay);

            //calculate first date plus tell to lastdate function that it is a first send
            m_scheduledSecondSend = PortalHolidayManager.GetWorkDayNaptar(m_session, Helper.DateToString(defaultDate),1);

            // calculate last day 1
            m_scheduledFirstSend = PortalHolidayManager.GetWorkDayNaptar(m_session, Helper.DateToString(defaultDate), lastSendDay);
            // azt eddig is kellett ne az dátumot kapja meg hanem az x. munkanapot.
        }

        /// <summary>
        /// Mails are processed before entry files; exceptions from ProcessEntryData are not caught
        /// here and reach the caller.
        /// </summary>
        public void RunAllActiveJobs(EventLog eventLog)
        {
            ProcessActiveMessages(eventLog);

            ProcessEntryData();
        }

        /// <summary>
        /// Parameters are reloaded on every run so each run sees the current send time and dates. A
        /// job that throws is written to the console and the event log, and the remaining jobs
        /// still run.
        /// </summary>
        protected void ProcessActiveMessages(EventLog eventLog)
        {
            List<JobMail> jobList = new List<JobMail>();
            InitializeParameters();
            jobList.AddRange(CollectActiveMessages(eventLog));
            
            foreach (JobMail jm in jobList)
            {
                try
                {
                    jm.RunSingleJob(m_loggedUserID);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    // string.Format writes a null InnerException as an empty string, so the
                    // message stays valid when there is no inner exception.
                    eventLog.WriteEntry(string.Format("VTPortalScheduler has encountered an error. The exception is: {0}. The exception details are: {1}", e.Message, e.InnerException), EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Thin wrapper kept for derived classes; it returns exactly what GetActiveMessages
        /// returns.
        /// </summary>
        protected IList<JobMail> CollectActiveMessages(EventLog eventLog)
        {
            return GetActiveMessages(eventLog);
        }

        /// <summary>
        /// Returns at most one batch per call: the general batch is checked first and returned
        /// early, so on a day when both are due the leader/employee batch waits for a later call.
        /// Each batch is sent at most once per calendar month, because the last send date and the
        /// scheduled date are both reduced to the first day of their month before comparing.
        /// </summary>
        public IList<JobMail> GetActiveMessages(EventLog eventLog)
        {
            DateTime now = DateTime.Now;

            //get last sended scheduled worker leader message
            Nullable<DateTime> lastWorkerLeaderMailSendDate = PortalJobManager.GetLastSceduledHwMessageWorkerLeader(m_session);
            //get last sended scheduled general message
            Nullable<DateTime> lastGeneralMailSendDate = PortalJobManager.GetLastSceduledHwMessageGeneral(m_session);
            
            // The Closing template is loaded once; the second branch also passes it on, but
            // GetJobMailList uses it only when isGeneral is true.
            MessageData scheduledGenaralMailBody = ParameterManager.GetParametersMessageData(m_session, new VTPCultureInfo("hu"), MailType.Closing);


            //24/03/2010 - first scheduled message is sent every month on set day
            if (this.m_scheduledFirstSend.HasValue && DateTime.Compare(now, this.m_scheduledFirstSend.Value) >= 0)
            {
                // Due when no general mail was ever sent or the last one is from an earlier month
                // than m_scheduledFirstSend; a last send on day 5 of the same month as a scheduled
                // date on day 22 gives equal months and nothing is sent. Only hours are compared
                // against m_sendTime, so a send time of 9:45 already qualifies at 9:00, and a
                // Closing template with recipient type No suppresses the batch.
                if
                    (
                    //to compare month not exacly date
                   !lastGeneralMailSendDate.HasValue ||
                   DateTime.Compare(new DateTime(lastGeneralMailSendDate.Value.Year, lastGeneralMailSendDate.Value.Month, 1), new DateTime(this.m_scheduledFirstSend.Value.Year, this.m_scheduledFirstSend.Value.Month, 1)) < 0
                   )
                {
                    //sends every month to everybody
                    if (this.m_sendTime.Hour <= DateTime.Now.Hour && !scheduledGenaralMailBody.RecepientType.Equals(MessageRecepientTypeEnum.No))

                        return GetJobMailList(scheduledGenaralMailBody, true, eventLog);
                }
            }

            //24/03/2010 - second scheduled message is sent every month on set day
            if (DateTime.Compare(now, this.m_scheduledSecondSend.Value) >= 0)
            {
                // Same once-per-month rule against the last worker/leader mail date and
                // m_scheduledSecondSend; here the recipient type is not checked, because
                // GetJobMailList does not use the Closing template for this batch.
                if
                 (
                 //to compare month not exacly date
                  !lastWorkerLeaderMailSendDate.HasValue ||
                   DateTime.Compare(new DateTime(lastWorkerLeaderMailSendDate.Value.Year, lastWorkerLeaderMailSendDate.Value.Month, 1), new DateTime(this.m_scheduledSecondSend.Value.Year, this.m_scheduledSecondSend.Value.Month, 1)) < 0
                 )
                {
                    // sends every month to manager and subordinate
                    if ( this.m_sendTime.Hour <= now.Hour)
                        return GetJobMailList(scheduledGenaralMailBody, false, eventLog);
                }
            }

            // Neither batch is due, so nothing is sent in this run.
            return new List<JobMail>();
        }


        /// <summary>
        /// Adds a scheduled job only when the user's e-mail address passes Mail.IsMailAddressValid
        /// and the template's recipient type is not No; otherwise the user is silently skipped.
        /// </summary>
        private void AddScheduledJobMail(ref IList<JobMail> jobMailList, MessageData scheduledMailBody, MailType mailType, User usr)
        {
            if(Mail.IsMailAddressValid(usr.EmailAddress) && !scheduledMailBody.RecepientType.Equals(MessageRecepientTypeEnum.No))
                jobMailList.Add(DefineSystemMessageScheduled(usr.EmailAddress,
                                                  this.Parameters.GetMailSystemSubject(),
                                                  scheduledMailBody.Text,
                                                  MessageSendTpye.Email,
                                                  (int)mailType));
        }
      
        /// <summary>
        /// Builds one scheduled JobMail per eligible user for the current calendar month. Users are
        /// skipped when they are not generated, when their employment end date has passed, or, with
        /// the filter on, when their attendance is judged filled. The general batch uses the
        /// Closing template for everybody; otherwise users with a non-empty BeosztottList or
        /// ManagerList get the leader template and all others the employee template. An exception
        /// for one user is logged and the loop moves to the next user.
        /// </summary>
        private IList<JobMail> GetJobMailList(MessageData sceduledGenaralMailBody, bool isGeneral, EventLog eventLog)
        {
            IList<JobMail> jobMailList = new List<JobMail>();

            MessageData sceduledMailBodyLeaderApproved = ParameterManager.GetParametersMessageData(m_session, new VTPCultureInfo("hu"), MailType.ScheduledGenaralMailBodyLeaderApproved);
            MessageData sceduledMailBodyWork = ParameterManager.GetParametersMessageData(m_session, new VTPCultureInfo("hu"), MailType.ScheduledGenaralMailBodyEmployeesApproved);

            IList<VtpUser> userList = PortalUserManager.GetUserListWithEmployees(m_session);
            IDictionary<int, IList<HwAttendance>> attendanceByBerazon = new Dictionary<int, IList<HwAttendance>>();
            

            // Month bounds: first day of the current month, and the first day of the next month
            // minus one day, giving day 30 in a 30-day month and day 28 or 29 in February.
            DateTime dtStart =new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime dtEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month,1).AddMonths(1).AddDays(-1);

            // Attendance is fetched once for all users and only when the filter is on; otherwise
            // the dictionary stays empty and unused.
            if(m_onlyNotFilledSend)
                attendanceByBerazon = m_attendanceManager.GetAttendanceList(Helper.DateToString(dtStart), Helper.DateToString(dtEnd));


            foreach (VtpUser user in userList)
            {
                try
                {
                    User u = new User(user, m_session, m_culture);
                    // The employment record is loaded before the Generated check, so a failed
                    // lookup raises an exception that is logged even for users that would be
                    // skipped.
                    OpusJogviszonyber jb= PortalDataManager.GetOpusJogviszonyberByBerazon(m_session, u.BerAzon);
                    if (!u.Generated)
                        continue;
                    // We create e-mails only for active employees
                    if (jb.UtLedMnap != null
                    && jb.UtLedMnap.Trim().Equals(string.Empty) == false)
                    {
                        // A blank or null end date keeps the user; a parsed end date earlier than
                        // the current moment skips them.
                        if (Helper.StringToDate(jb.UtLedMnap) < DateTime.Now)
                            continue;
                    }

                    // The employee template is the default, used unless one of the branches below
                    // replaces it.
                    MessageData sceduledMailBodyWithRecepientsInfo = sceduledMailBodyWork;
                    MailType sceduledMailBodyWithRecepientsType = MailType.ScheduledGenaralMailBodyEmployeesApproved;

                    if (!isGeneral)
                    {
                        // Having subordinates or managers is enough to receive the leader template
                        // in the non-general batch.
                        if ((u.BeosztottList != null && u.BeosztottList.Count > 0)
                            || (u.ManagerList != null && u.ManagerList.Count > 0))
                        {
                            sceduledMailBodyWithRecepientsInfo = sceduledMailBodyLeaderApproved;
                            sceduledMailBodyWithRecepientsType = MailType.ScheduledGenaralMailBodyLeaderApproved;
                        }
                    }
                    else
                    {
                        // In the general batch every user gets the same Closing template and
                        // MailType.Closing.
                        sceduledMailBodyWithRecepientsInfo = sceduledGenaralMailBody;
                        sceduledMailBodyWithRecepientsType = MailType.Closing;
                    }

                    if (m_onlyNotFilledSend)
                    {                                    
                        // With the filter on, users whose attendance is complete for the month
                        // receive no mail.
                        if(!IsAttendanceListNotFilled(attendanceByBerazon, jb, dtStart, dtEnd))
                            continue;

                    }

                    AddScheduledJobMail(ref jobMailList, sceduledMailBodyWithRecepientsInfo, sceduledMailBodyWithRecepientsType, u);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    eventLog.WriteEntry(string.Format("VTPortalScheduler has encountered an error. The exception is: {0}. The exception details are: {1}", ex.Message, ex.InnerException), EventLogEntryType.Error);
                }
            }

            return jobMailList;
        }

        /// <summary>
        /// Treats attendance as not filled when the employee has no entries at all, when there are
        /// fewer records than days in the employment's period, or when a workday record with no
        /// absence flag or only an hourly one lacks its arriving or leaving time. The day count is
        /// the day difference plus one when positive: a period from day 1 to day 30 gives 29 + 1 =
        /// 30, so at least 30 records are needed. A period that starts and ends on the same day
        /// gives 0, so only the per-record check applies.
        /// </summary>
        private bool IsAttendanceListNotFilled(IDictionary<int, IList<HwAttendance>> attendanceByBerazon, OpusJogviszonyber jb, DateTime dtStart, DateTime dtEnd)
        {
            if (attendanceByBerazon != null
                && attendanceByBerazon.ContainsKey(jb.BerAzon))
            {

                string stringDateFrom = string.Empty;
                string stringDateTo = string.Empty;

                // Fills the two ref strings with the period that applies to this employment within
                // dtStart and dtEnd.
                m_attendanceManager.SetAttendancePeriod(jb, dtStart, dtEnd, ref stringDateFrom, ref stringDateTo);

                DateTime AttendanceStartDate = Helper.StringToDate(stringDateFrom);
                DateTime dtEndDate = Helper.StringToDate(stringDateTo);

                TimeSpan ts = dtEndDate - AttendanceStartDate;

                int DayCount = ts.Days;

                if (DayCount > 0)
                    DayCount++;

                if (DayCount > attendanceByBerazon[jb.BerAzon].Count)
                {
                    return true;
                }
                else
                {
                    foreach (HwAttendance att in attendanceByBerazon[jb.BerAzon])
                    {
                        // Only records whose upper-cased day type equals the name of NapJellege.MU
                        // are checked for missing times.
                        if (att.DayType.ToUpper() == NapJellege.MU.ToString())
                        {
                            if (att.AbsenceTypeFlag == (int)AttendanceTypeFlag.None || att.AbsenceTypeFlag == (int)AttendanceTypeFlag.Hour)
                            {
                                if (String.IsNullOrEmpty(att.ArrivingTime.Trim()) || String.IsNullOrEmpty(att.LeavingTime.Trim()))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Follows the first entry of each VezetoList upward and returns the first user that has no
        /// leader; a user without leaders is returned unchanged.
        /// </summary>
        private User GetDirectorByUser(User user)
        {
            User currentUser = user;
            while (currentUser.VezetoList != null && currentUser.VezetoList.Count > 0)
                currentUser = currentUser.VezetoList[0];
            return currentUser;
        }
        #endregion

        #region Holidays messaging
        /// <summary>
        /// Must be called before HolidaysForMessagingSort, because the sort appends with the
        /// indexer and needs every MailType key to exist; it also clears the remark and any texts
        /// left from an earlier send.
        /// </summary>
        public void HolidaysForMessagingInit()
        {
            mailTypeReplacementList.Clear();
            m_remark = "";
            foreach (string name in Enum.GetNames(typeof(Enums.MailType)))
            {
                mailTypeReplacementList.Add((MailType)Enum.Parse(typeof(Enums.MailType), name), string.Empty);
            }
        }
        /// <summary>
        /// Appends the holiday's day to the entries matching its state; each call overwrites
        /// m_remark, so the remark of the last holiday sorted is the one sent. A changed veto with
        /// status "1" goes to HolidayVetoChance and with "0" to HolidayVetoChanceSMS; otherwise
        /// SzabadsagAllapot picks the entries, and states without a case add nothing. Mail entries
        /// get one "&lt;br/&gt;&lt;b&gt;yyyy.MM.dd&lt;/b&gt;" segment per day, SMS entries one
        /// "yyyy.MM.dd" line, so two holidays produce two segments in each affected entry.
        /// </summary>
        public void HolidaysForMessagingSort(Holiday holiday)
        {
            m_remark = holiday.Remark;
            if (holiday.IsHolidayVetoChanged && holiday.HolidayVetoStatus == "1")
                mailTypeReplacementList[MailType.HolidayVetoChance] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>";
            else
                if (holiday.IsHolidayVetoChanged && holiday.HolidayVetoStatus == "0")
                    mailTypeReplacementList[MailType.HolidayVetoChanceSMS] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>";
                else
                    switch (holiday.SzabadsagAllapot)
                    {
                        // A plain holiday fills four entries, the request and the accepted texts
                        // each for mail and SMS, so both kinds of templates are sent for it.
                        case SzabadsagAllapotokEnum.Szabadsag: mailTypeReplacementList[MailType.RequestHoliday] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; mailTypeReplacementList[MailType.RequestHolidaySMS] += holiday.Day.ToString("yyyy.MM.dd") + Environment.NewLine; mailTypeReplacementList[MailType.RequestHolidayAccepted] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; mailTypeReplacementList[MailType.RequestHolidayAcceptedSMS] += holiday.Day.ToString("yyyy.MM.dd") + Environment.NewLine; break;
                        case SzabadsagAllapotokEnum.SzabadsagRogzitesTorolve: mailTypeReplacementList[MailType.RequestHolidayRefusedByManager] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; mailTypeReplacementList[MailType.RequestHolidayRefusedByManagerSMS] += holiday.Day.ToString("yyyy.MM.dd") + Environment.NewLine; break;
                        case SzabadsagAllapotokEnum.SzabadsagTorolve: mailTypeReplacementList[MailType.RequestHolidayRefused] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; mailTypeReplacementList[MailType.RequestHolidayRefusedSMS] += holiday.Day.ToString("yyyy.MM.dd") + Environment.NewLine; break;
                        case SzabadsagAllapotokEnum.Tulora: mailTypeReplacementList[MailType.RequestOvertime] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; mailTypeReplacementList[MailType.RequestOvertimeSMS] += holiday.Day.ToString("yyyy.MM.dd") + Environment.NewLine; break;
                        case SzabadsagAllapotokEnum.TuloraRogzitve: mailTypeReplacementList[MailType.RequestOvertimeAccepted] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; mailTypeReplacementList[MailType.RequestOvertimeAcceptedSMS] += holiday.Day.ToString("yyyy.MM.dd") + Environment.NewLine; break;
                        case SzabadsagAllapotokEnum.TuloraRogzitesTorolve: mailTypeReplacementList[MailType.RequestOvertimeRefusedByManager] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; mailTypeReplacementList[MailType.RequestOvertimeRefusedByManagerSMS] += holiday.Day.ToString("yyyy.MM.dd") + Environment.NewLine; break;
                        case SzabadsagAllapotokEnum.TuloraTorolve: mailTypeReplacementList[MailType.RequestOvertimeRefused] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; mailTypeReplacementList[MailType.RequestOvertimeRefusedSMS] += "<br/><b>" + holiday.Day.ToString("yyyy.MM.dd") + "</b>"; break;
                    }
        }

        /// <summary>
        /// Sends one message per non-empty entry, using the "hu" template of that MailType with the
        /// holiday list, remark and logged user's display name filled in. Keys whose enum name ends
        /// in "SMS" go through SendSMS and the rest through SendMail; each result is ANDed into its
        /// flag, and a template with recipient type No forces its flag to false. Both flags start
        /// true, so with no entries at all the result is OkMailAndPhone.
        /// </summary>
        public Enums.MessageResult HolidaysForMessagingSend(User usr, User loggedUser)
        {
            bool normalMail = true;
            bool sms = true;
            bool errorOnMailtemplate = false;
            foreach (KeyValuePair<MailType, string> item in mailTypeReplacementList)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    // The template is loaded again for every entry, so the placeholder
                    // replacements and HTML wrapping below change only this fresh copy.
                    MessageData mailBodyRecepients = ParameterManager.GetParametersMessageData(m_session, new VTPCultureInfo("hu"), item.Key);
                    // A missing template text marks an error, but the remaining entries are still
                    // sent.
                    if (string.IsNullOrEmpty(mailBodyRecepients.Text))
                        errorOnMailtemplate = true;
                    else
                    {
                        mailBodyRecepients.Text = mailBodyRecepients.Text.Replace(this.Parameters.ReplStrHolidays, item.Value);
                        mailBodyRecepients.Text = mailBodyRecepients.Text.Replace(this.Parameters.ReplStrRemark, m_remark);
                        mailBodyRecepients.Text = mailBodyRecepients.Text.Replace(this.Parameters.ReplStrProjectLeader, loggedUser.DisplayNev);

                        // The channel is chosen by the enum member's name, so every SMS template
                        // type needs the "SMS" suffix.
                        if (item.Key.ToString().EndsWith("SMS"))
                        {
                            sms &= SendSMS(usr, mailBodyRecepients, item.Key);
                            if(mailBodyRecepients.RecepientType.Equals(MessageRecepientTypeEnum.No))
                                sms = false;
                        }
                        else
                        {
                            normalMail &= SendMail(usr, mailBodyRecepients, item.Key);
                            if (mailBodyRecepients.RecepientType.Equals(MessageRecepientTypeEnum.No))
                                normalMail = false;
                        }
                    }
                }
            }
            return (GetReturnValue(errorOnMailtemplate, normalMail, sms));
        }
        /// <summary>
        /// Order decides the result: a template error wins over everything, then no channel at all,
        /// then both, then mail only; mail true with SMS false gives OkMail, and mail false with
        /// SMS true reaches OkPhone.
        /// </summary>
        private MessageResult GetReturnValue(bool errorOnMailtemplate, bool isValidMail, bool isPhoneNumber)
        {
            if (errorOnMailtemplate)
                return MessageResult.ErrorOnMailTemplate;
            if (!isValidMail && !isPhoneNumber)
                return MessageResult.NoRecepient;
            if (isValidMail && isPhoneNumber)
                return MessageResult.OkMailAndPhone;
            if (isValidMail)
                return MessageResult.OkMail;
            return MessageResult.OkPhone;
        }

        #region Utility private functions

        /// <summary>
        /// Only checks that the number is not blank after trimming; the digits themselves are not
        /// checked.
        /// </summary>
        private bool IsPhoneNumberValid(string phoneNumber)
        {
            bool result = false;
            if (!String.IsNullOrEmpty(phoneNumber.Trim()))
                result = true;
            return (result);
        }

        /// <summary>
        /// The worker's own number replaces the phone placeholder, and the message is addressed to
        /// the SMS server address with the SMS subject and sent at once.
        /// </summary>
        private bool SendSMSToWorker(User usr, string smsBody, Enums.MailType mailType)
        {
            if (IsPhoneNumberValid(usr.PhoneNumber))
            {
                smsBody = smsBody.Replace(this.Parameters.ReplStrPhone, usr.PhoneNumber);
                JobMail jobMail = DefineSystemMessage(this.Parameters.GetSmsServerAddress(), this.Parameters.GetSmsMailSubject(), smsBody, MessageSendTpye.Sms, (int)mailType);
                jobMail.RunSingleJob(m_loggedUserID);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each leader gets a separate copy with their own number in the phone placeholder; leaders
        /// with a blank number are skipped and turn the result false. An empty VezetoList sends
        /// nothing and returns true.
        /// </summary>
        private bool SendSMSToLeader(User usr, string smsBody, Enums.MailType mailType)
        {
            bool isAllPhoneNameValid = true;
            foreach (User recepient in usr.VezetoList)
            {
                if (IsPhoneNumberValid(recepient.PhoneNumber))
                {
                    string leaderSmsBody = smsBody.Replace(this.Parameters.ReplStrPhone, recepient.PhoneNumber);
                    JobMail jobMail = DefineSystemMessage(this.Parameters.GetSmsServerAddress(), this.Parameters.GetMailSystemSubject(), leaderSmsBody, MessageSendTpye.Sms, (int)mailType);
                    jobMail.RunSingleJob(m_loggedUserID);
                }
                else
                    isAllPhoneNameValid = false;
            }
            return isAllPhoneNameValid;
        }

        /// <summary>
        /// When SMS sending is switched off nothing is sent and the result stays true; with
        /// recipient type ManagerAndEmployee both worker and leaders are tried and either failure
        /// makes the result false.
        /// </summary>
        private bool SendSMS(User usr, MessageData smsBodywithRecepient, MailType mailType)
        {
            bool isAllMailAddressValid = true;
            if (pm.Parameters.IsSendSMSEnabled())
                switch (smsBodywithRecepient.RecepientType)
                {
                    case MessageRecepientTypeEnum.No: { break; }
                    case MessageRecepientTypeEnum.Employee:
                        {
                            isAllMailAddressValid &= SendSMSToWorker(usr, smsBodywithRecepient.Text, mailType);
                            break;
                        }
                    case MessageRecepientTypeEnum.Manager:
                        {
                            isAllMailAddressValid &= SendSMSToLeader(usr, smsBodywithRecepient.Text, mailType);
                            break;
                        }
                    case MessageRecepientTypeEnum.ManagerAndEmployee:
                        {
                            isAllMailAddressValid &= SendSMSToWorker(usr, smsBodywithRecepient.Text, mailType);
                            isAllMailAddressValid &= SendSMSToLeader(usr, smsBodywithRecepient.Text, mailType);
                            break;
                        }
                }
            return (isAllMailAddressValid);
        }

        /// <summary>
        /// Sends to the employee and, for every mail actually sent, a copy to the every-message
        /// address; an invalid address sends nothing and returns false.
        /// </summary>
        private bool SendMailToWorker(User usr, string mailBody, MailType mailType)
        {
            if (Mail.IsMailAddressValid(usr.EmailAddress))
            {
                JobMail jobMail = DefineSystemMessage(usr.EmailAddress, this.Parameters.GetMailSystemSubject(), mailBody, MessageSendTpye.Email, (int)mailType);
                jobMail.RunSingleJob(m_loggedUserID);
                SendMailToBookkeeper(mailBody, mailType);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Project managers are mailed when there are any; otherwise the result starts as whether
        /// VezetoList has entries, so a user with neither gets false. Every leader in VezetoList
        /// and each of their assistants is mailed as well, and every sent mail triggers one copy to
        /// the every-message address: one project manager and two leaders with one assistant each
        /// make five mails and five copies. Any invalid address turns the result false while the
        /// valid ones are still sent.
        /// </summary>
        private bool SendMailToLeader(User usr, string mailBody, MailType mailType)
        {
            bool isAllMailAddressValid = true;
            if(usr.ProjectManagerList != null  && usr.ProjectManagerList.Count > 0)
            {
                foreach (User recepient in usr.ProjectManagerList)
                {
                    if (Mail.IsMailAddressValid(recepient.EmailAddress))
                    {
                        JobMail jobMail = DefineSystemMessage(recepient.EmailAddress, this.Parameters.GetMailSystemSubject(), mailBody, MessageSendTpye.Email, (int)mailType);
                        jobMail.RunSingleJob(m_loggedUserID);
                        SendMailToBookkeeper(mailBody, mailType);
                    }
                    else
                        isAllMailAddressValid = false;
                }
                
            }
            else
            {
                isAllMailAddressValid = usr.VezetoList.Count > 0;
            }
            foreach (User recepient in usr.VezetoList)
            {
                if (Mail.IsMailAddressValid(recepient.EmailAddress))
                {
                    JobMail jobMail = DefineSystemMessage(recepient.EmailAddress, this.Parameters.GetMailSystemSubject(), mailBody, MessageSendTpye.Email,(int)mailType);
                    jobMail.RunSingleJob(m_loggedUserID);
                    SendMailToBookkeeper(mailBody, mailType);
                }
                else
                    isAllMailAddressValid = false;

                if (recepient.AssistantList != null && recepient.AssistantList.Count >0)
                {
                    foreach (User loopUser in recepient.AssistantList)
                    {
                        if (Mail.IsMailAddressValid(loopUser.EmailAddress))
                        {
                            JobMail jobMail = DefineSystemMessage(loopUser.EmailAddress, this.Parameters.GetMailSystemSubject(), mailBody, MessageSendTpye.Email,(int)mailType);
                            jobMail.RunSingleJob(m_loggedUserID);
                            SendMailToBookkeeper(mailBody, mailType);
                        }
                        else
                        {
                            isAllMailAddressValid = false;
                        }
                    }
                }
            }
            return (isAllMailAddressValid);
        }
        /// <summary>
        /// Sends a copy of the message to the address configured for every message.
        /// </summary>
        private bool SendMailToBookkeeper(string mailBody, MailType mailType)
        {
            bool isAllMailAddressValid = true;
            // With no valid address configured no copy is sent; the method returns true in every
            // case.
            string reportAddress = pm.Parameters.GetMailForEveryMessage();
            if (Mail.IsMailAddressValid(reportAddress))
            {
                JobMail jobMail = DefineSystemMessage(reportAddress, this.Parameters.GetMailSystemSubject(), mailBody, MessageSendTpye.Email,(int)mailType);
                jobMail.RunSingleJob(m_loggedUserID);
            }
            return isAllMailAddressValid;
        }

        /// <summary>
        /// Sends the Closing template with the closing rows placed into its placeholder, prefixed
        /// with an HTML head declaring iso-8859-2; nothing is sent when the template's recipient
        /// type is No or the address is invalid.
        /// </summary>
        public void  SendMailClosing(string emailAddress, string closingRows)
        {
            MessageData mailBody = ParameterManager.GetParametersMessageData(m_session, new VTPCultureInfo("hu"), MailType.Closing);
            if (mailBody.RecepientType.Equals(MessageRecepientTypeEnum.No) == false && Mail.IsMailAddressValid(emailAddress))
            {
                string mailBodyText = mailBody.Text;
                mailBodyText = mailBodyText.Replace(this.Parameters.ReplStrClosing, closingRows);

                mailBodyText = "<html><head><meta http-equiv='Content-type' content='text/html;charset=iso-8859-2'></head><body>" + mailBodyText;
                JobMail jobMail = DefineSystemMessage(emailAddress, this.Parameters.GetMailSystemSubject(), mailBodyText, MessageSendTpye.Email,(int)MailType.Closing);
                jobMail.RunSingleJob(m_loggedUserID);
            }
        }
        
        /// <summary>
        /// Wraps the body in an HTML document, fills the display name and Torzs number placeholders
        /// for the accepted-holiday and veto types, then routes by recipient type. The wrapping
        /// changes the passed MessageData even when mail sending is switched off, in which case
        /// nothing is sent and the result is true.
        /// </summary>
        private bool SendMail(User usr, MessageData mailBodywithRecepient, MailType mailType)
        {
            bool isAllMailAddressValid = true;
            mailBodywithRecepient.Text = "<html><head><meta http-equiv='Content-type' content='text/html;charset=iso-8859-2'></head><body>" + mailBodywithRecepient.Text;
            mailBodywithRecepient.Text += "</body></html>";

            if (mailType == MailType.RequestHolidayAccepted || mailType == MailType.HolidayVetoChance || mailType == MailType.HolidayVetoChanceSMS)
            {
                mailBodywithRecepient.Text = mailBodywithRecepient.Text.Replace( this.Parameters.ReplStrDisplayName , usr.DisplayNev);
                mailBodywithRecepient.Text = mailBodywithRecepient.Text.Replace(this.Parameters.ReplStrTorzsSzam, usr.Torzs.Torzssz);

            }

            if (pm.Parameters.IsSendMailEnabled())
                switch (mailBodywithRecepient.RecepientType)
                {
                    case MessageRecepientTypeEnum.No: { break; }
                    case MessageRecepientTypeEnum.Employee:
                        {
                            isAllMailAddressValid &= SendMailToWorker(usr, mailBodywithRecepient.Text, mailType);
                            break;
                        }
                    case MessageRecepientTypeEnum.Manager:
                        {
                            isAllMailAddressValid &= SendMailToLeader(usr, mailBodywithRecepient.Text, mailType);
                            break;
                        }
                    case MessageRecepientTypeEnum.ManagerAndEmployee:
                        {
                            isAllMailAddressValid &= SendMailToWorker(usr, mailBodywithRecepient.Text, mailType);
                            isAllMailAddressValid &= SendMailToLeader(usr, mailBodywithRecepient.Text, mailType);
                            break;
                        }
                }
            return (isAllMailAddressValid);
        }

        #endregion
        #endregion

        /// <summary>
        /// Builds a stored message of type SystemMailToOther with no sending user (-1) and wraps it
        /// in a JobMail that shares this manager's session, SMTP client and MailMessage. The To
        /// list is cleared first so recipients added for an earlier job do not stay on the shared
        /// message.
        /// </summary>
        public JobMail DefineSystemMessage(string eMailAddress, string eMailSubject, string eMailMessage, MessageSendTpye messageSendTpye, int mailType)
        {
            HwMessage newMail = PortalJobManager.CreateMessage(eMailAddress, eMailSubject, eMailMessage, (int)messageSendTpye, (int)MessageType.SystemMailToOther, mailType, -1, string.Empty, string.Empty);
            m_mailMessage.To.Clear();
            return new JobMail(newMail, m_session, m_smtpClient, m_mailMessage);
        }

        /// <summary>
        /// Same as DefineSystemMessage but stores the message as SystemMailToOtherScheduled, the
        /// type used for the monthly batches.
        /// </summary>
        public JobMail DefineSystemMessageScheduled(string eMailAddress, string eMailSubject, string eMailMessage, MessageSendTpye messageSendTpye, int mailType)
        {
            HwMessage newMail = PortalJobManager.CreateMessage(eMailAddress, eMailSubject, eMailMessage, (int)messageSendTpye, (int)MessageType.SystemMailToOtherScheduled, mailType, -1, string.Empty, string.Empty);
            m_mailMessage.To.Clear();
            return new JobMail(newMail, m_session, m_smtpClient, m_mailMessage);
        }

        /// <summary>
        /// Stores the sending user's ID and -1 as mail type; unlike the two methods above it does
        /// not clear the shared MailMessage's To list.
        /// </summary>
        public JobMail DefineUserMessage(string eMailAddress, string eMailSubject, string eMailMessage, MessageSendTpye messageSendTpye, int send_user_ID)
        {
            HwMessage newMail = PortalJobManager.CreateMessage(eMailAddress, eMailSubject, eMailMessage, (int)messageSendTpye, (int)MessageType.SystemMailToOtherScheduled, -1, send_user_ID, string.Empty, string.Empty);
            return new JobMail(newMail, m_session, m_smtpClient, m_mailMessage);
        }

        #region Job history
        /// <summary>
        /// Reads one page of messages for the user and date range and wraps each in a Message with
        /// this session and culture; an empty page gives an empty list.
        /// </summary>
        public virtual IList<Message> GetMessageHistoryList(int userId, string date_from, string date_to, int pageSize, int pageNumber)
        {
            IList<Message> messageList = new List<Message>();

            IList<HwMessage> jobHistoryList = PortalJobManager.GetMessageHistoryList(m_session, userId, date_from, date_to, pageSize, pageNumber);

            if (jobHistoryList.Count > 0)
            {
                foreach (HwMessage hwMesssage in jobHistoryList)
                {
                    messageList.Add(new Message(m_session,m_culture, hwMesssage));
                }
            }

            return messageList;
        }

        /// <summary>
        /// Total count for the same filters, used together with GetMessageHistoryList for paging.
        /// </summary>
        public virtual int GetMessageHistoryListCount(int userId, string date_from, string date_to)
        {
            return PortalJobManager.GetMessageHistoryListCount(m_session, userId, date_from, date_to);
        }
        #endregion

        #region Belépést mozgató üzenetek feldolgozása
        /// <summary>
        /// Does nothing when the configured directory is missing or holds no files. Otherwise it
        /// maps each generated user's DisplayTorzssz to an employment that is current today, and
        /// runs one JobEntryMovement per file with that map. A file whose job throws stops the
        /// remaining files, because nothing here catches the exception.
        /// </summary>
        protected void ProcessEntryData()
        {
            string umfPath = this.Parameters.GetEntryMovementFilePath();
            DirectoryInfo umfDirectory = new DirectoryInfo(umfPath);
            Console.WriteLine(umfDirectory.FullName);
            if (!umfDirectory.Exists || umfDirectory.GetFiles().Length == 0)
                return;
            Dictionary<string, OpusJogviszonyber> torzsszamJogviszonyber = new Dictionary<string, OpusJogviszonyber>();
            string sDate = Helper.DateToString(DateTime.Now); ;

            IList<User> userList = pm.GetUserList(VTPortal.Enums.UserGenerated.Generated);
            foreach (User user in userList)
            {
                foreach (OpusJogviszonyber jb in user.Torzs.GetDalTorzs().OpusJogviszonyberList)
                {
                    // The dates are compared as strings with Helper.DateToString's format: an
                    // employment counts when it started on or before today and its end is null,
                    // empty, a single space, or today or later.
                    if (jb.Belepes.CompareTo(sDate) <= 0 && 
                        (String.IsNullOrEmpty(jb.Kilepes) ||
                        jb.Kilepes.Equals(" ") ||
                        jb.Kilepes.CompareTo(sDate) >= 0))
                    {

                        // Only the first current employment found for a number is kept; later ones
                        // for the same number are ignored.
                        if (!torzsszamJogviszonyber.ContainsKey(user.DisplayTorzssz))
                            torzsszamJogviszonyber.Add(user.DisplayTorzssz, jb);
                    }
                }
            }
            JobEntryMovement jm;
            
            // The directory is listed again here, so files added after the first check are
            // processed too.
            foreach (FileInfo fi in umfDirectory.GetFiles())
            {
                jm = new JobEntryMovement(m_session,torzsszamJogviszonyber, fi);

                jm.RunSingleJob(m_loggedUserID);
            }
        }

        #endregion
    }
}
