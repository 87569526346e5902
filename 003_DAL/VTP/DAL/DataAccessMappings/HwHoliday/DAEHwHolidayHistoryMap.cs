/*
 * Maps DAEHwHolidayHistory to HW_HOLIDAY_HISTORY with a key generated by the database. Every
 * column except REMARK is not-null, and the entity's constructor pre-fills HolidayVeto and Remark
 * so that a new record meets these limits.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwHoliday;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings.HwHoliday
{
    /// <summary>
    /// Summary description for DAEHwHolidayHistoryMap.
    /// </summary>
    public class DAEHwHolidayHistoryMap : ClassMap<DAEHwHolidayHistory>
    {
        public DAEHwHolidayHistoryMap()
        {
            Table("HW_HOLIDAY_HISTORY");
            
            LazyLoad();
            
            // Native generation with UnsavedValue(0): a new instance has HistoryId 0, so it is
            // inserted, and the key assigned by the database then replaces the 0.
            Id(x => x.HistoryId)   
                .GeneratedBy.Native()
                .Column("HISTORY_ID")
                .UnsavedValue(0);

            Map(x => x.HolidayId)
                .Column("HOLIDAY_ID")
                .Not.Nullable();
            
            Map(x => x.Day)
                .Column("DAY")
                .Not.Nullable()
                .Length(8);

            // Both status columns hold at most 3 characters.
            Map(x => x.PrevStatus)
                .Column("PREV_STATUS")
                .Not.Nullable()
                .Length(3);

            Map(x => x.ActStatus)
                .Column("ACT_STATUS")
                .Not.Nullable()
                .Length(3);

            Map(x => x.ModUserId)
                .Column("MOD_USER_ID")
                .Not.Nullable().Precision(15);
            
            Map(x => x.ModDate)
                .Column("MOD_DATE")
                .Not.Nullable().Length(8);

            Map(x => x.ModTime)
                .Column("MOD_TIME")
                .Not.Nullable().Length(6);

            // REMARK is the only nullable column, yet the entity still defaults Remark to a single
            // space.
            Map(x => x.Remark)
                .Column("REMARK")
                .Length(250);

            // This column is not-null, and the entity's default of "0" lets a record saved without
            // setting it still pass.
            Map(x => x.HolidayVeto)
                .Column("HOLIDAY_VETO")
                .Not.Nullable().Length(3);

        }
    }
}
