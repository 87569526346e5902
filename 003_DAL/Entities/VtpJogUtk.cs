using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// <b>VTP_JOG_UTK</b> tábla
    /// </summary>
    [Serializable]
    public class VtpJogUtk : EntityBase
    {
        private int m_jog_utk_id;
        private OpusUtk m_utk;
        private VtpUser m_user;
        /// <summary>
        /// The validity bounds are strings, so any ordering or comparison of them is textual unless
        /// a caller parses them.
        /// </summary>
        private String m_jog_kezd;
        private String m_jog_vege;

        /// <summary>
        /// Konstruktor default értékekkel
        /// </summary>
        public VtpJogUtk()
        {
            // References start null and the validity dates start as empty strings, so callers must
            // set OpusUtk and VtpUser before using them.
            m_jog_utk_id = 0;
            m_utk = null;
            m_user = null;
            m_jog_kezd = string.Empty;
            m_jog_vege = string.Empty;
        }
        public VtpJogUtk(int jog_utk_id, OpusUtk utk_kod, VtpUser user_id, String jog_kezd, String jog_vege)
            : this()
        {
            m_jog_utk_id = jog_utk_id;
            m_utk = utk_kod;
            m_user = user_id;
            m_jog_kezd = jog_kezd;
            m_jog_vege = jog_vege;
        }
        /// <value name="JogUtkId">Azonosító</value>
        public virtual int JogUtkId { get { return m_jog_utk_id; } set { m_jog_utk_id = value; } }
        /// <value name="UtkKod">a hozzátartozó Utk</value>
        public virtual OpusUtk OpusUtk { get { return m_utk; } set { m_utk = value; } }
        /// <value name="UserId">a hozzátartozó user idje</value>
        public virtual VtpUser VtpUser { get { return m_user; } set { m_user = value; } }
        /// <value name="JogKezd">mely időponttól jogosult a munkavégzési helyre</value>
        public virtual String JogKezd { get { return m_jog_kezd; } set { m_jog_kezd = value; } }
        /// <value name="JogVege">meddig jogodult a hozzátartozó User</value>
        public virtual String JogVege { get { return m_jog_vege; } set { m_jog_vege = value; } }

        /// <summary>
        /// Overload-ja az Equals-nak.
        /// </summary>
        /// <param name="obj">Az összehasonlítandó object</param>
        /// <returns>Az egyenlőség eredménye</returns>
        public override bool Equals(object obj)
        {
            // ugyan azt az objektumot hasonlítjuk össze
            if (this == obj)
            {
                return true;
            }
            // Ha egy object ures vagy masik ossztaly tipus
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }
            // Only JogUtkId is compared. The UTK, the user and the dates do not take part.
            VtpJogUtk comparedVtpJogUtk = (VtpJogUtk)obj;
            return (comparedVtpJogUtk != null)
                && (this.m_jog_utk_id == comparedVtpJogUtk.JogUtkId);
        }

        /// <summary>
        /// Overload-ja a GetHashCode-nak.
        /// Visszaad egy 32 bites integert,
        /// ami az objektumot identifikálja.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // This multiplies rather than adds, giving hash = 1539 * id. For example, id 2 gives
            // 3078 and id 0 gives 0. Equal ids still give equal hashes, which is what Equals
            // needs.
            hash = 27 * hash * this.m_jog_utk_id.GetHashCode();
            return hash;
        }
    }
}
