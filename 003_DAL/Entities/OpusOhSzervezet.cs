using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Equality and hashing depend on SzAzon only; SzCeg and the list take no part.
    /// </summary>
    [Serializable]
    public class OpusOhSzervezet : EntityBase
    {
        #region Private Members

        private int m_sz_azon;
        private int m_sz_ceg;
        private IList<OpusOhTorzs> m_OH_TORZS_LISTA;

        #endregion

        #region Public Members

        /// <summary>
        /// Constructor for OpusOhSzervezet
        /// </summary>
        public OpusOhSzervezet()
            : base()
        {
            this.m_sz_azon = 0;
            this.m_sz_ceg = 0;
            // The list starts empty, so the getter returns non-null on a fresh object. The setter
            // can still replace it with null.
            m_OH_TORZS_LISTA = new List<OpusOhTorzs>();
        }

        /// <summary>
        /// Chains to this() so the empty list exists before the ids are set.
        /// </summary>
        public OpusOhSzervezet(int sz_azon, int sz_ceg)
            : this()
        {
            m_sz_azon = sz_azon;
            m_sz_ceg = sz_ceg;
        }

        /// <summary>
        /// This is the main property of the (foreign) [sz_azon] column
        /// of the class
        /// </summary>
        public virtual int SzAzon
        {
            get { return m_sz_azon; }
            set { m_sz_azon = value; }
        }

        /// <summary>
        /// This is the main property of the (foreign) [sz_ceg] column
        /// of the class
        /// </summary>
        public virtual int SzCeg
        {
            get { return m_sz_ceg; }
            set { m_sz_ceg = value; }
        }

        public virtual IList<OpusOhTorzs> OpusOhTorzsList
        {
            get { return m_OH_TORZS_LISTA; }
            set { m_OH_TORZS_LISTA = value; }
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null || (obj.GetType() != this.GetType()))
                return false;

            OpusOhSzervezet castObj = (OpusOhSzervezet)obj;
            return (castObj != null) && (this.m_sz_azon == castObj.SzAzon);
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 157;
            // The hash is 27 * 157 * SzAzon = 4239 * SzAzon, wrapping on overflow. SzAzon 1 gives
            // 4239; SzAzon 0 gives 0.
            hash = 27 * hash * this.m_sz_azon.GetHashCode();

            return hash;
        }

        #endregion
    }
}
