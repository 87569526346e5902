/*
 * Maps DAEVtpVersion to VTP_VERSION, with all four columns non-null.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpSystem;

namespace VTP.DAL.DataAccessMappings.VtpSystem
{
    public class DAEVtpVersionMap : ClassMap<DAEVtpVersion>
    {
        public DAEVtpVersionMap()
        {
            Table("VTP_VERSION");
            LazyLoad();
            Id(x => x.VersionId).Column("VERSION_ID").Not.Nullable().Precision(10);
            // VERSION is a string of up to 50 characters rather than a number, and ADDED_DATE is
            // limited to 8 characters.
            Map(x => x.Version).Column("VERSION").Not.Nullable().Length(50);
            Map(x => x.AddedDate).Column("ADDED_DATE").Not.Nullable().Length(8);
            Map(x => x.Description).Column("DESCRIPTION").Not.Nullable().Length(1000);
        }
    }
}
