using System;
using VTPortal.DAL;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Object representation for table OPUS_ADAT_KOD.
	/// </summary>
    [Serializable]
	public class OpusAdatKod : EntityBase
	{
		#region Variables
		
		private int m_adat_kod;
		private int m_adat_csoport;
		private string m_s_kod;
		private string m_nev;
		private string m_torolheto;
		private string m_erv_kezd;
		private string m_erv_vege;
		private string m_torolt;
		private string m_mg;
		private string m_mg_dat;
		private string m_targyho;
		private string m_mg_tor;
		private string m_tor_dat;
		private string m_tor_ho;
	    private OpusJogvtort m_opusJogvtort;
		#endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public OpusAdatKod()
		{
			// Strings start as a single space, not empty, so a fresh instance never equals
			// string.Empty in its text fields; the navigation field stays null.
			m_adat_kod = 0;
			m_adat_csoport = 0;
			m_s_kod = " ";
			m_nev = " ";
			m_torolheto = " ";
			m_erv_kezd = " ";
			m_erv_vege = " ";
			m_torolt = " ";
			m_mg = " ";
			m_mg_dat = " ";
			m_targyho = " ";
			m_mg_tor = " ";
			m_tor_dat = " ";
			m_tor_ho = " ";
            m_opusJogvtort = null;
      
	}

		/// <summary>
		/// Minimal constructor
		/// </summary>
		public OpusAdatKod(int adat_kod, int adat_csoport, string s_kod, string nev, string torolheto, string erv_kezd, string erv_vege, string torolt, string mg, string mg_dat, string targyho, string mg_tor, string tor_dat, string tor_ho) : this()
		{
			// Sets every column field from the arguments; m_opusJogvtort keeps the null from the
			// default constructor.
			m_adat_kod = adat_kod;
			m_adat_csoport = adat_csoport;
			m_s_kod = s_kod;
			m_nev = nev;
			m_torolheto = torolheto;
			m_erv_kezd = erv_kezd;
			m_erv_vege = erv_vege;
			m_torolt = torolt;
			m_mg = mg;
			m_mg_dat = mg_dat;
			m_targyho = targyho;
			m_mg_tor = mg_tor;
			m_tor_dat = tor_dat;
			m_tor_ho = tor_ho;
		}

        #region Properties
				
		
		/// <summary>
		/// ADAT_KOD
		/// </summary>
		public virtual int AdatKod
		{
			get { return m_adat_kod; }
			set { m_adat_kod = value; }
		}
				/// <summary>
		/// ADAT_CSOPORT
		/// </summary>
		public virtual int AdatCsoport
		{
			get { return m_adat_csoport; }
			set { m_adat_csoport = value; }
		}
				/// <summary>
		/// S_KOD
		/// </summary>
		public virtual string SKod
		{
			get { return m_s_kod; }
			set { m_s_kod = value; }
		}
				/// <summary>
		/// NEV
		/// </summary>
		public virtual string Nev
		{
			get { return m_nev; }
			set { m_nev = value; }
		}
				/// <summary>
		/// TOROLHETO
		/// </summary>
		public virtual string Torolheto
		{
			get { return m_torolheto; }
			set { m_torolheto = value; }
		}
				/// <summary>
		/// ERV_KEZD
		/// </summary>
		public virtual string ErvKezd
		{
			get { return m_erv_kezd; }
			set { m_erv_kezd = value; }
		}
				/// <summary>
		/// ERV_VEGE
		/// </summary>
		public virtual string ErvVege
		{
			get { return m_erv_vege; }
			set { m_erv_vege = value; }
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
		/// TARGYHO
		/// </summary>
		public virtual string Targyho
		{
			get { return m_targyho; }
			set { m_targyho = value; }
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
		/// TOR_HO
		/// </summary>
		public virtual string TorHo
		{
			get { return m_tor_ho; }
			set { m_tor_ho = value; }
		}
		#endregion

        #region Equals and GetHashCode implementation

        /// <summary>
        /// Local implementation of Equals based on unique value members
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only AdatKod decides equality; AdatCsoport and the validity and deletion fields are
            // ignored.
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
              OpusAdatKod castObj = (OpusAdatKod)obj; 
              return (castObj != null) &&
                (this.AdatKod == castObj.AdatKod);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// integer / A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            // Reduces to 391 * AdatKod; for example, AdatKod 4 gives 1564, and AdatKod 0 gives 0.
            // Equal AdatKod values always hash alike, matching Equals.
            int hash = 17;
              hash = 23 * hash * this.AdatKod.GetHashCode();
              return hash;
        }
        #endregion
    }
}
