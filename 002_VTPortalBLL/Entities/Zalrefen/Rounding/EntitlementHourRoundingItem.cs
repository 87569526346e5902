/*
 * Describes one rounding band for entitlement hours: a start minute, an end minute and the hour
 * value used for that band, all of them freely settable.
 */
namespace VTPortal.BLL.Entities.Zalrefen.Rounding
{
    public class EntitlementHourRoundingItem
    {
        #region Privates
        private int m_beginMinute;
        private int m_endMinute;
        private double m_roundHour;
        #endregion

        public EntitlementHourRoundingItem()
        { }

        /// <summary>
        /// Values are stored as given; nothing here requires beginMinute to be below endMinute or
        /// either to be non-negative.
        /// </summary>
        public EntitlementHourRoundingItem(int beginMinute, int endMinute, double roundHour)
        {
            this.m_beginMinute = beginMinute;
            this.m_endMinute = endMinute;
            this.m_roundHour = roundHour;
        }

        public int BeginMinute
        {
            get { return m_beginMinute; }
            set { m_beginMinute = value; }
        }

        public int EndMinute
        {
            get { return m_endMinute; }
            set { m_endMinute = value; }
        }

        public double RoundHour
        {
            set { m_roundHour = value; }
            get { return m_roundHour; }
        }
    }
}
