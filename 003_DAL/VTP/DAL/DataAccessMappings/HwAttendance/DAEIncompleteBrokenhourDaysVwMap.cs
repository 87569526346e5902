/*
 * Tells NHibernate how to read rows of INCOMPLETE_BROKENHOUR_DAYS_VW into
 * DAEIncompleteBrokenhourDaysVw objects, one property per column.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwAttendance;

namespace VTP.DAL.DataAccessMappings.HwAttendance
{
    public class DAEIncompleteBrokenhourDaysVwMap : ClassMap<DAEIncompleteBrokenhourDaysVw>
    {
        public DAEIncompleteBrokenhourDaysVwMap()
        {
            Table("INCOMPLETE_BROKENHOUR_DAYS_VW");

            Map(x => x.UserId).Column("USER_ID").Not.Nullable();
            Map(x => x.AzonK).Column("AZON_K").Not.Nullable();
            Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable();
            // AttendanceId alone is the identity, so within one session two rows with the same
            // ATTENDANCE_ID would come back as a single object; USER_ID, AZON_K and BER_AZON are
            // only plain columns.
            Id(x => x.AttendanceId).Column("ATTENDANCE_ID").Not.Nullable();

            Map(x => x.Nev).Column("NEV").Not.Nullable();
            Map(x => x.Torzssz).Column("TORZSSZ");
            Map(x => x.EgysegKod).Column("EGYSEG_KOD");
            Map(x => x.Nap).Column("NAP").Not.Nullable();
            Map(x => x.HiOka).Column("HI_OKA").Not.Nullable();
            Map(x => x.Hours).Column("HOURS");
        }
    }
}
