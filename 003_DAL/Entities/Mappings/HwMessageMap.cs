/*
 * Maps HwMessage onto HW_MESSAGE: an email address, subject and body, with the send type, schedule
 * flag, message type and the sending user, date and time.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwMessageMap : ClassMap<HwMessage>
    {
        public HwMessageMap()
        {
            Table("HW_MESSAGE");
            LazyLoad();
            Id(x => x.MessageId).GeneratedBy.Native().UnsavedValue(0).Column("MESSAGE_ID");
            Map(x => x.EmailAddress).Column("EMAIL_ADDRESS").Length(64);
            // The subject and the message body each take up to 4000 characters, while
            // EMAIL_ADDRESS takes only 64.
            Map(x => x.EmailSubject).Column("EMAIL_SUBJECT").Length(4000);
            Map(x => x.EmailMessage).Column("EMAIL_MESSAGE").Length(4000);
            Map(x => x.SendType).Column("SEND_TYPE");
            Map(x => x.Scheduled).Column("SCHEDULED");
            Map(x => x.MessageType).Column("MESSAGE_TYPE");
            Map(x => x.SendUserId).Column("SEND_USER_ID");
            Map(x => x.SendDate).Column("SEND_DATE").Length(8);
            Map(x => x.SendTime).Column("SEND_TIME").Length(6);
        }
    }
}
