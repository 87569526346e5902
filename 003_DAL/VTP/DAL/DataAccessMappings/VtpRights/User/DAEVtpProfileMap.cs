/*
 * Maps DAEVtpProfile onto VTP_PROFILE with Fluent NHibernate: a required USER_ID and optional
 * first, last and full name columns.
 */
using VTP.DAL.DataAccessEntities.VtpRights.User;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpRights.User
{
    public class DAEVtpProfileMap : ClassMap<DAEVtpProfile>
    {
        public DAEVtpProfileMap()
        {
            Table("VTP_PROFILE");
            LazyLoad();

            // The key is assigned by the caller before saving; NHibernate does not generate it.
            Id(x => x.ProfileId).GeneratedBy.Assigned().Column("PROFILE_ID");
             
            Map(x => x.UserId).Column("USER_ID").Not.Nullable().Precision(15);  
            Map(x => x.FirstName).Column("FIRST_NAME").Length(50);   
            Map(x => x.LastName).Column("LAST_NAME").Length(50);   
            Map(x => x.Name).Column("NAME").Length(100);   
        }
    }
}
