namespace VTPortal.Enums
{
    public enum UploadStepEnum
    {
        PER_WEEK,
        PER_TWO_WEEK,
        PER_MONTH
    }
}
