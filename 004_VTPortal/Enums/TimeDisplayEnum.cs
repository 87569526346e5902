/*
 * Four time display formats numbered 0 to 3, where the zero default is HHMMSS rather than OFF.
 */
namespace VTPortal.Enums
{
    public enum TimeDisplayEnum
    {
        HHMMSS = 0,
        DIGIT2 = 1,
        MATHEMATICS = 2,
        OFF = 3,
    }
}
