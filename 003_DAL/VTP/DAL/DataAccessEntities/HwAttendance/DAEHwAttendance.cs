/*
 * Holds one attendance record, where dates and clock times are kept as strings and hour amounts as
 * doubles. The constructor gives the record known starting values so that a new instance can be
 * filled in field by field.
 */
using System;

namespace VTP.DAL.DataAccessEntities.HwAttendance
{
    public class DAEHwAttendance
    {
        public DAEHwAttendance()
        {
            // Setting AttendanceId to 0 matches the default int value; BerAzon and all Int32 and
            // Double properties also start at 0, and the nullable ones start null.
            this.AttendanceId = 0;
            // The chained assignment runs right to left and gives each listed string property a
            // single space, not an empty string. Country is the only string property not in the
            // chain, so it alone starts as null.
            this.Day = this.DayType = this.WorktimeFrame = this.WorktimeModell = this.ArrivingTime = this.LeavingTime = this.AbsenceType = this.OvertimeType =
                this.StandbyBegin = this.StandbyFinish = this.StandbyType = this.CostCentre = this.Status = this.AttendanceComment = this.ModDate = this.ModTime =
                this.AppDate = this.AppTime = this.DutyBegin = this.DutyFinish = this.DutyType = this.ArrivePlanned = this.LeavePlanned = this.Plant = this.RemunerationType =
                this.RealWorkStart = this.RealWorkEnd = this.Shared = this.InvalidReasonCodes = this.OvertimeReason = this.ApprovalDate = this.ApprovalTime = " ";
        }

        public virtual Int32 AttendanceId { get; set; }
        public virtual Int32 BerAzon { get; set; }
        public virtual String Day { get; set; }
        public virtual String DayType { get; set; }
        public virtual String WorktimeFrame { get; set; }
        public virtual String WorktimeModell { get; set; }
        public virtual String ArrivingTime { get; set; }
        public virtual String LeavingTime { get; set; }
        public virtual String AbsenceType { get; set; }
        public virtual Double WorktimeBreak { get; set; }
        public virtual Double WorkingHours { get; set; }
        public virtual String OvertimeType { get; set; }
        public virtual Double OvertimeHours { get; set; }
        public virtual String StandbyBegin { get; set; }
        public virtual String StandbyFinish { get; set; }
        public virtual Double StandbyHours { get; set; }
        public virtual String StandbyType { get; set; }
        public virtual String CostCentre { get; set; }
        public virtual String Status { get; set; }
        public virtual Int32 Transmitted { get; set; }
        public virtual String AttendanceComment { get; set; }
        public virtual Double ModUserId { get; set; }
        public virtual String ModDate { get; set; }
        public virtual String ModTime { get; set; }
        public virtual Double AppUserId { get; set; }
        public virtual String AppDate { get; set; }
        public virtual String AppTime { get; set; }
        public virtual String DutyBegin { get; set; }
        public virtual String DutyFinish { get; set; }
        public virtual Double DutyHours { get; set; }
        public virtual String DutyType { get; set; }
        public virtual String ArrivePlanned { get; set; }
        public virtual String LeavePlanned { get; set; }
        public virtual Int32 Correction { get; set; }
        public virtual Int32 AbsenceTypeFlag { get; set; }
        public virtual String Plant { get; set; }
        public virtual Double Remuneration { get; set; }
        public virtual String RemunerationType { get; set; }
        public virtual Double CostCentreTypeFlag { get; set; }
        public virtual Double FlagSigned { get; set; }
        public virtual Double PlanGenerated { get; set; }
        public virtual Double TravelTime { get; set; }
        public virtual String RealWorkStart { get; set; }
        public virtual String RealWorkEnd { get; set; }
        public virtual String Shared { get; set; }
        public virtual Double AbsenceHours { get; set; }
        public virtual String Country { get; set; }
        public virtual String InvalidReasonCodes { get; set; }
        public virtual String OvertimeReason { get; set; }
        public virtual Nullable<Int32> ApprovalUserId { get; set; }
        public virtual String ApprovalDate { get; set; }
        public virtual String ApprovalTime { get; set; }
        /// <summary>
        /// Nullable, unlike WorkingHours, so a missing daily value stays null rather than becoming
        /// 0.
        /// </summary>
        public virtual Nullable<double> DailyWorkingHours { get; set; }
        
    }
}
