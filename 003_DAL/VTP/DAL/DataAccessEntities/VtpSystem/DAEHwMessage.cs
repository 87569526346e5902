/*
 * Data-access shape of an email message record: address, subject and body as strings, ids and type
 * codes as doubles, and the send date and send time as two separate strings.
 */
namespace VTP.DAL.DataAccessEntities.VtpSystem
{
    public class DAEHwMessage
    {
        public virtual double MessageId { get; set; }

        public virtual string EmailAddress { get; set; }

        public virtual string EmailMessage { get; set; }

        public virtual double SendType { get; set; }

        public virtual double Scheduled { get; set; }

        public virtual double MessageType { get; set; }

        public virtual double SendUserId { get; set; }

        public virtual string SendDate { get; set; }

        public virtual string SendTime { get; set; }

        public virtual string EmailSubject { get; set; }
    }
}
