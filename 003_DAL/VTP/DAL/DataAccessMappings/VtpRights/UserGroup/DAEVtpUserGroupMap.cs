/*
 * Maps DAEVtpUserGroup onto VTP_USER_GROUP with lazy loading. The group id is assigned by the
 * caller. Time-of-day values are 6-character strings, and the last five columns are required flags
 * of precision 1.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.UserGroup;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserGroup
{
    /// <summary>
    /// VTP_USER_GROUP tábla mapping osztálya 
    /// </summary>
    public class DAEVtpUserGroupMap : ClassMap<DAEVtpUserGroup>
    {
        public DAEVtpUserGroupMap()
        {
            Table("VTP_USER_GROUP");
            LazyLoad();

            // USER_GROUP_ID is Assigned, so a new group needs its id set before saving.
            Id(x => x.UserGroupId).GeneratedBy.Assigned().Column("USER_GROUP_ID");
            Map(x => x.Description).Column("DESCRIPTION").Length(1073741823);
            Map(x => x.Administrator).Column("ADMINISTRATOR").Precision(15);
            // StartTime, EndTime, ArrivePlanned and LeavePlanned are nullable strings of at most 6
            // characters.
            Map(x => x.StartTime).Column("START_TIME").Length(6);
            Map(x => x.EndTime).Column("END_TIME").Length(6);
            Map(x => x.Role).Column("ROLE").Precision(15);
            Map(x => x.Worktimebreak).Column("WORKTIMEBREAK").Precision(15);
            Map(x => x.ArrivePlanned).Column("ARRIVE_PLANNED").Length(6);
            Map(x => x.LeavePlanned).Column("LEAVE_PLANNED").Length(6);
            // This column name is written in lower case, unlike the rest. From here on, each
            // column is required and has precision 1.
            Map(x => x.Shift).Column("shift").Not.Nullable().Precision(1);
            Map(x => x.Approval).Column("APPROVAL").Not.Nullable().Precision(1);
            Map(x => x.ApprovalOwn).Column("APPROVAL_OWN").Not.Nullable().Precision(1);
            Map(x => x.CorrectionAttendance).Column("CORRECTION_ATTENDANCE").Not.Nullable().Precision(1);
            Map(x => x.CorrectionHoliday).Column("CORRECTION_HOLIDAY").Not.Nullable().Precision(1);
        }
    }
}
