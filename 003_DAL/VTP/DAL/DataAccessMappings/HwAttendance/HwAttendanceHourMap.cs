/*
 * Maps HW_ATTENDANCE_HOUR to DAEHwAttendanceHour for Fluent NHibernate with lazy loading. The key
 * uses an assigned generator, so code must set AttendanceHourId before saving, since NHibernate
 * does not create it.
 */
using System;
using VTP.DAL.DataAccessEntities.HwAttendance;
using FluentNHibernate.Mapping;

namespace  VTP.DAL.DataAccessMappings.HwAttendance
{

    /// <summary>
    /// NHibernate-Fluent mappings for HW_ATTENDANCE_HOUR table
    /// </summary>
    public class DAEHwAttendanceHourMap : ClassMap<DAEHwAttendanceHour>
    {
        public DAEHwAttendanceHourMap()
        {
            Table("HW_ATTENDANCE_HOUR");
            LazyLoad();

            Id(x => x.AttendanceHourId).GeneratedBy.Assigned()
                .Column("ATTENDANCE_HOUR_ID");
            Map(x => x.AttendanceId)
                .Column("ATTENDANCE_ID").Not.Nullable()
                .Precision(15);
            Map(x => x.AttendanceHours)
                .Column("ATTENDANCE_HOURS")
                .Not.Nullable()
                .Precision(15);
            Map(x => x.AttendanceComment)
                .Column("ATTENDANCE_COMMENT")
                .Not.Nullable()
                .Length(250);
            // ABSENCE_TYPE is the only mapped column not marked not-null, so an attendance hour
            // may have no absence type.
            Map(x => x.AbsenceType)
                .Column("ABSENCE_TYPE")
                .Length(30);
            Map(x => x.ModUserId)
                .Column("MOD_USER_ID")
                .Not.Nullable()
                .Precision(15);
            // MOD_DATE and MOD_TIME are fixed to 8 and 6 characters and are both required.
            Map(x => x.ModDate)
                .Column("MOD_DATE")
                .Not.Nullable()
                .Length(8);
            Map(x => x.ModTime)
                .Column("MOD_TIME")
                .Not.Nullable()
                .Length(6);
            // Precision 1 allows the flag a single digit.
            Map(x => x.AttendanceHourTypeFlag)
                .Column("ATTENDANCE_HOUR_TYPE_FLAG")
                .Not.Nullable()
                .Precision(1);
        }
    }
}
