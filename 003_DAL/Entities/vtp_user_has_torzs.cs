/*
 * Pairs a user id with a TorzsAzonK value and treats that pair as the record's identity, with
 * Equals and GetHashCode both built from the two numbers. It also carries a list of further
 * VtpUserHasTorzs objects, started empty by the default constructor. The two-argument constructor
 * chains to the default so the list is always created before the ids are set.
 */
using System.Collections.Generic;
namespace VTPortal.DAL.Entities
{
    #region VTP_USER_HAS_TORZS

    /// <summary>
    /// Entity for VTP_USER_HAS_TORZS
    /// </summary>
    [System.Serializable]
    public class VtpUserHasTorzs : EntityBase
    {
        public VtpUserHasTorzs()
        {
            m_user_id = 0;
            // Created here so VtpUserHasTorzss is never null on a new instance unless a caller
            // sets it so.
            m_VTP_USER_HAS_TORZS = new List<VtpUserHasTorzs>();
            m_torzs_azon_k = 0;
        }

        public VtpUserHasTorzs(int user_id, int torzs_azon_k) :this()
        {
            m_user_id = user_id;
            m_torzs_azon_k = torzs_azon_k;
        }

        #region public properties
        private int m_user_id;

        /// <summary>
        /// Required field.
        /// </summary>
        public virtual int UserId
        {
            get { return m_user_id; }
            set { m_user_id = value; }
		}

        private IList<VtpUserHasTorzs> m_VTP_USER_HAS_TORZS;
		/// <summary>
        /// Required field.
		/// </summary>
        public virtual IList<VtpUserHasTorzs> VtpUserHasTorzss
		{
            get { return m_VTP_USER_HAS_TORZS; }
            set { m_VTP_USER_HAS_TORZS = value; }
		}


        private int m_torzs_azon_k;

		/// <summary>
        /// Required field.
		/// </summary>
        public virtual int TorzsAzonK
        {
            get { return m_torzs_azon_k; }
            set { m_torzs_azon_k = value; }
        }
     
        #endregion

        #region private properties

        /// <summary>
        /// These private accessors read and write the same backing fields as UserId and TorzsAzonK,
        /// so a change through either path is seen by the other.
        /// </summary>
        private int _m_USER_ID
        {
            get { return m_user_id; }
            set { m_user_id = value; }
		}


        private int _m_TORZS_AZON_K
        {
            get { return m_torzs_azon_k; }
            set { m_torzs_azon_k = value; }
        }

     
        #endregion


        #region Equals and HashCode

        /// <summary>
        /// Equal only for the exact same runtime type with both UserId and TorzsAzonK matching; the
        /// list is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if ((obj == null) || !(obj.GetType().Equals(this.GetType())))
            {
                return false;
            }
            VtpUserHasTorzs castObj = (VtpUserHasTorzs)obj;
            return (castObj != null) &&
            m_user_id.Equals(castObj.UserId) &&
            m_torzs_azon_k.Equals(castObj.TorzsAzonK);
        }

        /// <summary>
        /// Each line multiplies by 27 again, so the result is 27 * 27 * 57 * user * torzs = 41553 *
        /// user * torzs. The pairs (2,3) and (3,2) both give 249318, and any pair with a zero gives
        /// 0; Equals still tells such pairs apart.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * m_user_id.GetHashCode();
            result = 27 * result * m_torzs_azon_k.GetHashCode();
            return result;
        }

        #endregion /* Equals and HashCode */
    } // end class VtpUserHasTorzs

    #endregion /* VTP_USER_HAS_TORZS */
} // end namespace DAL
