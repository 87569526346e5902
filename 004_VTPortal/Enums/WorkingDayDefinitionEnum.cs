/*
 * Three working-day definitions numbered 1 to 3, so the default 0 has no name.
 */
namespace VTPortal.Enums
{
    public enum WorkingDayDefinitionEnum
    {
        DAY_CALENDAR = 1,
        WITHOUT_BREAK_24 = 2,
        Nachtschichtarbeit = 3,
    }
}
