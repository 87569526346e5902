namespace VTPortal.Enums
{
    public enum TerminalStatusEnum
    {
        PASSIVE = 0,
        ACTIVE = 1,
        Active = 2,
        ENABLE = 3,
        Enabled = 4,
        Future = 5,
        INVALID = 6,
        Inactive = 7,
    }
}
