namespace VTPortal.DAL.FilterDefinitions
{
    /// <summary>
    /// These strings must match the filter names registered with NHibernate. A mismatch only shows
    /// up at runtime.
    /// </summary>
    public static class FilterNameConstants
    {
        /// <summary>
        /// Törölt státuszú bejegyzések közül választás alkalmazása. Globális filter név.
        /// </summary>
        public const string DELETED = "Deleted";

        public const string EFFECTIVE_DATE = "effectiveDate";
    }

    /// <summary>
    /// Parameter names for the filters above. They are case-sensitive strings.
    /// </summary>
    public static class FilterParamterName
    {
        public const string AS_OF_DATE = "asOfDate";

        public const string TOROLT = "Torolt";
    }
}
