namespace VTPortal.Enums
{
    /// <summary>
    /// VTP_LANGUAGE.LANGUAGE_ID of the portal's languages (the texts of rule groups).
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// The number is a LANGUAGE_ID key, and renumbering would select another language's texts.
        /// </summary>
        HU = 1,
    }
}
