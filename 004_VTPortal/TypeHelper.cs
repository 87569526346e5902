using System;
using System.Linq;

namespace VTPortal
{
    /// <summary>
    /// Smallest and greatest of several comparable values (Helper.IsDatesOverlapps, AttendanceManager).
    /// </summary>
    public static class TypeHelper<T> where T : IComparable<T>
    {
        /// <summary>
        /// Throws on an empty list. On ties the earlier value is kept, because the comparisons are
        /// strict.
        /// </summary>
        public static T Least(params T[] values)
        {
            return values.Aggregate((a, b) => b.CompareTo(a) < 0 ? b : a);
        }

        public static T Greatest(params T[] values)
        {
            return values.Aggregate((a, b) => b.CompareTo(a) > 0 ? b : a);
        }
    }
}
