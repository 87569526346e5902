using System;
using System.Collections.Generic;

namespace VTPortal.BLL.Entities.Zalrefen
{
    /// <summary>
    /// Order of a plan's values: by day; on a day with two values (shared or parallel work) the first
    /// one before the second (SecondShared), then by start of work ("HH:mm").
    /// </summary>
    public class PlanValueComparer : IComparer<PlanValue>
    {
        public int Compare(PlanValue x, PlanValue y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            // Null values sort before any value.
            if (x == null)
                return -1;
            if (y == null)
                return 1;

            int result = x.PlanDate.CompareTo(y.PlanDate);
            if (result != 0)
                return result;

            // false sorts before true, so the first value of a shared day comes before the second.
            result = x.SecondShared.CompareTo(y.SecondShared);
            if (result != 0)
                return result;

            // The ordinal compare of "HH:mm" text orders times correctly only when hours have two
            // digits. Null or blank start times sort first.
            return string.CompareOrdinal((x.StartWork ?? "").Trim(), (y.StartWork ?? "").Trim());
        }
    }
}
