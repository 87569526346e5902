/*
 * Holds one VTPORTAL.VTP_SCHEDULER_MESSAGE row: an integer id plus four strings for the scheduler
 * id, subject, sender e-mail and body. The id alone drives Equals and GetHashCode.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// VtpSchedulerMessage object for NHibernate mapped table 'VTPORTAL.VTP_SCHEDULER_MESSAGE'.
    /// </summary>
    [Serializable]
    public class VtpSchedulerMessage : EntityBase
    {
        private int m_id;
        /// <summary>
        /// These initializers set a single space, but they run before the constructor body, which
        /// replaces each with string.Empty, so a new message holds empty strings.
        /// </summary>
        private string m_scheduler_id = " ";
        private string m_message_subject = " ";
        private string m_message_send_email = " ";
        private string m_message_body = " ";

        public VtpSchedulerMessage()
        {
            m_id = 0;
	        m_scheduler_id = string.Empty;
	        m_message_subject = string.Empty;
	        m_message_send_email = string.Empty;
	        m_message_body = string.Empty;
        }

        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public virtual string SchedulerId
        {
            get { return m_scheduler_id; }
            set { m_scheduler_id = value; }
        }

        public virtual string MessageSubject
        {
            get { return m_message_subject; }
            set { m_message_subject = value; }
        }

        public virtual string MessageSenderEmail
        {
            get { return m_message_send_email; }
            set { m_message_send_email = value; }
        }

        public virtual string MessageBody
        {
            get { return m_message_body; }
            set { m_message_body = value; }
        }

        /// <summary>
        /// Equal only to an object of exactly the same runtime type with the same Id; subject and
        /// body are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            VtpSchedulerMessage local = (VtpSchedulerMessage)obj;
            return
                (local != null) &&
                (this.m_id == local.Id);
        }

        /// <summary>
        /// Id 10 hashes to 15390 and Id 0 to 0.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * m_id.GetHashCode();
            return result;
        }
    }
}
