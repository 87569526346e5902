/*
 * Holds one record of table OPUS_TORZSBER in 36 mutable fields: 34 strings and two ints, each read
 * and written through a plain virtual property with no checks. Construction either fills every
 * field with a default (0 for ints, a single space for strings) or, through the long constructor,
 * applies those defaults and then replaces all of them with the caller's values. Identity rests on
 * AzonK alone. Equals and GetHashCode read only that value, so every other field can differ
 * between two instances that compare equal.
 */
using System;
using VTPortal.DAL;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Object representation for table OPUS_TORZSBER.
	/// </summary>
    [Serializable]
	public class OpusTorzsber : EntityBase
	{
		#region Variables
		
		/// <summary>
		/// Key field and the only value Equals and GetHashCode read; it stays 0 until a constructor
		/// argument or the AzonK setter replaces it.
		/// </summary>
		private int m_azon_k;
		private string m_mnyp_kod;
		private string m_titulus;
		private string m_megszolitas;
		private string m_leany_nev;
		private string m_szul_hely;
		private string m_allampolg;
		private string m_szem_igsz;
		private string m_id_irsz;
		private string m_id_varos;
		private string m_id_cim;
		private string m_tart_hely;
		private string m_lakas_tel;
		private string m_adoszam;
		private string m_keokh;
		private string m_utlevel_szam;
		private string m_hiv_szszama;
		private string m_csaladi_allapot;
		private string m_nyugd_tsz;
		private string m_nykorhatar;
		private string m_munkakonyv_szam;
		private string m_mnyp_szamla;
		/// <summary>
		/// One of the two int fields; unlike the string fields, its default is 0 rather than a
		/// space.
		/// </summary>
		private int m_valtozott;
		private string m_k_nev;
		private string m_v_nev;
		private string m_mnyp_kezd;
		private string m_elozonev;
		private string m_kozternev;
		private string m_kozterjel;
		private string m_hazszam;
		private string m_epulet;
		private string m_lepcsohaz;
		private string m_emelet;
		private string m_ajto;
		private string m_ir_szam_kulf;
		private string m_e_mail;
		
		#endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public OpusTorzsber()
		{
			// Strings start as a single space rather than null, so a freshly built instance
			// returns " " from every string property and 0 from AzonK and Valtozott.
			m_azon_k = 0;
			m_mnyp_kod = " ";
			m_titulus = " ";
			m_megszolitas = " ";
			m_leany_nev = " ";
			m_szul_hely = " ";
			m_allampolg = " ";
			m_szem_igsz = " ";
			m_id_irsz = " ";
			m_id_varos = " ";
			m_id_cim = " ";
			m_tart_hely = " ";
			m_lakas_tel = " ";
			m_adoszam = " ";
			m_keokh = " ";
			m_utlevel_szam = " ";
			m_hiv_szszama = " ";
			m_csaladi_allapot = " ";
			m_nyugd_tsz = " ";
			m_nykorhatar = " ";
			m_munkakonyv_szam = " ";
			m_mnyp_szamla = " ";
			m_valtozott = 0;
			m_k_nev = " ";
			m_v_nev = " ";
			m_mnyp_kezd = " ";
			m_elozonev = " ";
			m_kozternev = " ";
			m_kozterjel = " ";
			m_hazszam = " ";
			m_epulet = " ";
			m_lepcsohaz = " ";
			m_emelet = " ";
			m_ajto = " ";
			m_ir_szam_kulf = " ";
			m_e_mail = " ";
		}

		/// <summary>
		/// Minimal constructor
		/// </summary>
		public OpusTorzsber(int azon_k, string mnyp_kod, string titulus, string megszolitas, string leany_nev, string szul_hely, string allampolg, string szem_igsz, string id_irsz, string id_varos, string id_cim, string tart_hely, string lakas_tel, string adoszam, string keokh, string utlevel_szam, string hiv_szszama, string csaladi_allapot, string nyugd_tsz, string nykorhatar, string munkakonyv_szam, string mnyp_szamla, int valtozott, string k_nev, string v_nev, string mnyp_kezd, string elozonev, string kozternev, string kozterjel, string hazszam, string epulet, string lepcsohaz, string emelet, string ajto, string ir_szam_kulf, string e_mail) : this()
		{
			// This runs after this() has set the defaults and then overwrites every field in
			// parameter order, so none of the defaults survive. A null argument is stored as null
			// and is not turned back into a space.
			m_azon_k = azon_k;
			m_mnyp_kod = mnyp_kod;
			m_titulus = titulus;
			m_megszolitas = megszolitas;
			m_leany_nev = leany_nev;
			m_szul_hely = szul_hely;
			m_allampolg = allampolg;
			m_szem_igsz = szem_igsz;
			m_id_irsz = id_irsz;
			m_id_varos = id_varos;
			m_id_cim = id_cim;
			m_tart_hely = tart_hely;
			m_lakas_tel = lakas_tel;
			m_adoszam = adoszam;
			m_keokh = keokh;
			m_utlevel_szam = utlevel_szam;
			m_hiv_szszama = hiv_szszama;
			m_csaladi_allapot = csaladi_allapot;
			m_nyugd_tsz = nyugd_tsz;
			m_nykorhatar = nykorhatar;
			m_munkakonyv_szam = munkakonyv_szam;
			m_mnyp_szamla = mnyp_szamla;
			m_valtozott = valtozott;
			m_k_nev = k_nev;
			m_v_nev = v_nev;
			m_mnyp_kezd = mnyp_kezd;
			m_elozonev = elozonev;
			m_kozternev = kozternev;
			m_kozterjel = kozterjel;
			m_hazszam = hazszam;
			m_epulet = epulet;
			m_lepcsohaz = lepcsohaz;
			m_emelet = emelet;
			m_ajto = ajto;
			m_ir_szam_kulf = ir_szam_kulf;
			m_e_mail = e_mail;
		}

        #region Properties
				
		
		/// <summary>
		/// Azonosító
		/// </summary>
		public virtual int AzonK
		{
			// Changing AzonK changes both Equals and GetHashCode, so an instance already stored in
			// a hash-based set or used as a dictionary key will no longer be found under its old
			// hash.
			get { return m_azon_k; }
			set { m_azon_k = value; }
		}
				/// <summary>
		/// mnyp_kod
		/// </summary>
		public virtual string MnypKod
		{
			// Like every property in this class, this reads and writes its field directly with no
			// trimming, length check or null handling, so a setter stores whatever it is given.
			get { return m_mnyp_kod; }
			set { m_mnyp_kod = value; }
		}
				/// <summary>
		/// titulus
		/// </summary>
		public virtual string Titulus
		{
			get { return m_titulus; }
			set { m_titulus = value; }
		}
				/// <summary>
		/// megszolitas
		/// </summary>
		public virtual string Megszolitas
		{
			get { return m_megszolitas; }
			set { m_megszolitas = value; }
		}
				/// <summary>
		/// leany_nev
		/// </summary>
		public virtual string LeanyNev
		{
			get { return m_leany_nev; }
			set { m_leany_nev = value; }
		}
				/// <summary>
		/// szul_hely
		/// </summary>
		public virtual string SzulHely
		{
			get { return m_szul_hely; }
			set { m_szul_hely = value; }
		}
				/// <summary>
		/// allampolg
		/// </summary>
		public virtual string Allampolg
		{
			get { return m_allampolg; }
			set { m_allampolg = value; }
		}
				/// <summary>
		/// szem_igsz
		/// </summary>
		public virtual string SzemIgsz
		{
			get { return m_szem_igsz; }
			set { m_szem_igsz = value; }
		}
				/// <summary>
		/// id_irsz
		/// </summary>
		public virtual string IdIrsz
		{
			get { return m_id_irsz; }
			set { m_id_irsz = value; }
		}
				/// <summary>
		/// id_varos
		/// </summary>
		public virtual string IdVaros
		{
			get { return m_id_varos; }
			set { m_id_varos = value; }
		}
				/// <summary>
		/// id_cim
		/// </summary>
		public virtual string IdCim
		{
			get { return m_id_cim; }
			set { m_id_cim = value; }
		}
				/// <summary>
		/// tart_hely
		/// </summary>
		public virtual string TartHely
		{
			get { return m_tart_hely; }
			set { m_tart_hely = value; }
		}
				/// <summary>
		/// lakas_tel
		/// </summary>
		public virtual string LakasTel
		{
			get { return m_lakas_tel; }
			set { m_lakas_tel = value; }
		}
				/// <summary>
		/// adoszam
		/// </summary>
		public virtual string Adoszam
		{
			get { return m_adoszam; }
			set { m_adoszam = value; }
		}
				/// <summary>
		/// keokh
		/// </summary>
		public virtual string Keokh
		{
			get { return m_keokh; }
			set { m_keokh = value; }
		}
				/// <summary>
		/// utlevel_szam
		/// </summary>
		public virtual string UtlevelSzam
		{
			get { return m_utlevel_szam; }
			set { m_utlevel_szam = value; }
		}
				/// <summary>
		/// hiv_szszama
		/// </summary>
		public virtual string HivSzszama
		{
			get { return m_hiv_szszama; }
			set { m_hiv_szszama = value; }
		}
				/// <summary>
		/// csaladi_allapot
		/// </summary>
		public virtual string CsaladiAllapot
		{
			get { return m_csaladi_allapot; }
			set { m_csaladi_allapot = value; }
		}
				/// <summary>
		/// nyugd_tsz
		/// </summary>
		public virtual string NyugdTsz
		{
			get { return m_nyugd_tsz; }
			set { m_nyugd_tsz = value; }
		}
				/// <summary>
		/// nykorhatar
		/// </summary>
		public virtual string Nykorhatar
		{
			get { return m_nykorhatar; }
			set { m_nykorhatar = value; }
		}
				/// <summary>
		/// munkakonyv_szam
		/// </summary>
		public virtual string MunkakonyvSzam
		{
			get { return m_munkakonyv_szam; }
			set { m_munkakonyv_szam = value; }
		}
				/// <summary>
		/// mnyp_szamla
		/// </summary>
		public virtual string MnypSzamla
		{
			get { return m_mnyp_szamla; }
			set { m_mnyp_szamla = value; }
		}
				/// <summary>
		/// valtozott
		/// </summary>
		public virtual int Valtozott
		{
			// This is a plain int with no range limit, so any value, negative included, is kept as
			// given.
			get { return m_valtozott; }
			set { m_valtozott = value; }
		}
				/// <summary>
		/// k_nev
		/// </summary>
		public virtual string KNev
		{
			get { return m_k_nev; }
			set { m_k_nev = value; }
		}
				/// <summary>
		/// v_nev
		/// </summary>
		public virtual string VNev
		{
			get { return m_v_nev; }
			set { m_v_nev = value; }
		}
				/// <summary>
		/// mnyp_kezd
		/// </summary>
		public virtual string MnypKezd
		{
			get { return m_mnyp_kezd; }
			set { m_mnyp_kezd = value; }
		}
				/// <summary>
		/// elozonev
		/// </summary>
		public virtual string Elozonev
		{
			get { return m_elozonev; }
			set { m_elozonev = value; }
		}
				/// <summary>
		/// kozternev
		/// </summary>
		public virtual string Kozternev
		{
			get { return m_kozternev; }
			set { m_kozternev = value; }
		}
				/// <summary>
		/// kozterjel
		/// </summary>
		public virtual string Kozterjel
		{
			get { return m_kozterjel; }
			set { m_kozterjel = value; }
		}
				/// <summary>
		/// hazszam
		/// </summary>
		public virtual string Hazszam
		{
			get { return m_hazszam; }
			set { m_hazszam = value; }
		}
				/// <summary>
		/// epulet
		/// </summary>
		public virtual string Epulet
		{
			get { return m_epulet; }
			set { m_epulet = value; }
		}
				/// <summary>
		/// lepcsohaz
		/// </summary>
		public virtual string Lepcsohaz
		{
			get { return m_lepcsohaz; }
			set { m_lepcsohaz = value; }
		}
				/// <summary>
		/// emelet
		/// </summary>
		public virtual string Emelet
		{
			get { return m_emelet; }
			set { m_emelet = value; }
		}
				/// <summary>
		/// ajto
		/// </summary>
		public virtual string Ajto
		{
			get { return m_ajto; }
			set { m_ajto = value; }
		}
				/// <summary>
		/// ir_szam_kulf
		/// </summary>
		public virtual string IrSzamKulf
		{
			get { return m_ir_szam_kulf; }
			set { m_ir_szam_kulf = value; }
		}
				/// <summary>
		/// e_mail
		/// </summary>
		public virtual string EMail
		{
			// The last of the 34 string properties; as with the others, no format check is made on
			// the stored value.
			get { return m_e_mail; }
			set { m_e_mail = value; }
		}
		#endregion

        #region Equals and GetHashCode implementation

        /// <summary>
        /// Local implementation of Equals based on unique value members
        /// </summary>
        public override bool Equals(object obj)
        {
            // The same reference counts as equal at once, without comparing keys.
            if (this == obj) return true;
            // The exact runtime type must match, so an instance of a class derived from
            // OpusTorzsber never equals a plain OpusTorzsber, even with the same AzonK. A null
            // argument is never equal.
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
              OpusTorzsber castObj = (OpusTorzsber)obj; 
              // Only AzonK is compared. Two instances with AzonK 5 are equal even if every name
              // and address field differs, and two default-built instances (both AzonK 0) are
              // equal too.
              return (castObj != null) &&
                (this.AzonK == castObj.AzonK);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// integer / A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash works out to 27 * 57 * AzonK because an int hashes to its own value. For
            // example, AzonK 2 gives 1539 * 2 = 3078, and AzonK 0 gives 0. Equal AzonK values
            // always give equal hashes, which keeps this consistent with Equals.
            int hash = 57;
              // The multiplication runs unchecked by default, so a large AzonK wraps around
              // instead of throwing. For example, AzonK 1,400,000 gives 2,154,600,000, which is
              // past the int maximum and wraps to a negative result.
              hash = 27 * hash * this.AzonK.GetHashCode();
              return hash;
        }
        #endregion
    }
}
