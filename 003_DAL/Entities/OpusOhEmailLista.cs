namespace VTPortal.DAL.Entities
{
    using System;    
    
    /// <summary>
    /// Data Access Entity for table OpusOhEmailLista
    /// </summary>
    [Serializable]
    public class OpusOhEmailLista : EntityBase
    {
        private int m_em_azon;
        private int m_em_ak_azon;
        private string m_em_cim;
        private int m_em_jg_azon;
        private OpusOhTorzs m_OpusOhTorzs;
        /// <summary>
        /// Default constructor.
        /// Initializes a new instance of the OpusOhEmailLista class.
        /// </summary>
        public OpusOhEmailLista() 
        {
            m_em_azon = 0;
            m_em_ak_azon = 0;
			m_em_cim = string.Empty;
            m_em_jg_azon = 0;
        }

        /// <summary>
        /// Non-default constructor.
        /// Initializes a new instance of the OpusOhEmailLista class.
        /// </summary>
        public OpusOhEmailLista( int em_azon, int em_ak_azon, string em_cim, int em_jg_azon )
			: this() 
        {
            m_em_azon = em_azon;
            m_em_ak_azon = em_ak_azon;
			m_em_cim = em_cim;
            m_em_jg_azon = em_jg_azon;
        }

        /// <summary>
        /// EM_AZON [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int EmAzon
        { 
            get { return m_em_azon; }
            set { m_em_azon = value;}
        }
        /// <summary>
        /// EM_AK_AZON [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int EmAkAzon
        { 
            get { return m_em_ak_azon; }
            set { m_em_ak_azon = value;}
        }
		/// <summary>
        /// EM_CIM [VARCHAR2(128 BYTE) --> NVARCHAR2(128)]
        /// </summary>
        public virtual string EmCim
        { 
			get { return m_em_cim; }
			set { m_em_cim = value;}
		}
        /// <summary>
        /// EM_JG_AZON [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int EmJgAzon
        { 
            get { return m_em_jg_azon; }
            set { m_em_jg_azon = value;}
        }

        /// <summary>
        /// Neither constructor sets this reference, so it stays null until assigned.
        /// </summary>
        public virtual OpusOhTorzs OpusOhTorzs
        {
            get { return m_OpusOhTorzs; }
            set { m_OpusOhTorzs = value; }
        }

        /// <summary>
        /// Determines whether the specified OpusOhEmailLista is equal to the current OpusOhEmailLista.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            // Runtime types must match exactly, so a derived instance never equals a plain
            // OpusOhEmailLista.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            OpusOhEmailLista next = obj as OpusOhEmailLista;

            // Equality rests on EmAzon only. The address, the other ids and OpusOhTorzs are
            // ignored, and two instances still at 0 compare equal.
            return next != null
                && m_em_azon == next.EmAzon;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            // Works out to 1539 * EmAzon, e.g. 3 gives 4617. Because only EmAzon is used, objects
            // that are equal always share a hash.
            hash = 27 * hash * this.m_em_azon.GetHashCode();
            
            return hash;
        }
    }
}
