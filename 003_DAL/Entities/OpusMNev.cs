/*
 * Holds one Opus record keyed by m_mk_rend, together with a name, a type text and three lists of
 * related OpusMunkarend, OpusJogviszonyber and OpusMKapcs objects. Both constructors leave the
 * lists as empty List instances, and equality and hashing depend on the key alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Entity class for Opus person details
    /// </summary>
    [Serializable]
    public class OpusMNev : EntityBase
    {
        private Int32 m_mk_rend;        //identifier-property
        private String m_nev;           //Dolgozo neve
        private String m_tipus;         //Dolgozo tipusa
        private IList<OpusMunkarend> m_MUNKAREND;           //mk_rend FK
        private IList<OpusJogviszonyber> m_JOGVISZONYBER;
        private IList<OpusMKapcs> m_M_KAPCS;

        /// <summary>
        /// Because the three lists are created here, the list properties return an empty
        /// collection, not null, until a caller replaces one through its setter.
        /// </summary>
        public OpusMNev()
        {
            m_mk_rend = 0;
            m_nev = string.Empty;
            m_tipus = string.Empty;
            m_MUNKAREND = new List<OpusMunkarend>();
            m_JOGVISZONYBER = new List<OpusJogviszonyber>();
            m_M_KAPCS = new List<OpusMKapcs>();
        }

        public OpusMNev( Int32 mk_rend, 
            String nev,
            String tipus
            )
            : this()
        {
            this.m_mk_rend = mk_rend;
            this.m_nev = nev;
            this.m_tipus = tipus;
        }

        public virtual Int32 MkRend
        {
            get { return m_mk_rend; }
            set { m_mk_rend = value; }
        }

        public virtual String Nev
        {
            get { return m_nev; }
            set { m_nev = value; }
        }

        public virtual String Tipus
        {
            get { return m_tipus; }
            set { m_tipus = value; }
        }

        /// <summary>
        /// FK
        /// </summary>
        public virtual IList<OpusMunkarend> OpusMunakrendList
        {
            get { return m_MUNKAREND; }
            set { m_MUNKAREND = value; }
        }

        public virtual IList<OpusJogviszonyber> OpusJogviszonyberList
        {
            get { return m_JOGVISZONYBER; }
            set { m_JOGVISZONYBER = value; }
        }

        public virtual IList<OpusMKapcs> OpusMKapcsList
        {
            get { return m_M_KAPCS; }
            set { m_M_KAPCS = value; }
        }

        /// <summary>
        /// Requires the exact same runtime type and then compares only the key; the name, type text
        /// and list contents are ignored.
        /// </summary>
        public override bool Equals( object obj )
        {
            if( this == obj )
            {
                return true;
            }
            if( ( obj == null ) || ( obj.GetType() != this.GetType() ) )
            {
                return false;
            }

            OpusMNev p = (OpusMNev)obj;

            // Equals uses key
            return ( this.m_mk_rend == p.MkRend );
        }

        /// <summary>
        /// Since 27 * 57 = 1539, the result is 1539 times the key: key 2 gives 3078 and key 0 gives
        /// 0. The multiplication wraps silently on overflow under C#'s default unchecked
        /// arithmetic, and because only the key is used the hash stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 * hash * m_mk_rend.GetHashCode();
            return hash;
        }
    }
}
