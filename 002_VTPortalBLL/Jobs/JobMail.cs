/*
 * Background job that sends one HwMessage as an HTML, UTF-8 email through an SmtpClient and a
 * MailMessage the caller supplies, and then records the send on the row. PerformRunJob fills the
 * MailMessage from the row each time it runs. An SmtpException does not fail the job; it is marked
 * by appending a suffix to the subject. RecordJobSuccess stamps the send date and time and saves
 * the row through PortalJobManager. When these overrides run is decided by JobBase.
 */
using System;
using System.Text;
using NHibernate;
using VTPortal.BLL.Entities;
using System.Net.Mail;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using System.Net.Mime;


namespace VTPortal.BLL.Jobs
{
    /// <summary>
    /// New job object to handle background processes
    /// </summary>
    public class JobMail : JobBase
    {

        private HwMessage m_HwMessage;
        SmtpClient m_smtpClient;
        MailMessage m_mailMessage;


        public JobMail(HwMessage hwMessage, ISession session, SmtpClient smtpClient, MailMessage mailMessage)
        {
            m_HwMessage = hwMessage;
            // m_session is inherited from JobBase. Save and RecordJobSuccess both pass it to
            // PortalJobManager.
            m_session = session;
            this.m_smtpClient = smtpClient;
            m_mailMessage = mailMessage;
        }

        protected override void PerformRunJob()
        {
            m_mailMessage.IsBodyHtml = true;
            m_mailMessage.BodyEncoding = System.Text.Encoding.UTF8;
            // Clearing To first means a reused MailMessage goes only to this row's address. CC,
            // BCC and any attachments added earlier stay on the message.
            m_mailMessage.To.Clear();
            m_mailMessage.To.Add(this.m_HwMessage.EmailAddress);
            m_mailMessage.Subject = this.m_HwMessage.EmailSubject;
            m_mailMessage.Body = this.m_HwMessage.EmailMessage;
            try
            {
                m_smtpClient.Send(m_mailMessage);
            }
            catch (SmtpException)
            {
                // Only SmtpException is caught, and other exceptions leave the method. The failure
                // is visible only in the changed subject text on the row.
                this.m_HwMessage.EmailSubject += "-Sikertelen küldés";
            }

        }


        /// <summary>
        /// Perzisztálja az üzenetet
        /// </summary>
        public void Save(String loggedUserId)
        {
            PortalJobManager.SaveMessage(loggedUserId, m_session, this.m_HwMessage);
        }
        protected override void RecordJobSuccess(string loggedUserId)
        {
            m_HwMessage.SendDate = Helper.DateToString(DateTime.Today);
            m_HwMessage.SendTime = Helper.TimeToStringDisplay4(DateTime.Now);
            // For a scheduled message (Scheduled == 1), the body kept on the row is replaced with
            // fixed text before saving, so the sent body is not stored.
            if (m_HwMessage.Scheduled == 1)
            {
                this.m_HwMessage.EmailMessage = "Automatic generated message";

            }
            PortalJobManager.SaveMessage(loggedUserId, m_session, this.m_HwMessage);
        }

        public Boolean AddAttachement(String attachementPath)
        {


            // A constructor never returns null, so this returns true unless the Attachment
            // constructor throws, for example for a path that does not exist.
            Attachment a = new Attachment(attachementPath);
            if (a != null)
            {
                m_mailMessage.Attachments.Add(a);
                return true;
            }
            return false;



        }


        #region Get,Set

        public int MessageType
        {
            get { return m_HwMessage.MessageType; }
            set { this.m_HwMessage.MessageType = value; }
        }

        public string EmailSubject
        {
            get { return m_HwMessage.EmailSubject; }
            set { this.m_HwMessage.EmailSubject = value; }
        }

        public string EmailMessage
        {
            get { return m_HwMessage.EmailMessage; }
            set { this.m_HwMessage.EmailMessage = value; }
        }

        public int MessageId
        {
            get { return m_HwMessage.MessageId; }
        }

        public int SendType
        {
            get { return m_HwMessage.SendType; }
            set { this.m_HwMessage.SendType = value; }
        }

        public int SendUserId
        {
            get { return m_HwMessage.SendUserId; }
            set { this.m_HwMessage.SendUserId = value; }
        }

        public string SendDate
        {
            get { return m_HwMessage.SendDate; }
            set { this.m_HwMessage.SendDate = value; }
        }

        public string SendTime
        {
            get { return m_HwMessage.SendTime; }
            set { this.m_HwMessage.SendTime = value; }
        }

        public int Scheduled
        {
            get { return m_HwMessage.Scheduled; }
            set { this.m_HwMessage.Scheduled = value; }
        }

        public string EmailAddress
        {
            get { return m_HwMessage.EmailAddress; }
            set { this.m_HwMessage.EmailAddress = value; }
        }

        #endregion
    }
}
