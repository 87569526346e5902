/*
 * Persistent entity linking a VtpUser to an OpusEgyseg for an interval given by the JogKezd and
 * JogVege strings, with an integer Readonly marker. Identity is JogEgysegId alone.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpJogEgyseg : EntityBase
    {
        private int m_jog_egyseg_id;
        /// <summary>
        /// Held as an int, not a bool. The default constructor sets it to 0, and the full
        /// constructor stores whatever value is passed.
        /// </summary>
        private int m_readonly;
        private string m_jog_kezd;
        private string m_jog_vege;
        private OpusEgyseg m_egyseg_kod;
        private VtpUser m_user_id;

        #region Constructors

        /// <summary>
        /// References start null and strings empty, giving an unsaved instance with id 0.
        /// </summary>
        public VtpJogEgyseg()
        {
            this.m_jog_egyseg_id = 0;
            this.m_egyseg_kod = null;
            this.m_user_id = null;
            this.m_jog_kezd = string.Empty;
            this.m_jog_vege = string.Empty;
            this.m_readonly = 0;
        }

        /// <summary>
        /// Runs the default constructor first, then assigns every field from the arguments without
        /// checks.
        /// </summary>
        public VtpJogEgyseg(int jog_egyseg_id, OpusEgyseg egyseg_kod, VtpUser user_id, string jog_kezd, string jog_vege, int varReadonly)
            : this()
        {
            this.m_jog_egyseg_id = jog_egyseg_id;
            this.m_egyseg_kod = egyseg_kod;
            this.m_user_id = user_id;
            this.m_jog_kezd = jog_kezd;
            this.m_jog_vege = jog_vege;
            this.m_readonly = varReadonly;
        }

        #endregion

        #region Properties

        public virtual int JogEgysegId
        {
            get { return m_jog_egyseg_id; }
            set { m_jog_egyseg_id = value; }
        }

        public virtual int Readonly
        {
            get { return m_readonly; }
            set { m_readonly = value; }
        }

        /// <summary>
        /// Backed by m_egyseg_kod, which holds the OpusEgyseg entity itself rather than a code
        /// value.
        /// </summary>
        public virtual OpusEgyseg OpusEgyseg
        {
            get { return m_egyseg_kod; }
            set { m_egyseg_kod = value; }
        }

        /// <summary>
        /// m_user_id holds the VtpUser object, not a number.
        /// </summary>
        public virtual VtpUser VtpUser
        {
            get { return m_user_id; }
            set { m_user_id = value; }
        }

        public virtual string JogKezd
        {
            get { return m_jog_kezd; }
            set { this.m_jog_kezd = value; }
        }

        public virtual string JogVege
        {
            get { return m_jog_vege; }
            set { this.m_jog_vege = value; }
        }

        #endregion

        #region Overrided Equals and GetHashCode methods

        /// <summary>
        /// Equality needs the same runtime type and the same JogEgysegId, so all unsaved instances
        /// at id 0 compare equal.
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

            VtpJogEgyseg o = (VtpJogEgyseg)obj;
            return (o != null) && (this.m_jog_egyseg_id == o.JogEgysegId);
        }

        /// <summary>
        /// The hash is 1539 * JogEgysegId, so 10 gives 15390.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 * hash * m_jog_egyseg_id.GetHashCode();
            return hash;
        }

        #endregion
    }
}
