/*
 * Maps VtpVersion to VTP_VERSION with a native-generated VERSION_ID and three required columns.
 * The entity is lazily proxied, which VtpVersion's virtual properties allow.
 */
using System;
using System.Web;
using FluentNHibernate.Mapping;
using FluentNHibernate.Data;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpVersionMap : ClassMap<VtpVersion>
    {
        public VtpVersionMap()
            : base()
        {
            Table("VTP_VERSION");
            LazyLoad();
            Id(x => x.VersionID).GeneratedBy.Native().UnsavedValue(0).Column("VERSION_ID");
            Map(x => x.Version).Column("VERSION").Not.Nullable();
            Map(x => x.AddedDate).Column("ADDED_DATE").Not.Nullable();
            Map(x => x.Description).Column("DESCRIPTION").Not.Nullable();
        }
    }
}
