using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserGroupTextMap : ClassMap<VtpUserGroupText>
    {
        public VtpUserGroupTextMap()
        {
            Table("VTP_USER_GROUP_TEXT");
            LazyLoad();
            // Increment: the DAE map of this table keeps a plain (Assigned) integer key; new rows come with id 0.
            Id(x => x.UserGroupTextId).GeneratedBy.Increment().UnsavedValue(0).Column("USER_GROUP_TEXT_ID");
            References(x => x.VtpLanguage).Column("LANGUAGE_ID");
            // This must be set, because the group's text list is inverse. Removing the text from
            // that list deletes the row.
            References(x => x.VtpUserGroup).Column("USER_GROUP_ID");
            Map(x => x.Text).Column("TEXT").Length(1073741823);
        }
    }
}
