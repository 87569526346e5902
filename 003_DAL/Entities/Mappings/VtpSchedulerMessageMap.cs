/*
 * Maps VTP_SCHEDULER_MESSAGE rows to VtpSchedulerMessage: a caller-assigned id, the SCHEDULER_ID
 * string, and a message subject, sender address and body.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpSchedulerMessageMap : ClassMap<VtpSchedulerMessage>
    {
        public VtpSchedulerMessageMap()
        {
            Table("VTP_SCHEDULER_MESSAGE");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Assigned().Column("SCHEDULER_MESSAGE_ID");
            Map(x => x.SchedulerId).Column("SCHEDULER_ID").Length(100);
            Map(x => x.MessageSubject).Column("MESSAGE_SUBJECT").Length(50);
            Map(x => x.MessageSenderEmail).Column("MESSAGE_SENDER_EMAIL").Length(50);
            // The body is capped at 4000 characters, while the subject and the sender address are
            // capped at 50 each.
            Map(x => x.MessageBody).Column("MESSAGE_BODY").Length(4000);
        }
    }
}
