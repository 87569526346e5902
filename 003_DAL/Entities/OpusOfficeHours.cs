/*
 * Holds one row of a phone list plus a link to an OpusOhTorzs object. Identity and hashing depend
 * only on TfAzon, so two instances with the same TfAzon compare equal whatever their other fields
 * hold.
 */
using System;
using System.Web;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class OpusOhTelefonLista : EntityBase
    {
        #region Members

        private int m_tf_azon;
        private int m_tf_ak_azon;
        private String m_tf_szam;
        private int m_tf_jg_azon;
        private String m_tf_nev;

        /// <summary>
        /// The field has no access modifier, so it is private and reachable only through the
        /// OpusOhTorzs property.
        /// </summary>
        OpusOhTorzs m_OpusOhTorzs;

        #endregion

        #region Constructors
        /// <summary>
        /// The string fields start as String.Empty rather than null, and the OpusOhTorzs reference
        /// starts as a fresh empty instance. A new object therefore has no null members unless a
        /// setter assigns one.
        /// </summary>
        public OpusOhTelefonLista()
        {
            m_tf_azon       = 0;
            m_tf_ak_azon    = 0;
            m_tf_szam       = String.Empty;
            m_tf_jg_azon    = 0;
            m_tf_nev        = String.Empty;
            m_OpusOhTorzs   = new OpusOhTorzs();
        }

        /// <summary>
        /// Chaining to this() first sets every default, including the new OpusOhTorzs. The five
        /// scalar fields are then overwritten, and the OpusOhTorzs link keeps its fresh instance.
        /// </summary>
        public OpusOhTelefonLista(
            int tf_azon,
            int tf_ak_azon,
            String tf_szam,
            int tf_jg_azon,
            String tf_nev)
            : this()
        {
            this.m_tf_azon       = tf_azon;
            this.m_tf_ak_azon    = tf_ak_azon;
            this.m_tf_szam       = tf_szam;
            this.m_tf_jg_azon    = tf_jg_azon; 
            this.m_tf_nev        = tf_nev;
        }
        #endregion

        #region Properties

        public virtual int TfAzon
        {
            get { return this.m_tf_azon; }
            set { m_tf_azon = value; }
        }

        public virtual int TfAkAzon
        {
            get { return this.m_tf_ak_azon; }
            set { m_tf_ak_azon = value; }
        }

        public virtual String TfSzam
        {
            get { return this.m_tf_szam; }
            set { m_tf_szam = value; }
        }

        public virtual int TfJgAzon
        {
            get { return this.m_tf_jg_azon; }
            set { m_tf_jg_azon = value; }
        }

        public virtual String TfNev
        {
            get { return this.m_tf_nev; }
            set { m_tf_nev = value; }
        }

        /// <summary>
        /// Opus törzs osztály
        /// </summary>
        public virtual OpusOhTorzs OpusOhTorzs
        {
            get { return this.m_OpusOhTorzs; }
            set { m_OpusOhTorzs = value; }
        }



        #endregion

        #region Object overrides

        /// <summary>
        /// Object overrides
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            // An exact GetType match is required, so an instance of a derived type never equals
            // this one.
            if (((obj == null) || (obj.GetType() != this.GetType())))
            {
                return false;
            }

            OpusOhTelefonLista p = (OpusOhTelefonLista)obj;

            if (p == null)
            {
                return false;
            }

            // Only TfAzon decides equality. Two unsaved objects both with TfAzon 0 are therefore
            // equal.
            return (this.TfAzon == p.TfAzon);
        }

        public override int GetHashCode()
        {
            int retVal = 57;

            // The int's own hash is its value, so the result is 27*57*tf_azon = 1539*tf_azon. For
            // example, 2 gives 3078 and 0 gives 0. Large ids wrap around in the default unchecked
            // context.
            retVal = 27 * retVal * this.m_tf_azon.GetHashCode();

            return retVal;
        }

        #endregion


    }
}
