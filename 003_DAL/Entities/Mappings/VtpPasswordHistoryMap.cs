using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpPasswordHistoryMap : ClassMap<VtpPasswordHistory>
    {
        public VtpPasswordHistoryMap()
        {
            Table("VTP_PASSWORD_HISTORY");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.PasswordHistoryId).GeneratedBy.Native().UnsavedValue(0).Column("PASSWORD_HISTORY_ID");
            References(x => x.User).Column("USER_ID");
            Map(x => x.DateStart).Column("DATE_START").Length(8);
            // PortalUserManager.SavePasswordHistory writes Helper.DateTimeToString (yyyyMMddHHmmss, 14 chars) here.
            Map(x => x.DateEnd).Column("DATE_END").Length(14);
            Map(x => x.Password).Column("PASSWORD").Length(50);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
