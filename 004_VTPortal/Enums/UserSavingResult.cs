/*
 * Five user-save outcomes numbered 0 to 4, where SAVED is the zero default.
 */
namespace VTPortal.Enums
{
    public enum UserSavingResult
    {
        SAVED = 0,
        FORBIDDENPASSWORDREUSE = 1,
        FAILED = 2,
        RESULT_PASSWORDREUSING = 3,
        RESULT_SUCCESS = 4,
    }
}
