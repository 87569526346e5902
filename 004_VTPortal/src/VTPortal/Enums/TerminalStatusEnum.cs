namespace VTPortal.Enums
{
    public enum TerminalStatusEnum
    {
        PASSIVE = 0,
        ACTIVE = 1,
        Active = ACTIVE,
        ENABLE = ACTIVE,
        Enabled = ACTIVE,
        Future = ACTIVE,
        INVALID = PASSIVE,
        Inactive = PASSIVE,
    }
}
