/*
 * Holds a usable and a used holiday counter that can be summed across instances.
 */
using System;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class HolidayStatistics
    {
        private int m_usableHolidayCount;
        private int m_usedHolidayCount;

        public int UsableHolidayCount
        {
            get { return m_usableHolidayCount; }
            set { m_usableHolidayCount = value; }
        }

        public int UsedHolidayCount
        {
            get { return m_usedHolidayCount; }
            set { m_usedHolidayCount = value; }
        }

        /// <summary>
        /// Adds the other instance's counts into this one and leaves the argument unchanged; int
        /// addition wraps around unless overflow checking is on.
        /// </summary>
        public void Increment(HolidayStatistics stat) 
        {
            this.m_usableHolidayCount += stat.UsableHolidayCount;
            this.m_usedHolidayCount += stat.UsedHolidayCount;
        }
    }
}
