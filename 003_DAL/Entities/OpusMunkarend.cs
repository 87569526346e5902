/*
 * Holds one row of OpusMunkarend data, with an optional link to an OpusMNev, and exposes each
 * column through a virtual property. Both constructors start from the same defaults. NapJellege is
 * worked out on each read from Jelleg rather than stored. Equality and hashing use only Datum, Ev
 * and MkRend, so two instances that agree on those three are treated as the same row whatever
 * their other values.
 */
using System;
using VTPortal.Enums;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Marked serializable so instances can be copied through binary or session serialization
    /// together with the OpusMNev they point to.
    /// </summary>
    [Serializable]
    public class OpusMunkarend : EntityBase
    {
        #region Variables
        /// <summary>
        /// String fields start as empty strings and int fields as zero, never null, unless a caller
        /// assigns null through a setter.
        /// </summary>
        private string m_datum;
        private int m_ev;
        private int m_mkrend;
        private string m_jelleg;
        private int m_ora;
        private string m_targyho;
        private string m_torolt;
        private string m_tor_ho;
        private string m_mg_tor;
        private string m_tor_dat;
        private string m_ut_elsz_ho;
        private string m_ut_mod_ho;
        private int m_tor_elsz;
        private string m_mg;
        private string m_mg_dat;
        private int m_tkod_sorszam;
        /// <summary>
        /// Reference to the related OpusMNev; it starts null and neither constructor sets it, so
        /// callers must assign it through the property.
        /// </summary>
        private OpusMNev m_OpusMNev;
        #endregion

        #region Constructor
        public OpusMunkarend()
        {
            m_datum = string.Empty;
            m_OpusMNev = null;
            m_ev = 0;
            m_mkrend = 0;
            m_jelleg = string.Empty;
            m_ora = 0;
            m_targyho = string.Empty;
            m_torolt = string.Empty;
            m_tor_ho = string.Empty;
            m_mg_tor = string.Empty;
            m_tor_dat = string.Empty;
            m_ut_elsz_ho = string.Empty;
            m_ut_mod_ho = string.Empty;
            m_tor_elsz = 0;
            m_mg = string.Empty;
            m_mg_dat = string.Empty;
            m_tkod_sorszam = 0;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so OpusMNev is null and every other field
        /// is then overwritten by the arguments, which may include null strings.
        /// </summary>
        public OpusMunkarend(string datum, int ev, int mkrend, string jelleg, int ora, string targyho, string torolt, string tor_ho, string mg_tor, string tor_dat, string ut_elsz_ho, string ut_mod_ho, int tor_elsz, string mg, string mg_dat, int tkod_sorszam)
            : this()
        {
            m_datum = datum;
            m_ev = ev;
            m_mkrend = mkrend;
            m_jelleg = jelleg;
            m_ora = ora;
            m_targyho = targyho;
            m_torolt = torolt;
            m_tor_ho = tor_ho;
            m_mg_tor = mg_tor;
            m_tor_dat = tor_dat;
            m_ut_elsz_ho = ut_elsz_ho;
            m_ut_mod_ho = ut_mod_ho;
            m_tor_elsz = tor_elsz;
            m_mg = mg;
            m_mg_dat = mg_dat;
            m_tkod_sorszam = tkod_sorszam;
        }
        #endregion

        #region Properties
        /// <summary>
        /// DATUM
        /// </summary>
        public virtual string Datum
        {
            get { return m_datum; }
            set { m_datum = value; }
        }
        /// <summary>
        /// EV
        /// </summary>
        public virtual int Ev
        {
            get { return m_ev; }
            set { m_ev = value; }
        }
        /// <summary>
        /// MK_REND
        /// </summary>
        public virtual int MkRend
        {
            get { return m_mkrend; }
            set { m_mkrend = value; }
        }
        /// <summary>
        /// JELLEG
        /// </summary>
        public virtual string Jelleg
        {
            get { return m_jelleg; }
            set { m_jelleg = value; }
        }
        /// <summary>
        /// ORA
        /// </summary>
        public virtual int Ora
        {
            get { return m_ora; }
            set { m_ora = value; }
        }
        /// <summary>
        /// TARGYHO
        /// </summary>
        public virtual string Targyho
        {
            get { return m_targyho; }
            set { m_targyho = value; }
        }
        /// <summary>
        /// TOROLT
        /// </summary>
        public virtual string Torolt
        {
            get { return m_torolt; }
            set { m_torolt = value; }
        }
        /// <summary>
        /// TOR_HO
        /// </summary>
        public virtual string TorHo
        {
            get { return m_tor_ho; }
            set { m_tor_ho = value; }
        }
        /// <summary>
        /// MG_TOR
        /// </summary>
        public virtual string MgTor
        {
            get { return m_mg_tor; }
            set { m_mg_tor = value; }
        }
        /// <summary>
        /// TOR_DAT
        /// </summary>
        public virtual string TorDat
        {
            get { return m_tor_dat; }
            set { m_tor_dat = value; }
        }
        /// <summary>
        /// UT_ELSZ_HO
        /// </summary>
        public virtual string UtElszHo
        {
            get { return m_ut_elsz_ho; }
            set { m_ut_elsz_ho = value; }
        }
        /// <summary>
        /// UT_MOD_HO
        /// </summary>
        public virtual string UtModHo
        {
            get { return m_ut_mod_ho; }
            set { m_ut_mod_ho = value; }
        }
        /// <summary>
        /// TOR_ELSZ
        /// </summary>
        public virtual int TorElsz
        {
            get { return m_tor_elsz; }
            set { m_tor_elsz = value; }
        }
        /// <summary>
        /// MG
        /// </summary>
        public virtual string Mg
        {
            get { return m_mg; }
            set { m_mg = value; }
        }
        /// <summary>
        /// MG_DAT
        /// </summary>
        public virtual string MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }
        /// <summary>
        /// TKOD_SORSZAM
        /// </summary>
        public virtual int TkodSorszam
        {
            get { return m_tkod_sorszam; }
            set { m_tkod_sorszam = value; }
        }
        /// <summary>
        /// OpusMNev
        /// </summary>
        public virtual OpusMNev OpusMNev
        {
            get { return m_OpusMNev; }
            set { m_OpusMNev = value; }
        }
        /// <summary>
        /// Day type
        /// </summary>
        public virtual NapJellege NapJellege
        {
            // Read-only and has no backing field: each read passes the current Jelleg string to
            // Helper.StringToNapJellege, so changing Jelleg changes this value at once.
            get { return Helper.StringToNapJellege(m_jelleg); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this) return true;
            // The types must match exactly, so an instance of a subclass, a proxy included, is
            // never equal to a plain OpusMunkarend even when the key fields agree.
            if (obj == null || obj.GetType() != this.GetType()) return false;
            OpusMunkarend cast = (OpusMunkarend)obj;
            // Only the three key fields are compared; the static string.Equals treats two null
            // Datum values as equal.
            return string.Equals(cast.Datum, this.Datum) && cast.Ev == this.Ev && cast.MkRend == this.MkRend;
        }
        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplying by 31 can overflow int; unchecked lets the result wrap instead of
            // throwing when the project builds with overflow checking on.
            unchecked
            {
                // Starts from the type name so that objects of different types with the same key
                // values tend to get different hashes. For example, with a type hash of 1, a Datum
                // hash of 2, Ev 3 and MkRend 4: 1*31+2=33, then 33*31+3=1026, then
                // 1026*31+4=31810.
                int hash = this.GetType().FullName.GetHashCode();
                // The same three fields as in Equals, so equal objects always get equal hashes;
                // changing any of them while the object sits in a hashed collection puts it in the
                // wrong bucket.
                hash = hash * 31 + (this.Datum == null ? 0 : this.Datum.GetHashCode());
                hash = hash * 31 + this.Ev;
                hash = hash * 31 + this.MkRend;
                return hash;
            }
        }
        #endregion
    }
}
