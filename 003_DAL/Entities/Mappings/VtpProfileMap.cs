using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpProfileMap : ClassMap<VtpProfile>
    {
        public VtpProfileMap()
        {
            Table("VTP_PROFILE");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.ProfileId).GeneratedBy.Native().UnsavedValue(0).Column("PROFILE_ID");
            References(x => x.VtpUser).Column("USER_ID");
            Map(x => x.FirstName).Column("FIRST_NAME").Length(50);
            Map(x => x.LastName).Column("LAST_NAME").Length(50);
            Map(x => x.Name).Column("NAME").Length(100);
        }
    }
}
