using System;
using System.Collections;
using System.Collections.Generic;


namespace VTPortal.DAL.Entities {
	/// <summary>
	/// Munkarend fáljból a munkarend kapcsolatot tartalmazó entitás.
	/// </summary>
	[Serializable]
	public class OpusMKapcs : EntityBase {
		#region Private members

		/// <summary>
		/// Sorszam alone is the identity used by Equals. BerAzon and the parent reference take no
		/// part.
		/// </summary>
		private int m_sorszam;			      // sorszam
		private int m_ber_azon;			      // Alkalmazotti azonosito 
		private int m_mk_rend;	              // Munkarend kodja
		private string m_tipus;			      // Munkarend kapcsolat tipusa
        private string m_erv_kezd;            // A munkarend érvényességének kezdete
        private string m_erv_vege;            // A munkarend érvényességének vége
		private string m_erv_vege2;           // A munkarend érvényességének vége
		private string m_targyho;             // Tárgyhó
		private string m_torolt;		      //	Törölt jelző
		private string m_tor_ho;	          // Törlés hónapja
		private string m_mg_tor;              // Törlés oka
		private string m_tor_dat;             // Törlés dátuma
		private string m_ut_elsz_ho;          // Forrathópusok hónapja ami alapján a Bérfájlt töltöm
		private int m_tor_elsz;			      // Törlésmód 
        private string m_mg;	              // Megjegyzés
        private string m_mg_dat;			  // Megjegyzés szerkesztésének dátuma
        /// <summary>
        /// Neither constructor sets the two references below, so they are null until assigned.
        /// </summary>
        private OpusJogviszonyber m_opusJogviszonyber;  // OpusJogviszonyber
		private OpusMNev m_opusMNev;			        // OpusMNev		
		private IDictionary<string, OpusMunkarend> m_MUNKAREND;	// Munkarend
		#endregion
			

