using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserGroupHasModuleMap : ClassMap<VtpUserGroupHasModule>
    {
        public VtpUserGroupHasModuleMap()
        {
            Table("VTP_USER_GROUP_HAS_MODULE");
            LazyLoad();
            // Increment: the DAE map of this table keeps a plain (Assigned) integer key; new rows come with id 0.
            Id(x => x.UserGroupHasModuleId).GeneratedBy.Increment().UnsavedValue(0).Column("USER_GROUP_HAS_MODULE_ID");
            // The group owns this row through its delete-orphan cascade. The module's list of
            // these rows is inverse and has no cascade.
            References(x => x.VtpUserGroup).Column("USER_GROUP_ID");
            References(x => x.VtpModule).Column("MODULE_ID");
            Map(x => x.Permission).Column("PERMISSION");
        }
    }
}
