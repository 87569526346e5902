using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserGroupListColumnMap : ClassMap<VtpUserGroupListColumn>
    {
        public VtpUserGroupListColumnMap()
        {
            Table("VTP_USER_GROUP_LIST_COLUMN");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.UserGroupListColumnId).GeneratedBy.Native().UnsavedValue(0).Column("USER_GROUP_LIST_COLUMN_ID");
            References(x => x.VtpUserGroup).Column("USER_GROUP_ID");
            Map(x => x.ListTitle).Column("LIST_TITLE").Length(100);
            Map(x => x.ListColumns).Column("LIST_COLUMNS").Length(4000);
        }
    }
}
