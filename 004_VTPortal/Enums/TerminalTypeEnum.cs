namespace VTPortal.Enums
{
    /// <summary>
    /// Type of a terminal (HW_TERMINAL.TYPE). The movement importers accept only the entry/exit
    /// terminals, type 0 (the other importers test "Type == 0"); each importer version names it differently.
    /// </summary>
    public enum TerminalTypeEnum
    {
        /// <summary>
        /// All four names are 0, so ToString of 0 may return any of them.
        /// </summary>
        InOut = 0,
        Direction = 0,
        ENTRY = 0,
        Edit = 0,
    }
}
