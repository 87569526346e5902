using FluentNHibernate.Mapping;
using NHibernate;

namespace VTPortal.DAL.Entities.Mappings
{
    /// <summary>
    /// Session filter "FromFilter": HW_ATTENDANCE rows of the days after :Begin (yyyyMMdd).
    /// PortalUserManager.SearchUserCriteria enables it with Begin = first day - 1, so the first day is included.
    /// Applied on HwAttendanceMap and on the collection OpusJogviszonyber.HwAttendanceList.
    /// </summary>
    public class FromFilter : FilterDefinition
    {
        public FromFilter()
        {
            // The filter is off until a session enables it and sets Begin. The condition is SQL on
            // ATTENDANCE_DAY, so every filtered mapping needs that column.
            WithName("FromFilter")
                .WithCondition("ATTENDANCE_DAY > :Begin")
                .AddParameter("Begin", NHibernateUtil.String);
        }
    }

    /// <summary>
    /// Session filter "ToFilter": HW_ATTENDANCE rows of the days before :End (yyyyMMdd).
    /// PortalUserManager.SearchUserCriteria enables it with End = end and then uses end - 1 as the last day.
    /// Applied on HwAttendanceMap and on the collection OpusJogviszonyber.HwAttendanceList.
    /// </summary>
    public class ToFilter : FilterDefinition
    {
        public ToFilter()
        {
            // End is bound as a string, so the comparison is textual. That follows date order only
            // while both sides are eight-digit yyyyMMdd.
            WithName("ToFilter")
                .WithCondition("ATTENDANCE_DAY < :End")
                .AddParameter("End", NHibernateUtil.String);
        }
    }
}
