using System;
using System.Collections.Generic;
using System.Linq;

namespace VTPortal.Common.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// True if the date lies within [from, to], both bounds included (a time that is the end of one
        /// shift and the start of the next lies in both). A null bound is open.
        /// </summary>
        public static bool _IsBetween(this DateTime date, DateTime? from, DateTime? to)
        {
            // Example: for a date of 14:00, a from of 08:00 with a to of 14:00 gives true, and so
            // does a null to.
            return (!from.HasValue || from.Value <= date) && (!to.HasValue || date <= to.Value);
        }

        /// <summary>
        /// True if the sequence is null or has no element.
        /// </summary>
        public static bool _IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            // Any() stops at the first element, so a lazy sequence is started here and may be
            // enumerated again by the caller.
            return source == null || !source.Any();
        }
    }
}
