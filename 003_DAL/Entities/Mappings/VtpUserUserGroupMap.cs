using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserUserGroupMap : ClassMap<VtpUserUserGroup>
    {
        public VtpUserUserGroupMap()
        {
            Table("VTP_USER_USER_GROUP");
            LazyLoad();
            // No surrogate key: a user's group assignment is identified by user, group and start date.
            CompositeId()
                .KeyProperty(x => x.UserId, "USER_ID")
                .KeyProperty(x => x.UserGroupId, "USER_GROUP_ID")
                .KeyProperty(x => x.ValidFrom, "ERV_KEZD");
            // ValidTo can be changed in place. ValidFrom is part of the key, so a new start date
            // means delete and insert.
            Map(x => x.ValidTo).Column("ERV_VEGE").Length(8);
            // Read-only: the key properties write USER_ID and USER_GROUP_ID.
            References(x => x.User).Column("USER_ID").Not.Insert().Not.Update();
            References(x => x.UserGroup).Column("USER_GROUP_ID").Not.Insert().Not.Update();
        }
    }
}
