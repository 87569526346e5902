/*
 * Carries six independent boolean switches with no logic of its own; their effect lies wholly in
 * the code that reads them.
 */
namespace VTPortal.BLL.Entities.Zalrefen.PlanGeneration
{
    public class AutomaticUniqueGenerationSettings
    {
        /// <summary>
        /// Every switch starts false, so a fresh instance enables none of the options.
        /// </summary>
        private bool m_shift = false;
        private bool m_dayType = false;
        private bool m_shiftBeginEnd = false;
        private bool m_baseHour = false;
        private bool m_overtime = false;
        private bool m_productionReplacement = false;

        public bool Shift
        {
            get { return m_shift; }
            set { m_shift = value; }
        }

        public bool DayType
        {
            get { return m_dayType; }
            set { m_dayType = value; }
        }

        public bool ShiftBeginEnd
        {
            get { return m_shiftBeginEnd; }
            set { m_shiftBeginEnd = value; }
        }

        public bool BaseHour
        {
            get { return m_baseHour; }
            set { m_baseHour = value; }
        }

        public bool Overtime
        {
            get { return m_overtime; }
            set { m_overtime = value; }
        }

        public bool ProductionReplacement
        {
            get { return m_productionReplacement; }
            set { m_productionReplacement = value; }
        }
    }
}
