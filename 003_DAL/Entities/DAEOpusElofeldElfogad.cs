/*
 * Holds a record with an integer Id, an Elfogadva string, Mg and MgDat strings and an EfxAzon
 * integer. Unlike the Id-keyed entities beside it, equality compares all five fields.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable()]
    public class OpusElofeldElfogad : EntityBase
    {
        #region Public Properties
        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public virtual string Elfogadva
        {
            get { return m_elfogadva; }
            set { m_elfogadva = value; }
        }

        public virtual string Mg
        {
            get { return m_mg; }
            set { m_mg = value; }
        }

        public virtual string MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }

        public virtual int EfxAzon
        {
            get { return m_efxAzon; }
            set { m_efxAzon = value; }
        }
        #endregion

        #region Private Fields

        private int m_id;
        private string m_elfogadva;
        private string m_mg;
        private string m_mg_dat;
        private int m_efxAzon;

        #endregion

        #region Constructor, Destructor

        public OpusElofeldElfogad()
        {
            m_id = 0;
            // Elfogadva starts as "N", while the other strings start empty and the integers at 0.
            m_elfogadva = "N";
            m_mg = string.Empty;
            m_mg_dat = string.Empty;
            m_efxAzon = 0;
        }

        public OpusElofeldElfogad(int id,
            string elfogadva,
            string mg,
            string mg_dat,
            int efxAzon) : this()
        {
            m_id = id;
            m_elfogadva = elfogadva;
            m_mg = mg;
            m_mg_dat = mg_dat;
            m_efxAzon = efxAzon;
        }
        #endregion

                #region Equals Members

        /// <summary>
        /// Matches on reference equality, otherwise needs the same runtime type and equal values in
        /// all five fields; the static string.Equals used here is ordinal and case-sensitive and
        /// treats two nulls as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if ((obj == null) || (obj.GetType() != this.GetType()))
            {
                return false;
            }

            OpusElofeldElfogad opusElofeldElfogad = (OpusElofeldElfogad)obj;
            return (opusElofeldElfogad.m_id == this.m_id)
                && string.Equals(opusElofeldElfogad.m_elfogadva, this.m_elfogadva)
                && string.Equals(opusElofeldElfogad.m_mg, this.m_mg)
                && string.Equals(opusElofeldElfogad.m_mg_dat, this.m_mg_dat)
                && (opusElofeldElfogad.m_efxAzon == this.m_efxAzon);
        }

        #endregion

        #region GetHashCode Members
        /// <summary>
        /// Every instance of one runtime type hashes to the same value, the hash of its full type
        /// name, so equal objects always share a hash; hash sets and dictionaries then tell
        /// instances apart by Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetType().FullName.GetHashCode();
        }
        #endregion
    }
}
