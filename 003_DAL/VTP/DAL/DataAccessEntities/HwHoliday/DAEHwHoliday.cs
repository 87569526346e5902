/*
 * Holds one holiday record whose dates and times are strings. It adds display properties that
 * format those values through Helper. The constructor defaults the veto date and time so that
 * VetoModificationDateTime can be read before they are set.
 */
using System;
using VTPortal;

namespace VTP.DAL.DataAccessEntities.HwHoliday
{
    [Serializable]
    public class DAEHwHoliday
    {

        public DAEHwHoliday()
        {
            // Both veto fields start as a single space rather than null. Without this, calling
            // PadRight in VetoModificationDateTime would throw on a new instance.
            HolidayVetoModDate = HolidayVetoModTime = " ";
        }

        public virtual int HolidayId { get; set; }

        public virtual int BerAzon { get; set; }

        public virtual string Day { get; set; }

        public virtual string DayType { get; set; }

        public virtual string HolidayStatus { get; set; }

        public virtual int ModUserId { get; set; }

        public virtual string ModDate { get; set; }

        public virtual string ModTime { get; set; }

        public virtual string HolidayVetoStatus { get; set; }

        public virtual int HolidayVetoModUser { get; set; }

        public virtual string HolidayVetoModDate { get; set; }

        public virtual string HolidayVetoModTime { get; set; }

        public virtual string DayDisplay
        {
            get {
                // Reformats the stored Day string for display; the conversion is done entirely by
                // Helper.
                return Helper.StrinDateToStringDateDisplay(Day);
            }
        }

        public virtual string LastModificationDateTime
        {
            get
            {
                // ModTime is right-padded with '0' to six characters, so "1230" becomes "123000"
                // and is appended to ModDate before parsing. ModTime has no default, so it must be
                // set before this property is read.
                return Helper.DateTimeToStringDisplay(Helper.StringToDateTime(this.ModDate + this.ModTime.PadRight(6,'0')));
            }
        }


        public virtual string VetoModificationDateTime
        {
            get
            {
                // Built the same way as LastModificationDateTime, but from the veto fields. With
                // the constructor defaults the time part becomes " 00000".
                return Helper.DateTimeToStringDisplay(Helper.StringToDateTime(HolidayVetoModDate + HolidayVetoModTime.PadRight(6, '0')));
            }
        }

        public virtual string Icon { get; set; }

        public virtual string HolidayStatusLocalized { get; set; }

        public virtual string ModUserName 
        {
            get;
            set;
        }
    }
}
