namespace VTPortal.Enums
{
    /// <summary>
    /// Kind of a user activity row (VTP_USER_ACTIVITY.ATTEMPT_TYPE).
    /// </summary>
    public enum AttemptType
    {
        /// <summary>
        /// No member is 0, so default(AttemptType) has no name.
        /// </summary>
        Logging = 1,
    }
}
