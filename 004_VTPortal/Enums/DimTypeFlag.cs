namespace VTPortal.Enums
{
    /// <summary>
    /// Dimension of an estimated-returns header (WP_ESTIMATED_RETURNS.DIM_TYPE); 0 (DIM_CODE empty) is none.
    /// </summary>
    public enum DimTypeFlag
    {
        /// <summary>
        /// DIM_TYPE 0 has no member here; it is the no-dimension case.
        /// </summary>
        Shop = 1,
    }
}
