/*
 * Records one print of a pass: the pass, the user who printed it, and the date and time as
 * separate strings.
 */
using System;

namespace VTP.DAL.DataAccessEntities.HwHoliday
{
    public class DAEHwHolidayPassPrint
    {
        public virtual Double PrintId { get; set; }
        public virtual Double PassId { get; set; }
        public virtual Double PrintUserId { get; set; }
        public virtual String PrintDate { get; set; }
        public virtual String PrintTime { get; set; }
    }
}
