/*
 * Fluent NHibernate map that stores DAEVtpUserGroupSearchColumn in VTP_USER_GROUP_SEARCH_COLUMN,
 * with every column required.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.UserGroup;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserGroup
{
    public class DAEVtpUserGroupSearchColumnMap : ClassMap<DAEVtpUserGroupSearchColumn>
    {
        public DAEVtpUserGroupSearchColumnMap()
        {
            Table("VTP_USER_GROUP_SEARCH_COLUMN");

            LazyLoad();
            // The id is Assigned, so callers must set UserGroupSearchColumnId before saving.
            Id(x => x.UserGroupSearchColumnId).GeneratedBy.Assigned().Column("USER_GROUP_SEARCH_COLUMN_ID").Not.Nullable().Precision(10);
            Map(x => x.UserGroupId).Column("USER_GROUP_ID").Not.Nullable().Precision(10);
            Map(x => x.SearchTitle).Column("SEARCH_TITLE").Not.Nullable().Length(100);
            // SEARCH_COLUMNS allows up to 4000 characters, while SEARCH_TITLE allows 100.
            Map(x => x.SearchColumns).Column("SEARCH_COLUMNS").Not.Nullable().Length(4000);
        }
    }
}
