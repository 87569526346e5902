namespace VTPortal.Enums
{
    /// <summary>
    /// Value of the ASSIGNMENT_EDIT_TYPE parameter ("1" is the default view, anything else the finance view).
    /// </summary>
    public enum AssignmentEditTypeEnum
    {
        /// <summary>
        /// default(AssignmentEditTypeEnum) is FinanceView. Only 1 selects DefaultView.
        /// </summary>
        FinanceView = 0,
        DefaultView = 1,
    }
}
