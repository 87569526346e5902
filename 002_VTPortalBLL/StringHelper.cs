namespace VTPortal.BLL
{
    public static class StringHelper
    {
        /// <summary>
        /// True if the text is null or "" (a text of spaces is not empty: callers trim it themselves).
        /// </summary>
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
