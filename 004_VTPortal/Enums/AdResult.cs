namespace VTPortal.Enums
{
    /// <summary>
    /// Result of an Active Directory login check (AdReturnValue.AuthStatus).
    /// </summary>
    public enum AdResult
    {
        /// <summary>
        /// Valid is 0, so default(AdResult) reads as Valid.
        /// </summary>
        Valid = 0,
        NoAuthAttribute = 1,
        NoTorzsszamAttribute = 2,
        LdapError = 3,
        OtherError = 4,
    }
}
