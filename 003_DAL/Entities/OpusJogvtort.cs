namespace VTPortal.DAL.Entities
{
    using System;    
    
    /// <summary>
    /// Data Access Entity for table OpusJogvtort
    /// </summary>
    [Serializable]
    public class OpusJogvtort : EntityBase
    {
        /// <summary>
        /// Identity comes from KeyString: Sorszam, the BerAzon of this parent, and Kezd. The
        /// separate m_berazon field below is not part of it.
        /// </summary>
        private OpusJogviszonyber m_OpusJogviszonyber;
        private OpusAdatKod m_OpusAdatKod;
        private int m_sorszam;
        private int m_berazon;
        private string m_utk_kod;
        private string m_uzem_kod;
        /// <summary>
        /// Not set by either constructor, so it starts false. It takes no part in equality.
        /// </summary>
        private bool m_modified;
        private string m_munkaszam;
        private string m_egyseg_kod;
        private int m_azon_k;
        private string m_mv_idotartama;
        private string m_alk_mod;
        private string m_szerzodes_lejar;
        private string m_kif_hely;
        private int m_berezes;
        private string m_szellemi;
        private string m_feor;
        private string m_kezd;
        private string m_vege;
        private int m_hiv_sorsz;
        private string m_mk_rend;
        private string m_koltsegh;
        private string m_ekod;
        private int m_akod1;
        private int m_akod2;
        private string m_torolt;
        private string m_mg;
        private string m_mg_dat;
        private string m_targyho;
        private string m_tor_ho;
        private string m_mg_tor;
        private string m_tor_dat;
        private string m_feor2;
        private int m_bo_azon;
        private int m_akod3;
        private int m_akod4;
        private int m_akod5;
        private int m_akod6;

        /// <summary>
        /// Default constructor.
        /// Initializes a new instance of the OpusJogvtort class.
        /// </summary>
        public OpusJogvtort() 
        {
            // Strings default to a single space, not String.Empty. A fresh instance therefore has
            // the key string "0|| ".
            m_OpusJogviszonyber = null;
            m_OpusAdatKod = null;
            m_sorszam = 0;
            m_berazon = 0;
            m_utk_kod = " ";
            m_uzem_kod = " ";
            m_munkaszam = " ";
            m_egyseg_kod = " ";
            m_azon_k = 0;
            m_mv_idotartama = " ";
            m_alk_mod = " ";
            m_szerzodes_lejar = " ";
            m_kif_hely = " ";
            m_berezes = 0;
            m_szellemi = " ";
            m_feor = " ";
            m_kezd = " ";
            m_vege = " ";
            m_hiv_sorsz = 0;
            m_mk_rend = " ";
            m_koltsegh = " ";
            m_ekod = " ";
            m_akod1 = 0;
            m_akod2 = 0;
            m_torolt = " ";
            m_mg = " ";
            m_mg_dat = " ";
            m_targyho = " ";
            m_tor_ho = " ";
            m_mg_tor = " ";
            m_tor_dat = " ";
            m_feor2 = " ";
            m_bo_azon = 0;
            m_akod3 = 0;
            m_akod4 = 0;
            m_akod5 = 0;
            m_akod6 = 0;
        }

        /// <summary>
        /// Non-default constructor.
        /// Initializes a new instance of the OpusJogvtort class.
        /// </summary>
        public OpusJogvtort( int sorszam, int berazon, string utk_kod, string uzem_kod, string munkaszam, string egyseg_kod, int azon_k, string mv_idotartama, string alk_mod, string szerzodes_lejar, string kif_hely, int berezes, string szellemi, string feor, string kezd, string vege, int hiv_sorsz, string mk_rend, string koltsegh, string ekod, int akod1, int akod2, string torolt, string mg, string mg_dat, string targyho, string tor_ho, string mg_tor, string tor_dat, string feor2, int bo_azon, int akod3, int akod4, int akod5, int akod6 )
			: this() 
        {
            // This runs after the default constructor, so both navigation references remain null.
            // Until OpusJogviszonyber is assigned, the middle part of KeyString is empty. The
            // berazon argument fills only the BerAzon property, which the key never reads.
            m_sorszam = sorszam;
            m_berazon = berazon;
            m_utk_kod = utk_kod;
            m_uzem_kod = uzem_kod;
            m_munkaszam = munkaszam;
            m_egyseg_kod = egyseg_kod;
            m_azon_k = azon_k;
            m_mv_idotartama = mv_idotartama;
            m_alk_mod = alk_mod;
            m_szerzodes_lejar = szerzodes_lejar;
            m_kif_hely = kif_hely;
            m_berezes = berezes;
            m_szellemi = szellemi;
            m_feor = feor;
            m_kezd = kezd;
            m_vege = vege;
            m_hiv_sorsz = hiv_sorsz;
            m_mk_rend = mk_rend;
            m_koltsegh = koltsegh;
            m_ekod = ekod;
            m_akod1 = akod1;
            m_akod2 = akod2;
            m_torolt = torolt;
            m_mg = mg;
            m_mg_dat = mg_dat;
            m_targyho = targyho;
            m_tor_ho = tor_ho;
            m_mg_tor = mg_tor;
            m_tor_dat = tor_dat;
            m_feor2 = feor2;
            m_bo_azon = bo_azon;
            m_akod3 = akod3;
            m_akod4 = akod4;
            m_akod5 = akod5;
            m_akod6 = akod6;
        }

        /// <summary>
        /// OM_BER_AZON [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual OpusJogviszonyber OpusJogviszonyber { 
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value;}
        } 
        
        /// <summary>
        /// SSZ [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int Sorszam
        { 
            get { return m_sorszam; }
            set { m_sorszam = value;}
        } 
        /// <summary>
        /// BER_AZON [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int BerAzon
        { 
            get { return m_berazon; }
            set { m_berazon = value;}
        }
        /// <summary>
        /// UTK [CHAR(5 BYTE) --> CHAR(5 CHAR)]
        /// </summary>
        public virtual string UtkKod
        { 
            get { return m_utk_kod; }
            set { m_utk_kod = value;}
        }
        /// <summary>
        /// UZEM [CHAR(5 BYTE) --> CHAR(5 CHAR)]
        /// </summary>
        public virtual string UzemKod
        { 
            get { return m_uzem_kod; }
            set { m_uzem_kod = value;}
        }
        /// <summary>
        /// MUNKASZAM [CHAR(20 BYTE) --> CHAR(20 CHAR)]
        /// </summary>
        public virtual string Munkaszam
        { 
            get { return m_munkaszam; }
            set { m_munkaszam = value;}
        }
        /// <summary>
        /// EGYSEG [CHAR(5 BYTE) --> CHAR(80 CHAR)]
        /// </summary>
        public virtual string EgysegKod
        { 
            get { return m_egyseg_kod; }
            set { m_egyseg_kod = value;}
        }
        /// <summary>
        /// AZON_K [NUMBER(19,0) --> NUMBER(19,0)]
        /// </summary>
        public virtual int AzonK
        { 
            get { return m_azon_k; }
            set { m_azon_k = value;}
        }
        /// <summary>
        /// MV_ID_TARTAMA [CHAR(1 BYTE) --> CHAR(1 CHAR)]
        /// </summary>
        public virtual string MvIdotartama
        { 
            get { return m_mv_idotartama; }
            set { m_mv_idotartama = value;}
        }
        /// <summary>
        /// ALK_MOD [CHAR(2 BYTE) --> CHAR(2 CHAR)]
        /// </summary>
        public virtual string AlkMod
        { 
            get { return m_alk_mod; }
            set { m_alk_mod = value;}
        }
        /// <summary>
        /// SZERZODES_LEJAR [CHAR(8 BYTE) --> CHAR(8 CHAR)]
        /// </summary>
        public virtual string SzerzodesLejar
        { 
            get { return m_szerzodes_lejar; }
            set { m_szerzodes_lejar = value;}
        }
        /// <summary>
        /// KIF_HELY [CHAR(3 BYTE) --> CHAR(3 CHAR)]
        /// </summary>
        public virtual string KifHely
        { 
            get { return m_kif_hely; }
            set { m_kif_hely = value;}
        }
        /// <summary>
        /// BEREZES [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int Berezes
        { 
            get { return m_berezes; }
            set { m_berezes = value;}
        }
        /// <summary>
        /// SZELLEMI [CHAR(1 BYTE) --> CHAR(1 CHAR)]
        /// </summary>
        public virtual string Szellemi
        { 
            get { return m_szellemi; }
            set { m_szellemi = value;}
        }
        /// <summary>
        /// FEOR [CHAR(4 BYTE) --> CHAR(4 CHAR)]
        /// </summary>
        public virtual string Feor
        { 
            get { return m_feor; }
            set { m_feor = value;}
        }
        /// <summary>
        /// MUNK_KEZD [CHAR(8 BYTE) --> CHAR(8 CHAR)]
        /// </summary>
        public virtual string Kezd
        { 
            get { return m_kezd; }
            set { m_kezd = value;}
        }
        /// <summary>
        /// MUNK_VEGE [CHAR(8 BYTE) --> CHAR(8 CHAR)]
        /// </summary>
        public virtual string Vege
        { 
            get { return m_vege; }
            set { m_vege = value;}
        }
        /// <summary>
        /// HIV_SORSZ [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int HivSorsz
        { 
            get { return m_hiv_sorsz; }
            set { m_hiv_sorsz = value;}
        }
        /// <summary>
        /// MK_REND [CHAR(4 BYTE) --> CHAR(4 CHAR)]
        /// </summary>
        public virtual string MkRend
        { 
            get { return m_mk_rend; }
            set { m_mk_rend = value;}
        }
        /// <summary>
        /// KOLTSEGH [CHAR(5 BYTE) --> CHAR(5 CHAR)]
        /// </summary>
        public virtual string Koltsegh
        { 
            get { return m_koltsegh; }
            set { m_koltsegh = value;}
        }
        /// <summary>
        /// EKOD [CHAR(5 BYTE) --> CHAR(5 CHAR)]
        /// </summary>
        public virtual string Ekod
        { 
            get { return m_ekod; }
            set { m_ekod = value;}
        }
        /// <summary>
        /// AKOD1 [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int AKOD1
        { 
            get { return m_akod1; }
            set { m_akod1 = value;}
        }
        /// <summary>
        /// AKOD2 [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int AKOD2
        { 
            get { return m_akod2; }
            set { m_akod2 = value;}
        }
        /// <summary>
        /// TOROLT [CHAR(1 BYTE) --> CHAR(1 CHAR)]
        /// </summary>
        public virtual string Torolt
        { 
            get { return m_torolt; }
            set { m_torolt = value;}
        }
        /// <summary>
        /// MG [CHAR(1 BYTE) --> CHAR(1 CHAR)]
        /// </summary>
        public virtual string Mg
        { 
            get { return m_mg; }
            set { m_mg = value;}
        }
        /// <summary>
        /// MG_DAT [CHAR(8 BYTE) --> CHAR(8 CHAR)]
        /// </summary>
        public virtual string MgDat
        { 
            get { return m_mg_dat; }
            set { m_mg_dat = value;}
        }
        /// <summary>
        /// TARGYHO [CHAR(30 BYTE) --> CHAR(30 CHAR)]
        /// </summary>
        public virtual string Targyho
        { 
            get { return m_targyho; }
            set { m_targyho = value;}
        }
        /// <summary>
        /// TOR_HO [CHAR(30 BYTE) --> CHAR(30 CHAR)]
        /// </summary>
        public virtual string TorHo
        { 
            get { return m_tor_ho; }
            set { m_tor_ho = value;}
        }
        /// <summary>
        /// MG_TOR [CHAR(1 BYTE) --> CHAR(1 CHAR)]
        /// </summary>
        public virtual string MgTor
        { 
            get { return m_mg_tor; }
            set { m_mg_tor = value;}
        }
        /// <summary>
        /// TOR_DAT [CHAR(8 BYTE) --> CHAR(8 CHAR)]
        /// </summary>
        public virtual string TorDat
        { 
            get { return m_tor_dat; }
            set { m_tor_dat = value;}
        }
        /// <summary>
        /// FEOR2 [CHAR(4 BYTE) --> CHAR(4 CHAR)]
        /// </summary>
        public virtual string Feor2
        { 
            get { return m_feor2; }
            set { m_feor2 = value;}
        }
        public virtual int BoAzon
        { 
            get { return m_bo_azon; }
            set { m_bo_azon = value;}
        }
        /// <summary>
        /// AKOD3 [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int AKOD3
        { 
            get { return m_akod3; }
            set { m_akod3 = value;}
        }
        /// <summary>
        /// AKOD4 [NUMBER(12,0) --> NUMBER(12,0)]
        /// </summary>
        public virtual int AKOD4
        { 
            get { return m_akod4; }
            set { m_akod4 = value;}
        }
        /// <summary>
        /// AKOD5 [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int AKOD5
        { 
            get { return m_akod5; }
            set { m_akod5 = value;}
        }
        /// <summary>
        /// AKOD6 [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int AKOD6
        { 
            get { return m_akod6; }
            set { m_akod6 = value;}
        }
        /// <summary>
        /// Defaults to false and is ignored by Equals and GetHashCode, so setting it never changes
        /// identity.
        /// </summary>
        public virtual bool ModifiedByImport
        {
            get { return m_modified; }
            set { m_modified = value; }
        }

        /// <summary>
        /// Determines whether the specified OpusJogvtort is equal to the current OpusJogvtort.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            // Requires an exact runtime type match, so a derived-type instance never equals a base
            // instance.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            var next = (OpusJogvtort)obj;
            // Two instances with the same Sorszam, parent BerAzon and Kezd are equal even when
            // every other column differs. Two unlinked instances with the same Sorszam and Kezd
            // are also equal. Kezd is compared as text, so " " and "" are different keys.
            return String.Equals(next.KeyString(), KeyString());
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Consistent with Equals, because both use the same key string. Changing Sorszam,
            // Kezd, the parent reference or the parent's BerAzon while the object is in a hash set
            // or dictionary makes it unfindable.
            return KeyString().GetHashCode();
        }

        private string KeyString()
        {
            // Example: Sorszam 3, parent BerAzon 1200 and Kezd " " give "3|1200| ". With no parent
            // the key is "3|| ", which differs from a parent whose BerAzon is 0 ("3|0| "). The
            // cast to object gives both branches of the conditional a single type. String.Format
            // writes null as empty, so a null Kezd and an empty Kezd produce the same key. The two
            // integer parts cannot contain "|", so the separator keeps keys unambiguous.
            return String.Format("{0}|{1}|{2}",  Sorszam,  this.OpusJogviszonyber == null ? (object)null : this.OpusJogviszonyber.BerAzon, Kezd);
        }
    }
}
