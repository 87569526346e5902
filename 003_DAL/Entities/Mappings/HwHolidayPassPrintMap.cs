/*
 * Maps HwHolidayPassPrint onto HW_HOLIDAY_PASS_PRINT: a pass with the printing user and the print
 * date and time.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwHolidayPassPrintMap : ClassMap<HwHolidayPassPrint>
    {
        public HwHolidayPassPrintMap()
        {
            Table("HW_HOLIDAY_PASS_PRINT");
            LazyLoad();
            Id(x => x.PrintId).GeneratedBy.Native().UnsavedValue(0).Column("PRINT_ID");
            // This reference writes PASS_ID.
            References(x => x.HwHolidayPass).Column("PASS_ID");
            Map(x => x.PrintUserId).Column("PRINT_USER_ID");
            Map(x => x.PrintDate).Column("PRINT_DATE").Length(8);
            Map(x => x.PrintTime).Column("PRINT_TIME").Length(6);
        }
    }
}
