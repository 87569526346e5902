/*
 * Maps DAEHwHolidayPassPrint to HW_HOLIDAY_PASS_PRINT with a key assigned by the caller and four
 * not-null columns.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;
using VTP.DAL.DataAccessEntities.HwHoliday;

namespace VTP.DAL.DataAccessMappings.HwHoliday
{
    /// <summary>
    /// Summary description for DAEHwHolidayPassPrintMap.
    /// </summary>
    public class DAEHwHolidayPassPrintMap : ClassMap<DAEHwHolidayPassPrint>
    {
        public DAEHwHolidayPassPrintMap()
        {
            Table("HW_HOLIDAY_PASS_PRINT");

            LazyLoad();

            // With an Assigned key, PrintId must be set before saving, because NHibernate
            // generates nothing.
            Id(x => x.PrintId)   
                .GeneratedBy.Assigned()
                .Column("PRINT_ID");

            // PassId is a plain value and not a References mapping, so loading a print row loads
            // no related object.
            Map(x => x.PassId)
                .Column("PASS_ID")
                .Not.Nullable().Precision(15);

            Map(x => x.PrintUserId)
                .Column("PRINT_USER_ID")
                .Not.Nullable().Precision(15);

            Map(x => x.PrintDate)
                .Column("PRINT_DATE")
                .Not.Nullable().Length(8);

            Map(x => x.PrintTime)
                .Column("PRINT_TIME")
                .Not.Nullable().Length(6);

        }
    }
}
