using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserGroupMap : ClassMap<VtpUserGroup>
    {
        public VtpUserGroupMap()
        {
            Table("VTP_USER_GROUP");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.UserGroupId).GeneratedBy.Native().UnsavedValue(0).Column("USER_GROUP_ID");
            Map(x => x.Description).Column("DESCRIPTION").Length(1073741823);
            Map(x => x.Administrator).Column("ADMINISTRATOR");
            Map(x => x.StartTime).Column("START_TIME").Length(6);
            Map(x => x.EndTime).Column("END_TIME").Length(6);
            Map(x => x.Role).Column("ROLE");
            Map(x => x.WorkTimeBreak).Column("WORKTIMEBREAK");
            Map(x => x.ArrivePlanned).Column("ARRIVE_PLANNED").Length(6);
            Map(x => x.LeavePlanned).Column("LEAVE_PLANNED").Length(6);
            Map(x => x.Shift).Column("SHIFT");
            Map(x => x.Approval).Column("APPROVAL");
            Map(x => x.ApprovalOwn).Column("APPROVAL_OWN");
            Map(x => x.CorrectionAttendance).Column("CORRECTION_ATTENDANCE");
            Map(x => x.CorrectionHoliday).Column("CORRECTION_HOLIDAY");

            HasMany(x => x.VtpUsers).KeyColumn("USER_GROUP_ID").Inverse().LazyLoad().AsBag();
            // Texts, module rights and list/search columns are edited through the group (UserGroup.Save saves only the VtpUserGroup).
            HasMany(x => x.VtpUserGroupHasModules).KeyColumn("USER_GROUP_ID").Inverse().LazyLoad().Cascade.AllDeleteOrphan().AsBag();
            HasMany(x => x.VtpUserGroupTexts).KeyColumn("USER_GROUP_ID").Inverse().LazyLoad().Cascade.AllDeleteOrphan().AsBag();
            HasMany(x => x.VtpUserGroupListColumns).KeyColumn("USER_GROUP_ID").Inverse().LazyLoad().Cascade.AllDeleteOrphan().AsBag();
            HasMany(x => x.VtpUserGroupSearchColumns).KeyColumn("USER_GROUP_ID").Inverse().LazyLoad().Cascade.AllDeleteOrphan().AsBag();
        }
    }
}
