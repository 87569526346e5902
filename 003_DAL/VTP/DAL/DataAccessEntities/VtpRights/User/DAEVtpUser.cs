/*
 * Serializable data-access shape of a portal user row: identity, credentials, group, password
 * expiry settings and several integer flags. Every property is virtual, so a runtime proxy can
 * override it.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpRights.User
{
    [Serializable]
    public class DAEVtpUser
    {
        public DAEVtpUser()
        {
        }

        public virtual int UserId { get; set; }

        public virtual string Username { get; set; }

        public virtual string Password { get; set; }

        public virtual int Generated { get; set; }

        /// <summary>
        /// Dates are held as strings. Only CreationUserId, PasswordExpirationDays and TorzsAzonK
        /// are nullable, so the other integer properties cannot represent a missing value.
        /// </summary>
        public virtual string CreationDate { get; set; }

        public virtual int? CreationUserId { get; set; }

        public virtual string PasswordLastModifyDate { get; set; }

        public virtual int UserGroupId { get; set; }

        public virtual string PasswordExpiration { get; set; }

        public virtual int? PasswordExpirationDays { get; set; }

        public virtual int? TorzsAzonK { get; set; }

        public virtual int Deleted { get; set; }

        public virtual int IsOverallAdmin { get; set; }

        public virtual int ChangePassAtNextLogin { get; set; }

        public virtual int FlagAssistant { get; set; }

        public virtual int FlagProjectManager { get; set; }
    }
}
