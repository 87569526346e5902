/*
 * Twelve transmission states numbered 0 to 11 without gaps, where NOT_TRANSMITTED is 0, so an
 * unset value reads as that state.
 */
namespace VTPortal.Enums
{
    public enum TransmittedEnum
    {
        NOT_TRANSMITTED = 0,
        PLAN_TRANSMITTED = 1,
        FACT_TRANSMITTED = 2,
        OPUS_CORRECTION = 3,
        SI_CORRECTION = 4,
        Atvitt = 5,
        AtvittMod = 6,
        OPUSCALCULATED_AND_APPLIEDBYCREATOR = 7,
        OPUSCALCULATED_AND_APPLIEDBYUSER = 8,
        Undefined = 9,
        YesApproved = 10,
        YesCleared = 11,
    }
}
