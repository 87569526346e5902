/*
 * Six work-time kinds numbered 1 to 6, so the default 0 matches none of them.
 */
namespace VTPortal.Enums
{
    public enum WorktimeTypeEnum
    {
        FULL_TIME = 1,
        PART_TIME = 2,
        SHARED_TIME = 3,
        SHARED_PART_TIME = 4,
        PART_TIME_2013 = 5,
        TRAVELER = 6,
    }
}
