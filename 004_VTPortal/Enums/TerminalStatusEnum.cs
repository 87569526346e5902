/*
 * Two-state terminal status, where PASSIVE is 0 and therefore the enum's default value.
 */
namespace VTPortal.Enums
{
    public enum TerminalStatusEnum
    {
        PASSIVE = 0,
        ACTIVE = 1,
    }
}
