/*
 * Fluent NHibernate mapping of DAEHwHolidayPassHoliday onto HW_HOLIDAY_PASS_HOLIDAY. It links a
 * PASS_ID to a HOLIDAY_ID as two required 15-digit columns, with no object references between
 * them.
 */
namespace VTP.DAL.DataAccessMappings.HwHoliday
{
    using System;
    using FluentNHibernate.Mapping;
    using VTP.DAL.DataAccessEntities;
    using VTP.DAL.DataAccessEntities.HwHoliday;

    #region DAEHwHolidayPassHolidayMap
    public class DAEHwHolidayPassHolidayMap: ClassMap<DAEHwHolidayPassHoliday>
    {
        public DAEHwHolidayPassHolidayMap()
        {
            Table("HW_HOLIDAY_PASS_HOLIDAY");
            LazyLoad();
            // With Assigned, NHibernate never generates this key, so the caller must set
            // HwHolidayPassHolidayId before saving.
            Id(x => x.HwHolidayPassHolidayId).GeneratedBy.Assigned().Column("HW_HOLIDAY_PASS_HOLIDAY_ID");
            Map(x => x.PassId).Column("PASS_ID").Not.Nullable().Precision(15);
            Map(x => x.HolidayId).Column("HOLIDAY_ID").Not.Nullable().Precision(15);
        }
    }
    #endregion
}
