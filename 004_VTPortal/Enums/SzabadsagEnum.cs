/*
 * Six named codes numbered 0 to 5, each with an explicit value that does not depend on declaration
 * order.
 */
namespace VTPortal.Enums
{
    public enum SzabadsagEnum
    {
        SZABADSAG_TERVEZETT = 0,
        SZABADSAG_KIIRT = 1,
        SZABADSAG_MINDKETTO = 2,
        MindIgen = 3,
        NemMindIgen = 4,
        Nincs = 5,
    }
}
