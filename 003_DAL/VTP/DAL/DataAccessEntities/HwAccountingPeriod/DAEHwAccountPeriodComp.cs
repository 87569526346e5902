/*
 * Holds one row of account period compensation data as virtual properties with no logic of its
 * own. These are ids linking a labour relation and a frame period, balance figures, and rest-day
 * and workday amounts each paired with a code string, plus modification and transmission stamps.
 */
namespace VTP.DAL.DataAccessEntities.HwAccountingPeriod
{
    /// <summary>
    /// Represents the HwAccountPeriodComp entity.
    /// </summary>
    public class DAEHwAccountPeriodComp
    {
        public virtual int AccountCompId { get; set; }
        public virtual int LabourRealtionId { get; set; }
        public virtual int FramePeriodId { get; set; }
        public virtual int AccountBalanceLimit { get; set; }
        public virtual int AccountBalance { get; set; }
        public virtual int AccountBalanceComp { get; set; }
        public virtual string AccountOpenWeek { get; set; }
        public virtual float AccountRestday50 { get; set; }
        public virtual string AccountRestday50Jc { get; set; }
        public virtual float AccountRestday100 { get; set; }
        public virtual string AccountRestday100Jc { get; set; }
        public virtual float AccountWorkday50 { get; set; }
        public virtual string AccountWorkday50Jc { get; set; }
        /// <summary>
        /// Modification and transmission dates and times are separate strings, so formatting and
        /// comparing them is left to the code that fills them.
        /// </summary>
        public virtual string ModDate { get; set; }
        public virtual string ModTime { get; set; }
        public virtual double ModUserId { get; set; }
        public virtual double Status { get; set; }
        public virtual double Transmitted { get; set; }
        public virtual string TranDate { get; set; }
        public virtual string TranTime { get; set; }
    }
}
