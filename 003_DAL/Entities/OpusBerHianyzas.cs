namespace VTPortal.DAL.Entities
{
    using System;    
    
    /// <summary>
    /// Data Access Entity for table OpusBerHianyzas
    /// </summary>
    [Serializable]
    public class OpusBerHianyzas : EntityBase
    {
        /// <summary>
        /// The navigation field stays null from both constructors until it is set or loaded.
        /// </summary>
        private OpusJogviszonyber m_OpusJogviszonyber;
        private int m_sorszam;
        private int m_berazon;
        private int m_azon_k;
        private string m_hi_oka;
        private string m_h_kezd;
        private string m_h_vege;
        private string m_targyho;
        private string m_torolt;
        private string m_tor_ho;
        private string m_mg;
        private string m_mg_dat;
        private string m_mg_tor;
        private string m_tor_dat;
        private int m_tor_elsz;
        private string m_UtkKod;
        private string m_UzemKod;
        private string m_Munkaszam;
        private string m_EgysegKod;
        private float m_HiOra;
        private int m_HiMnap;
        private float m_HiSzamMnap;
        private string m_HiKezdHo;
        private int m_ModStatusz;

        /// <summary>
        /// Default constructor.
        /// Initializes a new instance of the OpusBerHianyzas class.
        /// </summary>
        public OpusBerHianyzas() 
        {
            m_OpusJogviszonyber = null;
            m_sorszam = 0;
            m_berazon = 0;
            m_azon_k = 0;
            m_hi_oka = String.Empty;
            m_h_kezd = String.Empty;
            m_h_vege = String.Empty;
            m_targyho = String.Empty;
            m_torolt = String.Empty;
            m_tor_ho = String.Empty;
            m_mg = String.Empty;
            m_mg_dat = String.Empty;
            m_mg_tor = String.Empty;
            m_tor_dat = String.Empty;
            m_tor_elsz = 0;
            // The chained assignment gives all five code strings the same empty value; unlike
            // OpusAdatKod, text fields here start empty, not as a space.
            m_UtkKod = m_UzemKod = m_Munkaszam = m_HiKezdHo = m_EgysegKod = string.Empty;
            // m_HiMnap is assigned 0 first, and that int value then feeds the float m_HiOra.
            m_HiOra = m_HiMnap = 0;
            m_HiSzamMnap = 0;
            m_ModStatusz = 0;

        }

        /// <summary>
        /// Non-default constructor.
        /// Initializes a new instance of the OpusBerHianyzas class.
        /// </summary>
        public OpusBerHianyzas( int sorszam, int berazon, int azon_k, string hi_oka, string h_kezd, string h_vege, string targyho, string torolt, string tor_ho, string mg, string mg_dat, string mg_tor, string tor_dat, int tor_elsz )
			: this() 
        {
            // Sets only the earlier columns; the location codes, HiOra, HiMnap, HiSzamMnap,
            // HiKezdHo and ModStatusz keep the defaults from this().
            m_sorszam = sorszam;
            m_berazon = berazon;
            m_azon_k = azon_k;
            m_hi_oka = hi_oka;
            m_h_kezd = h_kezd;
            m_h_vege = h_vege;
            m_targyho = targyho;
            m_torolt = torolt;
            m_tor_ho = tor_ho;
            m_mg = mg;
            m_mg_dat = mg_dat;
            m_mg_tor = mg_tor;
            m_tor_dat = tor_dat;
            m_tor_elsz = tor_elsz;
        }

        /// <summary>
        /// OM_BER_AZON [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual OpusJogviszonyber OpusJogviszonyber { 
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value;}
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
        /// SSZ [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int Sorszam
        { 
            get { return m_sorszam; }
            set { m_sorszam = value;}
        }
        /// <summary>
        /// AZON_K [NUMBER(19,0) --> NUMBER(19,0)]
        /// </summary>
        public virtual int AzonK
        { 
            // Stored as int, so values above int.MaxValue cannot be held here.
            get { return m_azon_k; }
            set { m_azon_k = value;}
        }
        /// <summary>
        /// HI_OKA [CHAR(1 BYTE) --> CHAR(1 CHAR)]
        /// </summary>
        public virtual string HiOka
        { 
            get { return m_hi_oka; }
            set { m_hi_oka = value;}
        }
        /// <summary>
        /// H_KEZD [CHAR(8 BYTE) --> CHAR(8 CHAR)]
        /// </summary>
        public virtual string HKezd
        { 
            get { return m_h_kezd; }
            set { m_h_kezd = value;}
        }
        /// <summary>
        /// H_VEGE [CHAR(8 BYTE) --> CHAR(8 CHAR)]
        /// </summary>
        public virtual string HVege
        { 
            get { return m_h_vege; }
            set { m_h_vege = value;}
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
        /// TOROLT [CHAR(1 BYTE) --> CHAR(1 CHAR)]
        /// </summary>
        public virtual string Torolt
        { 
            get { return m_torolt; }
            set { m_torolt = value;}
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
        /// TOR_ELSZ [NUMBER(9,0) --> NUMBER(9,0)]
        /// </summary>
        public virtual int TorElsz
        { 
            get { return m_tor_elsz; }
            set { m_tor_elsz = value;}
        }
        /// <summary>
        /// UTK [CHAR(5 BYTE) --> CHAR(5 CHAR)]
        /// </summary>
        public virtual string UtkKod
        { 
            get { return m_UtkKod; }
            set { m_UtkKod = value;}
        }
        /// <summary>
        /// UZEM [CHAR(5 BYTE) --> CHAR(5 CHAR)]
        /// </summary>
        public virtual string UzemKod
        { 
            get { return m_UzemKod; }
            set { m_UzemKod = value;}
        }
        
        /// <summary>
        /// MUNKASZAM [CHAR(20 BYTE) --> CHAR(20 CHAR)]
        /// </summary>
        public virtual string Munkaszam
        { 
            get { return m_Munkaszam; }
            set { m_Munkaszam = value; }
        }
        /// <summary>
        /// EGYSEG [CHAR(5 BYTE) --> CHAR(80 CHAR)]
        /// </summary>
        public virtual string EgysegKod
        { 
            get { return m_EgysegKod; }
            set { m_EgysegKod = value; }
        }

        /// <summary>
        /// HI_ORA
        /// </summary>
        public virtual float HiOra
        { 
            get { return m_HiOra; }
            set { m_HiOra = value; }
        }
        /// <summary>
        /// HI_M_NAP
        /// </summary>
        public virtual int HiMnap
        { 
            get { return m_HiMnap; }
            set { m_HiMnap = value; }
        }
        /// <summary>
        /// HI_SZAM_M_NAP
        /// </summary>
        public virtual float HiSzamMnap
        { 
            get { return m_HiSzamMnap; }
            set { m_HiSzamMnap = value; }
        }
        /// <summary>
        /// HI_KEZD_HO
        /// </summary>
        public virtual string HiKezdHo
        { 
            get { return m_HiKezdHo; }
            set { m_HiKezdHo = value; }
        }

        public virtual int ModStatusz
        {
            get { return m_ModStatusz; }
            set { m_ModStatusz = value; }
        }

        /// <summary>
        /// Determines whether the specified OpusBerHianyzas is equal to the current OpusBerHianyzas.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            // Identity is the pair Sorszam and BerAzon; AzonK and the dates do not take part.
            var next = (OpusBerHianyzas)obj;
            return next.m_sorszam == m_sorszam && next.m_berazon == m_berazon;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets large Sorszam values wrap instead of throwing in a checked build. For
            // example, Sorszam 2 and BerAzon 100 give 794 ^ 100 = 894.
            unchecked
            {
                return (m_sorszam * 397) ^ m_berazon;
            }
        }
    }
}
