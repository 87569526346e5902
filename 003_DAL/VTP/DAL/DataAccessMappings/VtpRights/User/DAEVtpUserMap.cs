/*
 * FluentNHibernate mapping of DAEVtpUser onto VTP_USER. It holds login credentials, password
 * expiry settings, the user group, and admin and role flags. Dates are mapped as strings of 8
 * characters, while ids and flags are numeric columns.
 */
using System;
using VTP.DAL.DataAccessEntities.VtpRights.User;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpRights.User
{
    public class DAEVtpUserMap : ClassMap<DAEVtpUser>
    {
        public DAEVtpUserMap()
        {
            Table("VTP_USER");

            LazyLoad();
            // USER_ID uses the Assigned generator, so the caller must provide UserId before the
            // first save; the database will not create one.
            Id(x => x.UserId).GeneratedBy.Assigned().Column("USER_ID");
            // Username and Password are both required and limited to 50 characters.
            Map(x => x.Username).Column("USERNAME").Not.Nullable().Length(50);
            Map(x => x.Password).Column("PASSWORD").Not.Nullable().Length(50);
            Map(x => x.Generated).Column("GENERATED").Not.Nullable().Precision(1);
            // Creation data, password expiry, TorzsAzonK and Deleted may be null; any code reading
            // them must allow for missing values.
            Map(x => x.CreationDate).Column("CREATION_DATE").Length(8);
            Map(x => x.CreationUserId).Column("CREATION_USER_ID").Precision(15);
            Map(x => x.PasswordLastModifyDate).Column("PASSWORD_LAST_MODIFY_DATE").Length(8);
            Map(x => x.UserGroupId).Column("USER_GROUP_ID").Not.Nullable().Precision(15);
            Map(x => x.PasswordExpiration).Column("PASSWORD_EXPIRATION").Length(8);
            Map(x => x.PasswordExpirationDays).Column("PASSWORD_EXPIRATION_DAYS").Precision(15);
            Map(x => x.TorzsAzonK).Column("TORZS_AZON_K").Precision(15);
            Map(x => x.Deleted).Column("DELETED").Precision(15);
            // The admin, password-change and role flags are required columns, so a new user must
            // have them set before insert.
            Map(x => x.IsOverallAdmin).Column("IS_OVERALL_ADMIN").Not.Nullable().Precision(15);
            Map(x => x.ChangePassAtNextLogin).Column("CHANGE_PASS_AT_NEXT_LOGIN").Not.Nullable().Precision(15);
            Map(x => x.FlagAssistant).Column("FLAG_ASSISTANT").Not.Nullable().Precision(1);
            Map(x => x.FlagProjectManager).Column("FLAG_PROJECT_MANAGER").Not.Nullable().Precision(1);
        }
    }
}
