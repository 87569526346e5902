namespace VTPortal.Enums
{
    /// <summary>
    /// Kind of an attendance detail row (AttendanceExtendedDetailsRow.Type). 1-8 are the codes the
    /// detail rows are built with (1 base hours, 2 standby, 3 duty, 4 overtime, 5 absence,
    /// 6 allowance, 7 difference, 8 compensation); Overtime and Pótlék are other names of 4 and 6.
    /// </summary>
    public enum AttendanceExtendedTypeEnum
    {
        BaseHourRow = 1,
        StandbyRow = 2,
        DutyRow = 3,
        OvertimeRow = 4,
        AbsenceRow = 5,
        AllowanceRow = 6,
        DifferenceRow = 7,
        CompensateRow = 8,
        /// <summary>
        /// These aliases share 4 and 6 with OvertimeRow and AllowanceRow, so ToString of either
        /// value may return either name.
        /// </summary>
        Overtime = 4,
        Pótlék = 6,
        Downtime = 9,
        BehozandóNegatívÓra = 10,
    }
}
