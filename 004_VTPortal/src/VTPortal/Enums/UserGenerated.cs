namespace VTPortal.Enums
{
    public enum UserGenerated
    {
        DONTCARE = -1,
        NO,
        YES,
        AutomaticGenerated = 2,
        ManualGenerated = 3,
    }
}
