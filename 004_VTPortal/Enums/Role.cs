namespace VTPortal.Enums
{
    /// <summary>
    /// Role of a user group (VTP_USER_GROUP.ROLE); 1 is the employee role (as RoleTypeEnum.ROLE_WORKER).
    /// </summary>
    public enum Role
    {
        /// <summary>
        /// Same number as RoleTypeEnum.ROLE_WORKER; the two must stay equal.
        /// </summary>
        EmployeeAll = 1,
    }
}
