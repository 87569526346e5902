using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserGroupSearchColumnMap : ClassMap<VtpUserGroupSearchColumn>
    {
        public VtpUserGroupSearchColumnMap()
        {
            Table("VTP_USER_GROUP_SEARCH_COLUMN");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.UserGroupSearchColumnId).GeneratedBy.Native().UnsavedValue(0).Column("USER_GROUP_SEARCH_COLUMN_ID");
            References(x => x.VtpUserGroup).Column("USER_GROUP_ID");
            Map(x => x.SearchTitle).Column("SEARCH_TITLE").Length(100);
            Map(x => x.SearchColumns).Column("SEARCH_COLUMNS").Length(4000);
        }
    }
}
