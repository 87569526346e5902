using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserGroupHasModuleMap : ClassMap<VtpUserGroupHasModule>
    {
        public VtpUserGroupHasModuleMap()
        {
            Table("VTP_USER_GROUP_HAS_MODULE");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.UserGroupHasModuleId).GeneratedBy.Native().UnsavedValue(0).Column("USER_GROUP_HAS_MODULE_ID");
            References(x => x.VtpUserGroup).Column("USER_GROUP_ID");
            References(x => x.VtpModule).Column("MODULE_ID");
            Map(x => x.Permission).Column("PERMISSION");
        }
    }
}
