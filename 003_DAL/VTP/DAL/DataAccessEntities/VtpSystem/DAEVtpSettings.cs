/*
 * Holds one settings row of password rules: expiry days, the minimum number of non-alphanumeric
 * characters, the first-access rename setting, history count and days, and a regular expression.
 * Every numeric value is stored as a double.
 */
namespace VTP.DAL.DataAccessEntities.VtpSystem
{
    public class DAEVtpSettings
    {        
        public virtual double SettingsId { get; set; }

        public virtual double PasswordExpirationDays { get; set; }

        public virtual double PasswordMinNonAlphanumeric { get; set; }

        public virtual double PasswordRenameFirstAccess { get; set; }

        public virtual double PasswordHistoryCount { get; set; }

        public virtual double PasswordHistoryDays { get; set; }

        public virtual string PasswordRegexp { get; set; }        
    }
}
