/*
 * Entity for WP_FRAME_PERIOD_BALANCE_EVENTS rows. Each row holds an event code and a nullable
 * date, linked to a frame balance by its int id, plus three string values.
 */
using System;

namespace VTP.DAL.DataAccessEntities
{
    /// <summary>
    /// Entity class, WP_FRAME_PERIOD_BALANCE_EVENTS
    /// </summary>
    public class DAEWpFramePeriodBalanceEvents
    {
        #region Properties

        public virtual int EventId { get; set; }
        public virtual int FrameBalanceId { get; set; }
        public virtual string EventCode { get; set; }
        public virtual DateTime? Date { get; set; }
        /// <summary>
        /// Held as a nullable double, unlike the int ids above.
        /// </summary>
        public virtual Nullable<double> UserId { get; set; }
        public virtual string Values01 { get; set; }
        public virtual string Values02 { get; set; }
        public virtual string Values03 { get; set; }

        #endregion
    }
}
