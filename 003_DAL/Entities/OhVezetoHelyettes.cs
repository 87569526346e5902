/*
 * Links a deputy's staff number to the staff number of the person deputized. It also keeps a
 * validity start and end as strings, plus modification fields. The pair of numbers is the
 * identity: Equals and GetHashCode both combine the two ids. Two records for the same pair with
 * different validity periods therefore count as the same object.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class OhVezetoHelyettes : EntityBase
    {
        private int m_vh_vez_azon_k;
        private int m_vh_h_azon_k;
        private string m_vh_erv_kezd;
        private string m_vh_erv_vege;
        private int m_vh_mod_user;
        private string m_vh_mod_date;

        public OhVezetoHelyettes()
        {
            m_vh_vez_azon_k = 0;
            m_vh_h_azon_k = 0;
            m_vh_erv_kezd = string.Empty;
            m_vh_erv_vege = string.Empty;
            m_vh_mod_user = 0;
            m_vh_mod_date = string.Empty;
        }

        /// <summary>
        /// Stores the validity range as given, without parsing either string or checking that the
        /// start comes before the end; the modification fields stay at 0 and empty.
        /// </summary>
        public OhVezetoHelyettes(int vh_vez_azon_k, int vh_h_azon_k, string vh_erv_kezd, string vh_erv_vege)
            : this()
        {
            m_vh_vez_azon_k = vh_vez_azon_k;
            m_vh_h_azon_k = vh_h_azon_k;
            m_vh_erv_kezd = vh_erv_kezd;
            m_vh_erv_vege = vh_erv_vege;
            m_vh_mod_user = 0;
            m_vh_mod_date = string.Empty;
        }

        /// <summary>
        /// PK, FK. Vezetőhelyettes azonosító állomány szám
        /// </summary>
        public virtual int VhVezAzonK
        {
            get { return m_vh_vez_azon_k; }
            set { m_vh_vez_azon_k = value; }
        }

        /// <summary>
        /// Helyettesített azonosító állomány szám
        /// </summary> 
        public virtual int VhHAzonK
        {
            get { return m_vh_h_azon_k; }
            set { m_vh_h_azon_k = value; }
        }

        /// <summary>
        /// Érvényesség kezdete
        /// </summary> 
        public virtual string VhErvKezd
        {
            get { return m_vh_erv_kezd; }
            set { m_vh_erv_kezd = value; }
        }

        /// <summary>
        /// Érvényesség vége
        /// </summary> 
        public virtual string VhErvVege
        {
            get { return m_vh_erv_vege; }
            set { m_vh_erv_vege = value; }
        }

        /// <summary>
        /// Adatmódosító
        /// </summary> 
        public virtual int VhModUser
        {
            get { return m_vh_mod_user; }
            set { m_vh_mod_user = value; }
        }

        /// <summary>
        /// Adatmódosítás időpontja
        /// </summary> 
        public virtual string VhModDate
        {
            get { return m_vh_mod_date; }
            set { m_vh_mod_date = value; }
        }

        #region Equals and GetHashCode implementation
        public override bool Equals(Object obj)
        {
            if (this == obj)
                return true;

            if ((obj == null) || (obj.GetType() != GetType())) return false;
                                    
            OhVezetoHelyettes tmp = (OhVezetoHelyettes)obj;
            // Reads the other instance's private fields directly, which is allowed because both
            // belong to this class.
            return (tmp.m_vh_vez_azon_k == m_vh_vez_azon_k) && (tmp.m_vh_h_azon_k == m_vh_h_azon_k);
        }

        public override int GetHashCode()
        {
            // Multiplying the first id by 397 before the XOR makes the order of the ids matter.
            // Ids 5 and 7 give 1985 ^ 7 = 1990, while 7 and 5 give 2779 ^ 5 = 2782.
            return (m_vh_vez_azon_k.GetHashCode() * 397) ^ m_vh_h_azon_k.GetHashCode();
        }
        #endregion
    }
}
