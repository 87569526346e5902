namespace VTP.DAL.DataAccessEntities
{
    /// <summary>
    /// Plan day row with no validation. Day, ArrivingTime and LeavingTime are strings rather than
    /// DateTime, so their format is not checked here. ErrorCodes and WarningCodes each keep their
    /// codes in one string. BerAzon is nullable while PlanId is not.
    /// </summary>
    public class DAEWpPlanDay
    {
        public DAEWpPlanDay() 
        {
            // The chained assignment runs right to left, so all eight hour fields end at 0, the
            // value a double field already has. Status, Shared, Flags and the other string members
            // are not set and start null.
            DailyWorkingHours = WorktimeBreak = WorkingHours = AbsenceHours
                = OvertimeHours = CompensateHours = DutyHours = StandbyHours = 0;
            
        }

        #region Properties

        /// <summary>
        /// Set get for PlanDayId
        /// </summary>
        public virtual int PlanDayId { get; set; }

        /// <summary>
        /// Set get for PlanId
        /// </summary>
        public virtual int PlanId { get; set; }

        /// <summary>
        /// Set get for BerAzon
        /// </summary>
        public virtual int? BerAzon { get; set; }

        /// <summary>
        /// Set get for Day
        /// </summary>
        public virtual string Day { get; set; }

        /// <summary>
        /// Set get for DayType
        /// </summary>
        public virtual string DayType { get; set; }

        /// <summary>
        /// Set get for ArrivingTime
        /// </summary>
        public virtual string ArrivingTime { get; set; }

        /// <summary>
        /// Set get for LeavingTime
        /// </summary>
        public virtual string LeavingTime { get; set; }

        /// <summary>
        /// Set get for AbsenceType
        /// </summary>
        public virtual string AbsenceType { get; set; }

        /// <summary>
        /// Set get for DailyWorkingHours
        /// </summary>
        public virtual double DailyWorkingHours { get; set; }

        /// <summary>
        /// Set get for WorktimeBreak
        /// </summary>
        public virtual double WorktimeBreak { get; set; }

        /// <summary>
        /// Set get for WorkingHours
        /// </summary>
        public virtual double WorkingHours { get; set; }

        /// <summary>
        /// Set get for AbsenceHours
        /// </summary>
        public virtual double AbsenceHours { get; set; }

        /// <summary>
        /// Set get for OvertimeHours
        /// </summary>
        public virtual double OvertimeHours { get; set; }

        /// <summary>
        /// Set get for CompensateHours
        /// </summary>
        public virtual double CompensateHours { get; set; }

        /// <summary>
        /// Set get for DutyHours
        /// </summary>
        public virtual double DutyHours { get; set; }

        /// <summary>
        /// Set get for StandbyHours
        /// </summary>
        public virtual double StandbyHours { get; set; }

        /// <summary>
        /// Set get for Status
        /// </summary>
        public virtual string Status { get; set; }

        /// <summary>
        /// Set get for Shared
        /// </summary>
        public virtual string Shared { get; set; }

        /// <summary>
        /// Set get for Flags
        /// </summary>
        public virtual string Flags { get; set; }

        /// <summary>
        /// Set get for ErrorCodes
        /// </summary>
        public virtual string ErrorCodes { get; set; }

        /// <summary>
        /// Set get for WarningCodes
        /// </summary>
        public virtual string WarningCodes { get; set; }

        #endregion
    }
}