		#region Constructor

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public OpusMKapcs() {
			m_sorszam = 0;
			m_ber_azon = 0;
			m_mk_rend = 0;
			m_tipus = string.Empty;
			m_erv_kezd = string.Empty;
			m_erv_vege = string.Empty;
			m_erv_vege2 = string.Empty;
			m_targyho = string.Empty;
			m_torolt = string.Empty;
			m_tor_ho = string.Empty;
			m_mg_tor = string.Empty;
			m_tor_dat = string.Empty;
			m_ut_elsz_ho = string.Empty;
			m_tor_elsz = 0;
			m_mg = string.Empty;
			m_mg_dat = string.Empty;
			// Created here, so both constructors start with an empty, non-null dictionary. Only
			// the setter can replace it, and it can also set it to null.
			m_MUNKAREND = new Dictionary<string, OpusMunkarend>();			
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="sorszam">Sorszám.</param>
		/// <param name="ber_azon">Alkalmazotti azonosito.</param>
		/// <param name="mk_rend">Munkarend kódja.</param>
		/// <param name="tipus">Munkarend kapcsolat típusa.</param>
		/// <param name="erv_kezd">A munkarend érvényességének kezdete</param>
		/// <param name="erv_vege">A munkarend érvényességének vége/301222 egy rekordon belül ha nincs befejeződött rekord nincs erv_vege mező 301221 van befejeződött</param>
		/// <param name="erv_vege2">A munkarend érvényességének vége</param>
		/// <param name="targyho">Tárgyhó</param>
		/// <param name="torolt">Törölt jelző</param>
		/// <param name="tor_ho">Törlés hónapja</param>
		/// <param name="mg_tor">Oka</param>
		/// <param name="tor_dat">Törlés dátuma</param>
		/// <param name="ut_elsz_ho">Forrás hónapja</param>
		/// <param name="tor_elsz">Törlésmód</param>
        /// <param name="mg">Megjegyzés</param>
        /// <param name="mg_dat">Megjegyzés szerkesztésének dátuma</param>
        public OpusMKapcs(int sorszam, int ber_azon, int mk_rend, string tipus, string erv_kezd, string erv_vege, string erv_vege2, string targyho, string torolt, string tor_ho,
            string mg_tor, string tor_dat, string ut_elsz_ho, int tor_elsz, string mg, string mg_dat) : this() {
			// This runs after the default constructor, so the dictionary already exists and both
			// references are still null. Null strings are stored as passed.
			m_sorszam = sorszam;
			m_ber_azon = ber_azon;
			m_mk_rend = mk_rend;
			m_tipus = tipus;
			m_erv_kezd = erv_kezd;
			m_erv_vege = erv_vege;
			m_erv_vege2 = erv_vege2;
			m_targyho = targyho;
			m_torolt = torolt;
			m_tor_ho = tor_ho;
			m_mg_tor = mg_tor;
			m_tor_dat = tor_dat;
			m_ut_elsz_ho = ut_elsz_ho;
			m_tor_elsz = tor_elsz;
			m_mg = mg;
			m_mg_dat = mg_dat;
		}    
		#endregion


		#region Public properties

		/// <summary>
		/// Sorszám.
		/// </summary>
		public virtual int Sorszam {
			get { return m_sorszam; }
			set { m_sorszam = value; }
		}

		/// <summary>
		/// Alkalmazotti azonosito.
		/// </summary>
		public virtual int BerAzon {
			get { return m_ber_azon; }
			set { m_ber_azon = value; }
		}

		/// <summary>
		/// Munkarend kódja.
		/// </summary>
		public virtual int MkRend {
			get { return m_mk_rend; }
			set { m_mk_rend = value; }
		}

		/// <summary>
		/// Munkarend kapcsolat típusa.
		/// </summary>
		public virtual string Tipus {
			get { return m_tipus; }
			set { m_tipus = value; }		
		}

		/// <summary>
		/// A munkarend érvényességének kezdete.
		/// </summary>
		public virtual string ErvKezd {
			get { return m_erv_kezd; }
			set { m_erv_kezd = value; }
		}

		/// <summary>
		/// A munkarend érvényességének vége
		/// </summary>
		public virtual string ErvVege {
			get { return m_erv_vege; }
			set { m_erv_vege = value; }
		}

		/// <summary>
		/// A munkarend érvényességének vége
		/// </summary>
		public virtual string ErvVege2 {
			get { return m_erv_vege2; }
			set { m_erv_vege2 = value; }
		}

		/// <summary>
		/// Tárgyhó
		/// </summary>
		public virtual string Targyho {
			get { return m_targyho; }
			set { m_targyho = value; }
		}

		/// <summary>
		/// Törölt jelző
		/// </summary>
		public virtual string Torolt {
			get { return m_torolt; }
			set { m_torolt = value; }		
		}

		/// <summary>
		/// Törlés hónapja
		/// </summary>
		public virtual string TorHo {
			get { return m_tor_ho; }
			set { m_tor_ho = value; }
		}

		/// <summary>
		/// Törlés oka
		/// </summary>
		public virtual string MgTor {
			get { return m_mg_tor; }
			set { m_mg_tor = value; }
		}

		/// <summary>
		/// Törlés dátuma
		/// </summary>
		public virtual string TorDat {
			get { return m_tor_dat; }
			set { m_tor_dat = value; }
		}

		/// <summary>
		/// Forrathópusok hónapja ami alapján a Bérfájlt töltöm
		/// </summary>
		public virtual string UtElszHo {
			get { return m_ut_elsz_ho; }
			set { m_ut_elsz_ho = value; }		
		}

		/// <summary>
		/// Törlésmód
		/// </summary>
		public virtual int TorElsz {
			get { return m_tor_elsz; }
			set { m_tor_elsz = value; }		
		}

		/// <summary>
		/// Megjegyzés
		/// </summary>
		public virtual string Mg {
			get { return m_mg; }
			set { m_mg = value; }			
		}

        /// <summary>
        /// Megjegyzés dátuma
        /// </summary>
        public virtual string MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }

        /// <summary>
        /// OpusJogviszonyber.
        /// </summary>
        public virtual OpusJogviszonyber OpusJogviszonyber {
			get { return m_opusJogviszonyber; }
			set { m_opusJogviszonyber = value; }
		}

		/// <summary>
		/// OpusMNev
		/// </summary>
		public virtual OpusMNev OpusMNev {
			get { return m_opusMNev; }
			set { m_opusMNev = value; }
		}

		/// <summary>
		/// Munkarend
		/// </summary>
		public virtual IDictionary<string, OpusMunkarend> OpusMunkarendList {
			get { return m_MUNKAREND; }
			// The setter keeps the caller's dictionary itself, so later changes the caller makes
			// to it show up here.
			set { m_MUNKAREND = value; }
		}
		#endregion


		#region Overrides


        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }
            OpusMKapcs objAsMKapcs = (OpusMKapcs)obj;

		    // Only Sorszam is compared. Links belonging to different employees but sharing a
		    // Sorszam are equal, and all instances with Sorszam 0 are equal to each other.
		    return objAsMKapcs.Sorszam == this.Sorszam;
        }

		public override int GetHashCode() {
		    // The hash depends only on the type, so it stays consistent with Equals even if
		    // Sorszam changes after insertion. Every instance lands in the same bucket, though, so
		    // hash lookups fall back to comparing Sorszam one entry at a time.
		    return GetType().FullName.GetHashCode();
		}
		#endregion
	}
}
