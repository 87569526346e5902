/*
 * Maps DAEVtpChatMessage to VTP_CHAT_MESSAGE, with each column named exactly like its property and
 * every column required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpSystem;

namespace VTP.DAL.DataAccessMappings.VtpSystem
{
    public class DAEVtpChatMessageMap : ClassMap<DAEVtpChatMessage>
    {
        public DAEVtpChatMessageMap()
        {
            Table("VTP_CHAT_MESSAGE");

            // With Identity, the database produces MessageId on insert, so it need not be set
            // beforehand.
            Id(x => x.MessageId).Column("MessageId").GeneratedBy.Identity();
            Map(x => x.SenderId).Column("SenderId").Not.Nullable();
            Map(x => x.RecieverId).Column("RecieverId").Not.Nullable();
            Map(x => x.Type).Column("Type").Not.Nullable();
            Map(x => x.Message).Column("Message").Not.Nullable();
            Map(x => x.Time).Column("Time").Not.Nullable();
            
        }
    }
}
