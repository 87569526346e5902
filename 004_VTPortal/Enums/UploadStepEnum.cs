/*
 * Six upload step codes numbered 0 to 5, where the first three take the implicit values 0, 1 and
 * 2.
 */
namespace VTPortal.Enums
{
    public enum UploadStepEnum
    {
        PER_WEEK,
        PER_TWO_WEEK,
        PER_MONTH,
        since_end_month = 3,
        since_today = 4,
        two_weeks = 5,
    }
}
