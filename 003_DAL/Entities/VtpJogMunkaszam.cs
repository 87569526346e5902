/*
 * Records that a VtpUser holds a right on an OpusMunkaszam between a start string and an end
 * string. Identity rests on the numeric id alone: Equals compares it and GetHashCode is derived
 * from it.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Vtp jog munkaszám entitás.
    /// </summary>
    [Serializable]
    public class VtpJogMunkaszam:EntityBase
    {
        #region Private members

        /// <summary>
        /// Zero in a new instance; both Equals and GetHashCode read this field directly.
        /// </summary>
        private int m_jog_munkaszam_id;             // Id.
        private OpusMunkaszam m_munkaszam;          // Munkaszám
        private VtpUser m_user;                     // Felhasználó
        private string m_jog_kezd;                  // Jog kezdete
        private string m_jog_vege;                  // Jog vége

        #endregion


        #region Constructor
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public VtpJogMunkaszam() {
            this.m_jog_munkaszam_id = 0;
            // The default constructor leaves both references null and both bounds empty, so
            // callers must check for null before following OpusMunkaszam or VtpUser.
            this.m_munkaszam = null;
            this.m_user = null;
            this.m_jog_kezd = string.Empty;
            this.m_jog_vege = string.Empty;
        }

        /// <summary>
        /// VtpJogMunkaszam konstruktor.
        /// </summary>
        /// <param name="jog_munkaszam_id">jogmunkaszam id.</param>
        /// <param name="munkaszam">munkaszám.</param>
        /// <param name="user">felhasználó.</param>
        /// <param name="jog_kezd">jog kezdete.</param>
        /// <param name="jog_vege">jog vége.</param>
        public VtpJogMunkaszam(int jog_munkaszam_id, OpusMunkaszam munkaszam, VtpUser user, string jog_kezd, string jog_vege) : this() {
            // Runs the default constructor first, then overwrites every field, so nothing set
            // there survives.
            this.m_jog_munkaszam_id = jog_munkaszam_id;
            this.m_munkaszam = munkaszam;
            this.m_user = user;
            this.m_jog_kezd = jog_kezd;
            this.m_jog_vege = jog_vege;
        }
        
        #endregion


        #region Public properties

        /// <summary>
        /// Id.
        /// </summary>
        public virtual int JogMunkaszamId {
            get { return this.m_jog_munkaszam_id;}
            set { this.m_jog_munkaszam_id =  value;}
        }

        /// <summary>
        /// Munkaszám
        /// </summary>
        public virtual OpusMunkaszam OpusMunkaszam {
            get { return this.m_munkaszam; }
            set { this.m_munkaszam = value; }
        }

        /// <summary>
        /// Felhasználó
        /// </summary>
        public virtual VtpUser VtpUser {
            get { return this.m_user; }
            set { this.m_user = value; }
        }
        
        /// <summary>
        /// Jog kezdete
        /// </summary>
        public virtual string JogKezd {
            get { return this.m_jog_kezd; }
            set { this.m_jog_kezd = value; }
        }

        /// <summary>
        /// Jog vége
        /// </summary>
        public virtual string JogVege {
            get { return this.m_jog_vege; }
            set { this.m_jog_vege = value; }
        }
        
        #endregion

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requiring the exact same runtime type keeps the comparison symmetric between this
            // class and any subclass.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }
            VtpJogMunkaszam objAsJog = (VtpJogMunkaszam)obj;
            // User, work number and dates play no part; two instances with the same id are equal
            // even if every other field differs.
            return objAsJog != null && this.m_jog_munkaszam_id == objAsJog.JogMunkaszamId;
        }

        public override int GetHashCode() {
            int hashCode = 57;
            // Works out to 1539 times the id, since an int's hash is the value itself: id 2 gives
            // 3078 and id 0 gives 0. Large ids overflow and wrap in the default unchecked context,
            // which still yields equal hashes for equal ids.
            hashCode = 27 * hashCode * this.m_jog_munkaszam_id.GetHashCode();
            return hashCode;
        }
    }
}
