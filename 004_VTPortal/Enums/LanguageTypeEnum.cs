namespace VTPortal.Enums
{
    /// <summary>
    /// Language of a text row (LANGUAGE_ID of VTP_LANGUAGE, generated from 1).
    /// </summary>
    public enum LanguageTypeEnum
    {
        /// <summary>
        /// The value is a stored LANGUAGE_ID; changing it points at another language's rows.
        /// </summary>
        Danish = 1,
    }
}
