/*
 * Serializable data holder for one history row: numeric ids, a day, previous and current status
 * strings, the modifying user with a date and time, a remark and a veto flag.
 */
using System;
using VTP.DAL.DataAccessEntities;
using System.Runtime.CompilerServices;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessEntities.HwHoliday
{
    [Serializable]
    public class DAEHwHolidayHistory 
    {
        /// <summary>
        /// These defaults give HolidayVeto a non-null value, which the not-null HOLIDAY_VETO column
        /// requires, and give Remark a single space instead of null.
        /// </summary>
        public DAEHwHolidayHistory()
        {
            HolidayVeto = "0";
            Remark = " ";
        }
        public virtual int HistoryId { get; set; }
        public virtual int HolidayId { get; set; }
        /// <summary>
        /// Day, ModDate and ModTime are strings, which the mapping limits to 8, 8 and 6 characters.
        /// </summary>
        public virtual string Day { get; set; }
        public virtual string PrevStatus { get; set; }
        public virtual string ActStatus { get; set; }
        public virtual int ModUserId { get; set; }
        public virtual string ModDate { get; set; }
        public virtual string ModTime { get; set; }
        public virtual string Remark { get; set; }
        public virtual string HolidayVeto { get; set; }
    }
}
