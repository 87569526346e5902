/*
 * Holds one row of password policy settings (expiry days, minimum non-alphanumeric count,
 * first-access change flag, history count and history days, and a pattern string) keyed by a
 * settings id. Both constructors fill the same private fields. Public virtual properties and a
 * second set of private properties both read and write those fields. Equality depends on the
 * settings id alone. The pattern string has no constructor parameter, so it stays empty until
 * PasswordRegexp is set.
 */
namespace VTPortal.DAL.Entities
{
    using System;    
    
    /// <summary>
    /// Data Access Entity for table VTP_SETTINGS
    /// </summary>
    [Serializable]
    public class VtpSettings : EntityBase
    {
        /// <summary>
        /// This is the only field that Equals compares, so two freshly built instances, both
        /// holding 0 here, count as equal.
        /// </summary>
        private int m_settings_id;
        private int m_password_expiration_days;
        private int m_password_min_non_alphanumeric;
        private int m_password_rename_first_access;
        private int m_password_history_count;
        private int m_password_history_days;
        private string m_password_regexp;

        /// <summary>
        /// Default constructor.
        /// Initializes a new instance of the VtpSettings class.
        /// </summary>
        public VtpSettings() 
        {
            m_settings_id = 0;
            m_password_expiration_days = 0;
            m_password_min_non_alphanumeric = 0;
            m_password_rename_first_access = 0;
            m_password_history_count = 0;
            m_password_history_days = 0;
            m_password_regexp = String.Empty;
        }

        /// <summary>
        /// Non-default constructor.
        /// Initializes a new instance of the VtpSettings class.
        /// </summary>
        public VtpSettings( int settings_id, int password_expiration_days, int password_min_non_alphanumeric, int password_rename_first_access, int password_history_count, int password_history_days )
			: this() 
        {
            m_settings_id = settings_id;
            m_password_expiration_days = password_expiration_days;
            m_password_min_non_alphanumeric = password_min_non_alphanumeric;
            m_password_rename_first_access = password_rename_first_access;
            m_password_history_count = password_history_count;
            m_password_history_days = password_history_days;
            // The six-argument constructor takes no pattern, so the value is left empty here; set
            // PasswordRegexp afterwards when a pattern is needed.
            m_password_regexp = String.Empty;
        }

        /// <summary>
        /// SETTINGS_ID [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int SettingsId
        { 
            get { return m_settings_id; }
            set { m_settings_id = value;}
        } 
        /// <summary>
        /// PASSWORD_EXPIRATION_DAYS [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int PasswordExpirationDays
        { 
            get { return m_password_expiration_days; }
            set { m_password_expiration_days = value;}
        } 
        /// <summary>
        /// PASSWORD_MIN_NON_ALPHANUMERIC [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int PasswordMinNonAlphanumeric
        { 
            get { return m_password_min_non_alphanumeric; }
            set { m_password_min_non_alphanumeric = value;}
        } 
        /// <summary>
        /// PASSWORD_CHANGE_FIRST_LOGIN [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int PasswordRenameFirstAccess
        { 
            get { return m_password_rename_first_access; }
            set { m_password_rename_first_access = value;}
        } 
        /// <summary>
        /// PASSWORD_HISTORY_COUNT [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int PasswordHistoryCount
        { 
            get { return m_password_history_count; }
            set { m_password_history_count = value;}
        } 
        /// <summary>
        /// PASSWORD_HISTORY_DAYS [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int PasswordHistoryDays
        { 
            get { return m_password_history_days; }
            set { m_password_history_days = value;}
        }
        public virtual string PasswordRegexp
        {
            get { return m_password_regexp; }
            set { m_password_regexp = value; }
        }
        

		/// <summary>
		/// These private properties alias the same fields as the public ones, so a value written
		/// through either path is read back through the other; renaming or retyping a field means
		/// changing both properties that use it.
		/// </summary>
		private int _m_SETTINGS_ID
		{
			get { return m_settings_id; }
			set { m_settings_id = value;}
		}

		private int _m_PASSWORD_EXPIRATION_DAYS
		{
			get { return m_password_expiration_days; }
			set { m_password_expiration_days = value;}
		}

		private int _m_PASSWORD_MIN_NON_ALPHANUMERIC
		{
			get { return m_password_min_non_alphanumeric; }
			set { m_password_min_non_alphanumeric = value;}
		}

		private int _m_PASSWORD_RENAME_FIRST_ACCESS
		{
			get { return m_password_rename_first_access; }
			set { m_password_rename_first_access = value;}
		}

		private int _m_PASSWORD_HISTORY_COUNT
		{
			get { return m_password_history_count; }
			set { m_password_history_count = value;}
		}

		private int _m_PASSWORD_HISTORY_DAYS
		{
			get { return m_password_history_days; }
			set { m_password_history_days = value;}
		}

		private string _m_PASSWORD_REGEXP
		{
			get { return m_password_regexp; }
			set { m_password_regexp = value;}
		}

        /// <summary>
        /// Determines whether the specified VtpSettings is equal to the current VtpSettings.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            // The runtime types must match exactly, so an instance of a type derived from
            // VtpSettings never equals a plain VtpSettings, even with the same id.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            var next = (VtpSettings)obj;
            // Only the id counts: two instances with SettingsId 3 are equal even if one has
            // PasswordExpirationDays 30 and the other 90.
            return next.m_settings_id == m_settings_id;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash ignores every field and uses only the type name, so every VtpSettings
            // instance gets the same hash code; this agrees with Equals, which never reports
            // equality across different types, but it puts all instances in one hash bucket.
            return GetType().FullName.GetHashCode();
        }
    }
}
