/*
 * Maps HwAttendanceHour onto HW_ATTENDANCE_HOUR, linking each row to an HwAttendance.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwAttendanceHourMap : ClassMap<HwAttendanceHour>
    {
        public HwAttendanceHourMap()
        {
            Table("HW_ATTENDANCE_HOUR");
            LazyLoad();
            Id(x => x.AttendanceHourId).GeneratedBy.Native().UnsavedValue(0).Column("ATTENDANCE_HOUR_ID");
            // This reference writes ATTENDANCE_ID. HwAttendanceMap's hour list is inverse and
            // cascades all-delete-orphan, so an hour removed from that list is deleted.
            References(x => x.HwAttendance).Column("ATTENDANCE_ID");
            Map(x => x.AttendanceHours).Column("ATTENDANCE_HOURS");
            Map(x => x.Comment).Column("ATTENDANCE_COMMENT").Length(250);
            // The property AttendanceHoursType is stored in the ABSENCE_TYPE column, up to 30
            // characters.
            Map(x => x.AttendanceHoursType).Column("ABSENCE_TYPE").Length(30);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
            Map(x => x.AttendanceHourTypeFlag).Column("ATTENDANCE_HOUR_TYPE_FLAG");
        }
    }
}
