using System;
using FluentNHibernate.Mapping;
using ZENDERO.DAL.DataAccessEntities.ZenderoRights.UserRight;

namespace ZENDERO.DAL.DataAccessMappings.ZenderoRights.UserRight
{
    public class DAEZenderoUserGroupHasModuleMap : ClassMap<DAEZenderoUserGroupHasModule>
    {
        public DAEZenderoUserGroupHasModuleMap()
        {
            this.Table("ZENDERO_USER_GROUP_HAS_MODULE");
            this.LazyLoad();

            Id(x => x.UserGroupHasModuleId).GeneratedBy.Assigned().Column("USER_GROUP_HAS_MODULE_ID");
            Map(x => x.UserGroupId).Column("USER_GROUP_ID").Precision(15);
            Map(x => x.ModuleId).Column("MODULE_ID").Precision(15);
            Map(x => x.Permission).Column("PERMISSION").Precision(15).Not.Nullable();
        }
    }
}
