/*
 * Maps the link table HW_HOLIDAY_PASS_HOLIDAY as an entity of its own, with PASS_ID and HOLIDAY_ID
 * as plain numbers beside the many-to-many lists that use the same table.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwHolidayPassHolidayMap : ClassMap<HwHolidayPassHoliday>
    {
        public HwHolidayPassHolidayMap()
        {
            Table("HW_HOLIDAY_PASS_HOLIDAY");
            LazyLoad();
            Id(x => x.HwHolidayPassHolidayId).GeneratedBy.Native().UnsavedValue(0).Column("HW_HOLIDAY_PASS_HOLIDAY_ID");
            Map(x => x.PassId).Column("PASS_ID");
            Map(x => x.HolidayId).Column("HOLIDAY_ID");
        }
    }
}
