/*
 * Maps VTP_MANAGER_ASSISTANT rows keyed by MANAGER_ID and ASSISTANT_ID, so each pair of users
 * holds exactly one TYPE.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpManagerAssistantMap : ClassMap<VtpManagerAssistant>
    {
        public VtpManagerAssistantMap()
        {
            Table("VTP_MANAGER_ASSISTANT");
            LazyLoad();
            CompositeId()
                .KeyProperty(x => x.ManagerId, "MANAGER_ID")
                .KeyProperty(x => x.AssistantId, "ASSISTANT_ID");
            // Both references reuse the key columns and are read-only, so set ManagerId and
            // AssistantId to write a row.
            References(x => x.Manager).Column("MANAGER_ID").Not.Insert().Not.Update();
            References(x => x.Assistant).Column("ASSISTANT_ID").Not.Insert().Not.Update();
            Map(x => x.Type).Column("TYPE").Length(20);
        }
    }
}
