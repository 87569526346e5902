namespace VTPortal.Enums
{
    /// <summary>
    /// Approval filter of the user search (SearchFilterParams.SelectedApproval; "0" filters the not approved days),
    /// like SignedEnum and FillEnum.
    /// </summary>
    public enum ApprovalEnum
    {
        /// <summary>
        /// ALL is -1, so default(ApprovalEnum) is NOT_APPROVED, not ALL.
        /// </summary>
        ALL = -1,
        NOT_APPROVED = 0,
    }
}
