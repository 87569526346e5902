/*
 * Maps the read-only view HW_ATTENDANCE_VW, whose rows carry employee ids and name, plan ids, day
 * and shift types, arrival and leave times, hours, absence code, and approval and transmission
 * columns.
 */
using System;
using FluentNHibernate.Mapping;

namespace VTP.DAL.Entities.Mappings.Views
{
    /// <summary>
    /// HwAttendance entitás ORM leképezése
    /// </summary>
    [Serializable]
    public class DAEHwAttendanceVwMap : ClassMap<VTP.DAL.Entities.Views.DAEHwAttendanceVw>
    {
        public DAEHwAttendanceVwMap()
        {
            Table("HW_ATTENDANCE_VW");
            LazyLoad();

            // The view's ID column alone forms the key, declared as a composite id with one part.
            CompositeId()
                .KeyProperty(x => x.ID, "ID");

            // ID is also mapped as a plain property, and excluding it from insert and update stops
            // NHibernate from writing the same column twice.
            Map(x => x.ID).Column("ID").Not.Insert().Not.Update().Not.Nullable();
            Map(x => x.AzonK).Column("AZON_K").Not.Nullable();
            Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable();
            Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable();
            Map(x => x.TemplatePlanId).Column("TEMPLATE_PLAN_ID").Not.Nullable();
            Map(x => x.Nev).Column("NEV").Not.Nullable();
            Map(x => x.Torzssz).Column("TORZSSZ");
            Map(x => x.Day).Column("DAY");
            Map(x => x.DayTypeByLaw).Column("DAY_TYPE_BY_LAW");
            Map(x => x.AttendanceId).Column("ATTENDANCE_ID");
            Map(x => x.DayType).Column("DAY_TYPE");
            Map(x => x.ShiftType).Column("SHIFT_TYPE").Not.Nullable();
            Map(x => x.EfxAzon).Column("EFX_AZON");
            Map(x => x.Arrive).Column("ARRIVE");
            Map(x => x.Leave).Column("LEAVE");
            Map(x => x.AbsenceCode).Column("ABSENCE_CODE");
            Map(x => x.WorkingHours).Column("WORKING_HOURS");
            Map(x => x.WorktimeBreak).Column("WORKTIME_BREAK");
            Map(x => x.OvertimeHours).Column("OVERTIME_HOURS");
            Map(x => x.AllowanceHours).Column("ALLOWANCE_HOURS");
            Map(x => x.Comment).Column("COMMENT");
            Map(x => x.Approved).Column("APPROVED");
            Map(x => x.Transmitted).Column("TRANSMITTED");

            // ReadOnly makes NHibernate treat these entities as immutable, so changes to loaded
            // rows issue no updates.
            ReadOnly();
        }
    }
}
