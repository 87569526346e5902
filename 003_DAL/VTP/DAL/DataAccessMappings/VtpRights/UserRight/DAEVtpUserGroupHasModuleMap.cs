/*
 * Maps group-to-module permission rows to VTP_USER_GROUP_HAS_MODULE with lazy loading; the caller
 * supplies the key, and PERMISSION is the only required column.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.UserRight;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserRight
{
    public class DAEVtpUserGroupHasModuleMap : ClassMap<DAEVtpUserGroupHasModule>
    {
        public DAEVtpUserGroupHasModuleMap()
        {
            this.Table("VTP_USER_GROUP_HAS_MODULE");
            this.LazyLoad();

            // Assigned generation means callers must set UserGroupHasModuleId before saving a new
            // row.
            Id(x => x.UserGroupHasModuleId).GeneratedBy.Assigned().Column("USER_GROUP_HAS_MODULE_ID");
            Map(x => x.UserGroupId).Column("USER_GROUP_ID").Precision(15);
            Map(x => x.ModuleId).Column("MODULE_ID").Precision(15);
            Map(x => x.Permission).Column("PERMISSION").Precision(15).Not.Nullable();
        }
    }
}
