/*
 * Carries one frame-period balance row. It holds keys to the frame period and balance, work-hour,
 * rest-day, rest-time and paid-holiday figures with their codes, and twelve DivCode text fields.
 * It also holds nullable creation and deletion audit values and is marked Serializable so
 * instances can be serialized.
 */
using System;

namespace VTP.DAL.DataAccessEntities.WpFramePeriod
{
    /// <summary>
    /// Represents the WpFramePeriodBalance entity.
    /// </summary>
    [Serializable]
    public class DAEWpFramePeriodBalanceDetails
    {
        /// <summary>
        /// Initializes a new instance of the DAEWpFramePeriodBalanceDetails class.
        /// </summary>
        public DAEWpFramePeriodBalanceDetails()
        {
            // New instances start not deleted and with correction type N; values loaded from the
            // database replace these defaults.
            Deleted = "0";
            CorrectionType = "N";
        }

        public virtual int FramePeriodBalanceId { get; set; }

        public virtual int FramePeriodId { get; set; }

        public virtual int FrameBalanceId { get; set; }

        public virtual double WorkHourBalance { get; set; }

        public virtual string WorkHourBalanceCode { get; set; }

        public virtual double RestdayBalanceHour { get; set; }

        public virtual double ResttimeBalance { get; set; }

        public virtual string RestdaytimeBalanceCode { get; set; }

        public virtual double PaidholidayHour { get; set; }

        public virtual string PaidholidayBalanceCode { get; set; }

        public virtual string DivCode01 { get; set; }
        public virtual string DivCode02 { get; set; }
        public virtual string DivCode03 { get; set; }
        public virtual string DivCode04 { get; set; }
        public virtual string DivCode05 { get; set; }
        public virtual string DivCode06 { get; set; }
        public virtual string DivCode07 { get; set; }
        public virtual string DivCode08 { get; set; }
        public virtual string DivCode09 { get; set; }
        public virtual string DivCode10 { get; set; }
        public virtual string DivCode11 { get; set; }
        public virtual string DivCode12 { get; set; }

        /// <summary>
        /// Creation and deletion stamps are nullable, so a row that was never deleted keeps
        /// DeletedDate and DeletedUserId null.
        /// </summary>
        public virtual DateTime? CreatedDate { get; set; }
        public virtual int? CreatedUserId { get; set; }
        public virtual string CorrectionType { get; set; }
        public virtual string Deleted { get; set; }
        public virtual DateTime? DeletedDate { get; set; }
        public virtual int? DeletedUserId { get; set; }
    }
}
