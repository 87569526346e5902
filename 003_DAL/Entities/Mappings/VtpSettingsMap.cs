/*
 * Maps VTP_SETTINGS rows to VtpSettings, which hold password policy values: expiry days, the
 * minimum non-alphanumeric count, the first-access rename flag, history count and days, and a
 * pattern.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpSettingsMap : ClassMap<VtpSettings>
    {
        public VtpSettingsMap()
        {
            Table("VTP_SETTINGS");
            LazyLoad();
            // Assigned: SETTINGS_ID is set by the caller, and nothing in the map limits the table
            // to one row.
            Id(x => x.SettingsId).GeneratedBy.Assigned().Column("SETTINGS_ID");
            Map(x => x.PasswordExpirationDays).Column("PASSWORD_EXPIRATION_DAYS");
            Map(x => x.PasswordMinNonAlphanumeric).Column("PASSWORD_MIN_NON_ALPHANUMERIC");
            Map(x => x.PasswordRenameFirstAccess).Column("PASSWORD_RENAME_FIRST_ACCESS");
            Map(x => x.PasswordHistoryCount).Column("PASSWORD_HISTORY_COUNT");
            Map(x => x.PasswordHistoryDays).Column("PASSWORD_HISTORY_DAYS");
            Map(x => x.PasswordRegexp).Column("PASSWORD_REGEXP").Length(250);
        }
    }
}
