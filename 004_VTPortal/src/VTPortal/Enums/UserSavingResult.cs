namespace VTPortal.Enums
{
    public enum UserSavingResult
    {
        SAVED = 0,
        FORBIDDENPASSWORDREUSE = 1,
        FAILED = 2
    }
}
