namespace VTPortal.Enums
{
    /// <summary>
    /// Delegation filter of the user search; the values are those of DelegationEnum that SearchRights lists.
    /// </summary>
    public enum DelegationType
    {
        /// <summary>
        /// No member is 0, so default(DelegationType) is not a named filter.
        /// </summary>
        ThisYear = 1,
        NoDelegation = 2,
    }
}
