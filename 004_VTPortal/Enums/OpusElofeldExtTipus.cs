namespace VTPortal.Enums
{
    /// <summary>
    /// Correction type of a pre-processing row (OPUS_ELOFELD_EXT.KORR_TIPUS): 0 original row,
    /// -1 negative (cancelling) correction, -2 positive (replacing) correction.
    /// </summary>
    public enum OpusElofeldExtTipus
    {
        /// <summary>
        /// 0, the original row, has no member, so this enum's default means it.
        /// </summary>
        NEGATIV_JAVITAS = -1,
        POZITIV_JAVITAS = -2,
    }
}
