namespace VTPortal.Enums
{
    /// <summary>
    /// Status of an account compensation row (HW_ACCOUNT_COMP.STATUS); the name is also a resource key.
    /// </summary>
    public enum AccountCompStatusEnum
    {
        /// <summary>
        /// Only 0 has a name, so ToString of any other value returns the number.
        /// </summary>
        None = 0,
    }
}
