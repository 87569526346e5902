/*
 * Holds one outgoing e-mail record: an integer MessageId, the address, subject and body, integer
 * SendType, Scheduled, MessageType and SendUserId values, and a send date and time kept as
 * strings. The default constructor fills every field with 0 or an empty string. The full
 * constructor runs it first and then overwrites all ten fields, so a null passed in stays null.
 * Equality and hashing both rest on MessageId alone.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class HwMessage : EntityBase
    {
        #region Table info

        /// <summary>
        /// Column names for the message table, kept as public constants so queries can name columns
        /// without repeating literals; no constant covers the address, subject or body. Because
        /// they are const, their values are copied into calling assemblies at compile time, so
        /// changing one means rebuilding those callers.
        /// </summary>
        public const string COLUMN_HWMESSAGE_MESSAGE_ID = "MessageID";
        public const string COLUMN_HWMESSAGE_SEND_DATE = "SendDate";
        public const string COLUMN_HWMESSAGE_SEND_TIME = "SendTime";
        public const string COLUMN_HWMESSAGE_SEND_TYPE = "SendType";
        public const string COLUMN_HWMESSAGE_MESSAGE_TYPE = "MessageType";
        public const string COLUMN_HWMESSAGE_SEND_USER_ID = "SendUserId";
        public const string COLUMN_HWMESSAGE_SCHEDULED = "Scheduled";

        #endregion

        #region Member variables

        private int m_message_id;
        private string m_email_address;
        private string m_email_subject;
        private string m_email_message;
        private int m_send_type;
        private int m_scheduled;
        private int m_message_type;
        private int m_send_user_id;
        private string m_send_date;
        private string m_send_time;
        #endregion

        #region Initialize

        public HwMessage()
        {
            m_message_id = 0;
            m_email_address = String.Empty;
            m_email_message = String.Empty;
            m_email_subject = String.Empty;
            m_send_type = 0;
            m_scheduled = 0;
            m_message_type = 0;
            m_send_user_id = 0;
            m_send_date = String.Empty;
            m_send_time = String.Empty;
        }

        public HwMessage(int message_id, string email_address, string email_subject, string email_message, int send_type, int scheduled, int message_type, int send_user_id, string send_date, string send_time)
            : this()
        {
            m_message_id = message_id;
            m_email_address = email_address;
            m_email_subject = email_subject;
            m_email_message = email_message;
            m_send_type = send_type;
            m_scheduled = scheduled;
            m_message_type = message_type;
            m_send_user_id = send_user_id;
            m_send_date = send_date;
            m_send_time = send_time;
        }

        #endregion

        #region Properties

        public virtual int MessageId
        {
            get { return m_message_id; }
            set { m_message_id = value; }
        }

        public virtual string EmailAddress
        {
            get { return m_email_address; }
            set { m_email_address = value; }
        }

        public virtual string EmailSubject
        {
            get { return m_email_subject; }
            set { m_email_subject = value; }
        }

        public virtual string EmailMessage
        {
            get { return m_email_message; }
            set { m_email_message = value; }
        }

        public virtual int SendType
        {
            get { return m_send_type; }
            set { m_send_type = value; }
        }

        public virtual int Scheduled
        {
            get { return m_scheduled; }
            set { m_scheduled = value; }
        }

        public virtual int MessageType
        {
            get { return m_message_type; }
            set { m_message_type = value; }
        }

        public virtual int SendUserId
        {
            get { return m_send_user_id; }
            set { m_send_user_id = value; }
        }

        public virtual string SendDate
        {
            get { return m_send_date; }
            set { m_send_date = value; }
        }

        public virtual string SendTime
        {
            get { return m_send_time; }
            set { m_send_time = value; }
        }
        #endregion


        #region Overrides

        /// <summary>
        /// Two instances are equal only when they have exactly the same runtime type and the same
        /// MessageId, whatever their other fields hold. This means two fresh instances both left at
        /// id 0 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            var castObj = (HwMessage)obj;
            return (castObj != null) && (m_message_id == castObj.MessageId);
        }

        /// <summary>
        /// The hash is 27 * 57 = 1539 times the id, so MessageId 2 gives 3078 and an unsaved id of
        /// 0 gives 0. It uses the same single field as Equals, which keeps equal objects on equal
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = (27 * hash) * m_message_id.GetHashCode();
            return hash;
        }
        #endregion

    }
}
