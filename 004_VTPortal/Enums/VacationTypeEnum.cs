/*
 * Four vacation kinds numbered 1 to 4, so the default 0 matches no named member.
 */
namespace VTPortal.Enums
{
    public enum VacationTypeEnum
    {
        REST_DAY = 1,
        REST_TIME = 2,
        COMPENSATORY = 3,
        EXTRA = 4,
    }
}
