/*
 * After DONTCARE, which is -1, NO and YES take 0 and 1 implicitly, and the other three names are
 * aliases of them.
 */
namespace VTPortal.Enums
{
    public enum UserGenerated
    {
        DONTCARE = -1,
        NO,
        YES,
        AutomaticGenerated = YES,
        ManualGenerated = NO,
        Generated = YES,
    }
}
