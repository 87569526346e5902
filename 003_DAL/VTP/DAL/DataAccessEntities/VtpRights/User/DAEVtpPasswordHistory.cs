/*
 * Carries one password-history row for a user with start and end strings; with no constructor, the
 * integers start at 0 and the strings at null.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.User
{
    /// <summary>
    /// Entity class, VTP_PASSWORD_HISTORY
    /// </summary>
    public class DAEVtpPasswordHistory
    {
        public virtual int PasswordHistoryId { get; set; }
        public virtual int UserId { get; set; }
        public virtual string DateStart { get; set; }
        public virtual string DateEnd { get; set; }
        public virtual string Password { get; set; }
        public virtual int ModUserId { get; set; }
    }
}
