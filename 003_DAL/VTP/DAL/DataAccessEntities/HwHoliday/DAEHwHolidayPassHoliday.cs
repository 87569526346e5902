/*
 * Links a pass to a holiday through its own row id, with all three keys held as Double.
 */
using System;

namespace VTP.DAL.DataAccessEntities.HwHoliday
{
    public class DAEHwHolidayPassHoliday
    {
        public virtual Double HwHolidayPassHolidayId { get; set; }
        public virtual Double PassId { get; set; }
        public virtual Double HolidayId { get; set; }
    }
}
