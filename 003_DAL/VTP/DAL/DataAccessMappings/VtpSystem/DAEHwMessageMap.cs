/*
 * Maps DAEHwMessage to HW_MESSAGE with an application-assigned MessageId, so the id must be set
 * before saving; every column is required except SendDate and SendTime.
 */
using VTP.DAL.DataAccessEntities.VtpSystem;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpSystem
{
    public class DAEHwMessageMap : ClassMap<DAEHwMessage>
    {
        public DAEHwMessageMap() 
        {
            Table("HW_MESSAGE");

            LazyLoad();
            Id(x => x.MessageId).Column("MESSAGE_ID").GeneratedBy.Assigned();
            // Length sets string column sizes, here 64 for the address and 4000 for message and
            // subject, and Precision the numeric digits; NHibernate uses these when it generates
            // the schema.
            Map(x => x.EmailAddress).Column("EMAIL_ADDRESS").Not.Nullable().Length(64);
            Map(x => x.EmailMessage).Column("EMAIL_MESSAGE").Not.Nullable().Length(4000);
            Map(x => x.SendType).Column("SEND_TYPE").Not.Nullable().Precision(1);
            Map(x => x.Scheduled).Column("SCHEDULED").Not.Nullable().Precision(1);
            Map(x => x.MessageType).Column("MESSAGE_TYPE").Not.Nullable().Precision(15);
            Map(x => x.SendUserId).Column("SEND_USER_ID").Not.Nullable().Precision(15);
            Map(x => x.SendDate).Column("SEND_DATE").Length(8);
            Map(x => x.SendTime).Column("SEND_TIME").Length(6);
            Map(x => x.EmailSubject).Column("EMAIL_SUBJECT").Not.Nullable().Length(4000);
        }
    }
}
