/*
 * Maps VTP_MANAGER_ASSISTANT rows, each linking a manager id to an assistant id, with a required
 * type of up to 20 characters.
 */
using System;
using VTP.DAL.DataAccessEntities.VtpRights.UserRight;

using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserRight
{
    public class DAEVtpManagerAssistantMap : ClassMap<DAEVtpManagerAssistant>
    {

        #region Constructors

        public DAEVtpManagerAssistantMap()
        {

            Table("VTP_MANAGER_ASSISTANT");
            LazyLoad();

            // The pair of ids is the key, so one manager–assistant pair can hold only one type.
            CompositeId()
                .KeyProperty(x => x.ManagerId, "MANAGER_ID")
                .KeyProperty(x => x.AssistantId, "ASSISTANT_ID");

            Map(x => x.Type).Column("TYPE").Not.Nullable().Length(20);
        }

        #endregion
    }
}
