namespace VTPortal.Enums
{
    public enum TransmittedEnum
    {
        NOT_TRANSMITTED = 0,
        PLAN_TRANSMITTED = 1,
        FACT_TRANSMITTED = 2,
        OPUS_CORRECTION = 3,
        SI_CORRECTION = 4
    }
}
