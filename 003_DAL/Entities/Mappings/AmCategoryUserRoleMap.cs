using System;
using VTPortal.DAL.Entities;
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    /// <summary>
    /// Fluent nhibernate class mapping AmCategoryUserRoleMap
    /// </summary>
    public class AmCategoryUserRoleMap : ClassMap<AmCategoryUserRole>
    {
        /// <summary>
        /// Construct and initializes a new instance of AmCategoryUserRoleMap
        /// </summary>
        public AmCategoryUserRoleMap()
        {
            Table("AM_CATEGORY_USER_ROLE");
            LazyLoad();

            // Native lets the database choose its own id generator; UnsavedValue(0) makes
            // NHibernate treat an entity with id 0 as new and insert it.
            Id(x => x.CategoryRoleId).GeneratedBy.Native().Column("CATEGORY_ROLE_ID").UnsavedValue(0);
            References(x => x.AmAssetCategory).Column("ASSET_CAT_ID");
            // The user is required, while the asset category may be null.
            References(x => x.VtpUser).Column("USER_ID").Not.Nullable();
        }
    }
}
