/*
 * Enum of three period kinds with the fixed values 0, 1 and 2.
 */
namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public enum AllowancePeriodType
    {
        DownTime = 0,
        OverTime = 1,
        Allowance = 2
    }
}
