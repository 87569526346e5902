/*
 * Deletion flag where DONTCARE is -1, and Active and Passive are aliases equal to NO (0) and YES
 * (1).
 */
namespace VTPortal.Enums
{
    public enum UserDeleted
    {
        DONTCARE = -1,
        NO = 0,
        YES = 1,
        Active = NO,
        Passive = YES,
    }
}
