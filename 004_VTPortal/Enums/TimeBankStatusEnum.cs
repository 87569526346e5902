/*
 * Four time-bank status codes numbered 0 to 3, so an unset value equals CARRY.
 */
namespace VTPortal.Enums
{
    public enum TimeBankStatusEnum
    {
        CARRY = 0,
        ACCOUNTING = 1,
        NincsReszletezes = 2,
        VALID = 3,
    }
}
