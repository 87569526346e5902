/*
 * Maps HwHolidayHistory onto HW_HOLIDAY_HISTORY. Each row records a previous status, an actual
 * status and a veto value for one HwHoliday, with the modifying user, date and time.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwHolidayHistoryMap : ClassMap<HwHolidayHistory>
    {
        public HwHolidayHistoryMap()
        {
            Table("HW_HOLIDAY_HISTORY");
            LazyLoad();
            Id(x => x.HistoryId).GeneratedBy.Native().UnsavedValue(0).Column("HISTORY_ID");
            // This reference writes HOLIDAY_ID. HwHolidayMap's history list is inverse with no
            // cascade, so a history row is saved on its own.
            References(x => x.HwHoliday).Column("HOLIDAY_ID");
            Map(x => x.Day).Column("DAY").Length(8);
            Map(x => x.PrevStatus).Column("PREV_STATUS").Length(3);
            Map(x => x.ActStatus).Column("ACT_STATUS").Length(3);
            Map(x => x.HolidayVeto).Column("HOLIDAY_VETO").Length(3);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
            Map(x => x.Remark).Column("REMARK").Length(250);
        }
    }
}
