/*
 * Carries one attendance-hour record as plain virtual properties: its own id, the parent
 * AttendanceId, an hour amount, a comment and absence type, a modification stamp and a type flag,
 * with all numbers held as Double.
 */
using System;

namespace VTP.DAL.DataAccessEntities.HwAttendance
{
    /// <summary>
    /// Represents the HwAttendanceHour entity.
    /// </summary>
    public class DAEHwAttendanceHour
    {
        public virtual Double AttendanceHourId { get; set; }
        public virtual Double AttendanceId { get; set; }
        public virtual Double AttendanceHours { get; set; }
        public virtual String AttendanceComment { get; set; }
        public virtual String AbsenceType { get; set; }
        public virtual Double ModUserId { get; set; }
        public virtual String ModDate { get; set; }
        public virtual String ModTime { get; set; }
        public virtual Double AttendanceHourTypeFlag { get; set; }
    }
}
