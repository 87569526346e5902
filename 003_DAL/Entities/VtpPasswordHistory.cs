/*
 * Stores one password history row: the user, a validity start and end string, the password string,
 * and the id of the user who made the change. Equality goes through GetHashCode, which XORs a
 * fixed constant with the row id, so two rows are equal exactly when their ids match.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Vtp jelszo előzmények entitás.
    /// </summary>
    [Serializable]
    public class VtpPasswordHistory:EntityBase
    {
        #region Private members

        private int m_password_history_id;      // Id.
        private VtpUser m_user;                 // Felhasználó
        private string m_date_start;            // Érvényesség kezdete
        private string m_date_end;              // Érvényesség vége
        private string m_password;              // Jelszó
        private int m_modUserId;                // Módosító felhasználó
        #endregion


        #region Constructor
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public VtpPasswordHistory() {
            // A new row has id 0 and empty strings, with no user attached.
            this.m_password_history_id = 0;
            this.m_user = null;
            this.m_date_start = string.Empty;
            this.m_date_end = string.Empty;
            this.m_password = string.Empty;
            this.m_modUserId = 0;
        }

        /// <summary>
        /// Unlike the other entities, this constructor does not chain to the default one; it sets
        /// every field itself and fixes the id at 0.
        /// </summary>
        public VtpPasswordHistory(VtpUser user, string dateStart, string dateEnd, string password, int modUserId) {
            this.m_password_history_id = 0;
            this.m_user = user;
            this.m_date_start = dateStart;
            this.m_date_end = dateEnd;
            this.m_password = password;
            this.m_modUserId = modUserId;
        }

        #endregion


        #region Public properties

        /// <summary>
        /// Id.
        /// </summary>
        public virtual int PasswordHistoryId {
            get { return this.m_password_history_id;}
            set { this.m_password_history_id =  value;}
        }
        
        /// <summary>
        /// Felhasználó
        /// </summary>
        public virtual VtpUser User {
            get { return this.m_user; }
            set { this.m_user = value; }
        }

        /// <summary>
        /// Érvényesség kezdete
        /// </summary>
        public virtual string DateStart {
            get { return this.m_date_start;}
            set { this.m_date_start =  value;}
        }

        /// <summary>
        /// Érvényesség vége
        /// </summary>
        public virtual string DateEnd {
            get { return this.m_date_end;}
            set { this.m_date_end =  value;}
        }
        
        /// <summary>
        /// Jelszó
        /// </summary>
        public virtual string Password {
            get { return this.m_password; }
            set { this.m_password = value; }
        }
	
        /// <summary>
        /// Módosító felhasználó
        /// </summary>
        public virtual int ModUserId {
            get { return this.m_modUserId; }
            set { this.m_modUserId = value; }
        }
        #endregion

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }
            VtpPasswordHistory otherPasswordHistory = (VtpPasswordHistory)obj;

            // XOR with a fixed constant is one-to-one, so equal hashes here mean equal ids, and
            // two different ids never collide.
            return otherPasswordHistory.GetHashCode() == this.GetHashCode();
        }

        public override int GetHashCode() {
            // For example, id 5 gives 225908898 ^ 5 = 225908903, and id 0 gives the constant
            // itself.
            return hash ^ this.m_password_history_id;
        }

        /// <summary>
        /// Static readonly fields are initialised before any instance exists, so declaring this one
        /// after the methods does not matter.
        /// </summary>
        private static readonly int hash = 225908898;
    }
}
