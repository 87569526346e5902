/*
 * Carries three values for an absence rule, a day type, an entitlement type and a whole-number
 * percentage, set by the constructor and changeable afterwards through plain properties.
 */
using System;

namespace VTPortal.BLL.Entities
{
    public class AbsenceParameters
    {
        private string m_dayType;
        private string m_entitlementType;
        private Int32 _percentage;

        /// <summary>
        /// ertek becomes Percentage; nothing is range-checked, so values below 0 or above 100 are
        /// kept as given.
        /// </summary>
        public AbsenceParameters(string dayType, string entitlementType, int ertek)
        {
            m_dayType = dayType;
            m_entitlementType = entitlementType;
            _percentage = ertek;
        }

        public string DayType
        {
            get { return m_dayType; }
            set { m_dayType = value; }
        }

        public string EntitlementType
        {
            get { return m_entitlementType; }
            set { m_entitlementType = value; }
        }

        public Int32 Percentage
        {
            get { return _percentage; }
            set { _percentage = value; }
        }
    }
}
