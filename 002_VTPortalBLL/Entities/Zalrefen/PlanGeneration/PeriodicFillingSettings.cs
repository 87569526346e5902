/*
 * Pairs a DayTypeEnum with a ShiftTypeEnum as a settable settings holder; both keep their enum's
 * default value until they are assigned.
 */
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.PlanGeneration
{
    public class PeriodicFillingSettings
    {
        #region Privates
        private DayTypeEnum m_dayType;
        private ShiftTypeEnum m_shiftType;
        #endregion

        #region Public methods
        public DayTypeEnum DayType
        {
            set { m_dayType = value; }
            get { return m_dayType; }
        }

        public ShiftTypeEnum ShiftType
        {
            set { m_shiftType = value; }
            get { return m_shiftType; }
        }
        #endregion
    }
}
