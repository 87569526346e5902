using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserGroupTextMap : ClassMap<VtpUserGroupText>
    {
        public VtpUserGroupTextMap()
        {
            Table("VTP_USER_GROUP_TEXT");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.UserGroupTextId).GeneratedBy.Native().UnsavedValue(0).Column("USER_GROUP_TEXT_ID");
            References(x => x.VtpLanguage).Column("LANGUAGE_ID");
            References(x => x.VtpUserGroup).Column("USER_GROUP_ID");
            Map(x => x.Text).Column("TEXT").Length(1073741823);
        }
    }
}
