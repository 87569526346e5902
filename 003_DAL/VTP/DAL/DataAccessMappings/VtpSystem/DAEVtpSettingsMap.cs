/*
 * Maps DAEVtpSettings to the VTP_SETTINGS table, which holds password-policy numbers plus an
 * optional pattern string.
 */
namespace VTP.DAL.DataAccessMappings.VtpSystem

{
    using System;
    using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpSystem;

    public class DAEVtpSettingsMap : ClassMap<DAEVtpSettings>{

	public DAEVtpSettingsMap() {
				Table("VTP_SETTINGS");
		LazyLoad();
				// SettingsId is assigned, so code must set each settings row's id before the row
				// is saved.
				Id(x => x.SettingsId).GeneratedBy.Assigned().Column("SETTINGS_ID");
		Map(x => x.PasswordExpirationDays).Column("PASSWORD_EXPIRATION_DAYS").Not.Nullable().Precision(15);
		Map(x => x.PasswordMinNonAlphanumeric).Column("PASSWORD_MIN_NON_ALPHANUMERIC").Not.Nullable().Precision(15);
		Map(x => x.PasswordRenameFirstAccess).Column("PASSWORD_RENAME_FIRST_ACCESS").Not.Nullable().Precision(15);
		Map(x => x.PasswordHistoryCount).Column("PASSWORD_HISTORY_COUNT").Not.Nullable().Precision(15);
		Map(x => x.PasswordHistoryDays).Column("PASSWORD_HISTORY_DAYS").Not.Nullable().Precision(15);
		// PASSWORD_REGEXP is the only column here that may be null, and it holds up to 250
		// characters.
		Map(x => x.PasswordRegexp).Column("PASSWORD_REGEXP").Length(250);
	}
}
}
