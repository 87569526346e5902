/*
 * Fluent NHibernate mapping of DAEVtpUserGroupListColumn onto VTP_USER_GROUP_LIST_COLUMN, storing
 * a list title and column text for each user group.
 */
namespace VTP.DAL.DataAccessMappings.VtpRights.UserGroup 
{
    using System;
    using VTP.DAL.DataAccessEntities.VtpRights.UserGroup;
    using FluentNHibernate.Mapping;
    
    public class DAEVtpUserGroupListColumnMap : ClassMap<DAEVtpUserGroupListColumn>
    {
        public DAEVtpUserGroupListColumnMap()
        {
            Table("VTP_USER_GROUP_LIST_COLUMN");
            LazyLoad();
			
			// Assigned means NHibernate does not create this id, so callers must set
			// UserGroupListColumnId before saving.
			Id(x => x.UserGroupListColumnId, "USER_GROUP_LIST_COLUMN_ID").GeneratedBy.Assigned().Not.Nullable().Precision(10);

            Map(x => x.UserGroupId, "USER_GROUP_ID").Not.Nullable().Precision(10);
            Map(x => x.ListTitle, "LIST_TITLE").Not.Nullable().Length(100);
            Map(x => x.ListColumns, "LIST_COLUMNS").Not.Nullable().Length(4000);
        }
    }
}
