/*
 * Maps DAEVtpSchedulerMessage onto VTP_SCHEDULER_MESSAGE with Fluent NHibernate. It stores a
 * message tied to a SCHEDULER_ID with its subject, sender address and body, plus the optional
 * timing and value columns DAY_OF_MONTH, X_DAY_BEFORE, VALUE and VALUE_TYPE.
 */
using VTP.DAL.DataAccessEntities.VtpScheduler;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpScheduler
{
    public class DAEVtpSchedulerMessageMap : ClassMap<DAEVtpSchedulerMessage>
    {
        public DAEVtpSchedulerMessageMap()
        {
            Table("VTP_SCHEDULER_MESSAGE");
            LazyLoad();

            Id(x => x.SchedulerMessageId).GeneratedBy.Assigned().Column("SCHEDULER_MESSAGE_ID");
            Map(x => x.SchedulerId).Column("SCHEDULER_ID").Not.Nullable().Length(100);
            Map(x => x.MessageSubject).Column("MESSAGE_SUBJECT").Not.Nullable().Length(50);
            Map(x => x.MessageSenderEmail).Column("MESSAGE_SENDER_EMAIL").Not.Nullable().Length(50);
            // Unlike the other text columns, no length is declared for the body here, so
            // NHibernate's default sizing applies.
            Map(x => x.MessageBody).Column("MESSAGE_BODY").Not.Nullable();
            // This and the next three columns are not marked Not.Nullable, so the mapping accepts
            // null for each of them.
            Map(x => x.DayOfMonth).Column("DAY_OF_MONTH");
            Map(x => x.XDayBefore).Column("X_DAY_BEFORE");
            Map(x => x.Value).Column("VALUE");
            Map(x => x.ValueType).Column("VALUE_TYPE");
        }
    }
}
