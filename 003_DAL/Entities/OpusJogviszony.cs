/*
 * Holds one Opus record as a serializable plain object. It carries integer keys and counters, a
 * link to an OpusTorzs instance, and a set of text codes and dates, each exposed through a virtual
 * get/set property that does no checking. The parameterless constructor puts every value into a
 * known default, and the full constructor chains to it before overwriting the scalar fields.
 * Identity rests on m_jogv_az alone: Equals and GetHashCode both derive from it and from the
 * runtime type, so instances act as keys in hash-based collections by that number.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Entity class for Opus employment relationship details
    /// </summary>
    [Serializable]
    public class OpusJogviszony : EntityBase
    {
        /// <summary>
        /// Sole field read by Equals and GetHashCode, so instances with the same value here compare
        /// equal even when every other field differs.
        /// </summary>
        private Int32 m_jogv_az;            //identifier-property
        private Int32 m_tetelsz_j;          
        private Int32 m_ber_azon;

        /// <summary>
        /// Related OpusTorzs object; neither constructor sets it, so it stays null until the
        /// OpusTorzs property is assigned.
        /// </summary>
        private OpusTorzs m_OpusTorzs;

        /// <summary>
        /// Dates such as this one, m_mg_dat and m_tbig_datum are held as plain text; nothing in
        /// this class parses, formats or checks them.
        /// </summary>
        private String m_jogv_tol;          //Jogviszony sztartdátuma
        private String m_jogv_ig;           //Jogiszony végdátuma
        private String m_m_kod;             //Munkahely
        private String m_munk_kod;          //TEOR'98 kód
        private String m_jgvf_kod;          //Jogviszony fo kód
        private String m_jogv_kod;          //Jogviszony kód
        private String m_aktualis;          //Aktualitás
        private String m_szamf;             //Szamfejt
        private String m_kk_most;           //Nem érdekel
        private String m_feor;
        private Int32 m_b_sz_ev;            //Nem érdekel
        private Int32 m_felh_napok;         //Legutóbb felhasználatlan szabadság évek száma
        private String m_tan_besz;          //Jogviszony beosztás
        private String m_jogv_jelleg;       //Jogviszony jellege
        private String m_torzssz;           //nem érdekel
        private String m_javitva;           //Adatok pontosítása
        private String m_tb_trsz;           //nem érdekel
        private String m_mg;                //nem érdekel
        private String m_mg_dat;            //nem érdekel
        private Int32 m_tbig_kiad;          //nem érdekel
        private String m_tbig_datum;        //nem érdekel

        /// <summary>
        /// Starts every string at string.Empty, every number at 0 and the OpusTorzs link at null,
        /// so a new instance returns no null text until a caller assigns one.
        /// </summary>
        public OpusJogviszony()
        {
            m_jogv_az = 0;
            m_tetelsz_j = 0;
            m_ber_azon = 0;

            m_OpusTorzs = null;

            m_jogv_tol = string.Empty;
            m_jogv_ig = string.Empty;
            m_m_kod = string.Empty;
            m_munk_kod = string.Empty;
            m_jgvf_kod = string.Empty;
            m_jogv_kod = string.Empty;
            m_aktualis = string.Empty;
            m_szamf = string.Empty;
            m_kk_most = string.Empty;
            m_feor = string.Empty;
            m_b_sz_ev = 0;
            m_felh_napok = 0;
            m_tan_besz = string.Empty;
            m_jogv_jelleg = string.Empty;
            m_torzssz = string.Empty;
            m_javitva = string.Empty;
            m_tb_trsz = string.Empty;
            m_mg = string.Empty;
            m_mg_dat = string.Empty;
            m_tbig_kiad = 0;
            m_tbig_datum = string.Empty;
            }

        /// <summary>
        /// Runs the parameterless constructor first, then overwrites all 24 scalar fields in
        /// declaration order, while the OpusTorzs link keeps its null default. A null string
        /// argument replaces the empty default with null, and no argument is validated.
        /// </summary>
        public OpusJogviszony( 
            Int32 jogv_az,          //identifier-property
            Int32 tetelsz_j,          
            Int32 ber_azon,
            String jogv_tol,        
            String jogv_ig,         
            String m_kod,       
            String munk_kod,    
            String jgvf_kod,    
            String jogv_kod,    
            String aktualis,    
            String szamf,       
            String kk_most,     
            String feor,
            Int32 b_sz_ev,      
            Int32 felh_napok,   
            String tan_besz,    
            String jogv_jelleg, 
            String torzssz,     
            String javitva,        
            String tb_trsz,     
            String mg,          
            String mg_dat,      
            Int32 tbig_kiad,    
            String tbig_datum)
            : this()
        {
            this.m_jogv_az = jogv_az;
            this.m_tetelsz_j = tetelsz_j;
            this.m_ber_azon = ber_azon;
            this.m_jogv_tol = jogv_tol;
            this.m_jogv_ig = jogv_ig;
            this.m_m_kod = m_kod;
            this.m_munk_kod = munk_kod;
            this.m_jgvf_kod = jgvf_kod;
            this.m_jogv_kod = jogv_kod;
            this.m_aktualis = aktualis;
            this.m_szamf = szamf;
            this.m_kk_most = kk_most;
            this.m_feor = feor;
            this.m_b_sz_ev = b_sz_ev;
            this.m_felh_napok = felh_napok;
            this.m_tan_besz = tan_besz;
            this.m_jogv_jelleg = jogv_jelleg;
            this.m_torzssz = torzssz;
            this.m_javitva = javitva;
            this.m_tb_trsz = tb_trsz;
            this.m_mg = mg;
            this.m_mg_dat = mg_dat;
            this.m_tbig_kiad = tbig_kiad;
            this.m_tbig_datum = tbig_datum;
        }

        /// <summary>
        /// Changing this key while the instance sits in a HashSet or serves as a Dictionary key
        /// changes its hash code, so that collection can no longer find it.
        /// </summary>
        public virtual Int32 JogvAz
        {
            get { return m_jogv_az; }
            set { m_jogv_az = value; }
        }

        public virtual Int32 TetelszJ
        {
            get { return m_tetelsz_j; }
            set { m_tetelsz_j = value; }
        }

        public virtual Int32 BerAzon
        {
            get { return m_ber_azon; }
            set { m_ber_azon = value; }
        }

        /// <summary>
        /// Only way to attach the related OpusTorzs; assigning null detaches it again.
        /// </summary>
        public virtual OpusTorzs OpusTorzs
        {
            get { return m_OpusTorzs; }
            set { m_OpusTorzs = value; }
        }

        public virtual String JogvTol
        {
            get { return m_jogv_tol; }
            set { m_jogv_tol = value; }
        }

        public virtual String JogvIg
        {
            get { return m_jogv_ig; }
            set { m_jogv_ig = value; }
        }

        public virtual String MKod
        {
            get { return m_m_kod; }
            set { m_m_kod = value; }
        }

        public virtual String MunkKod
        {
            get { return m_munk_kod; }
            set { m_munk_kod = value; }
        }

        public virtual String JgvfKod
        {
            get { return m_jgvf_kod; }
            set { m_jgvf_kod = value; }
        }

        public virtual String JogvKod
        {
            get { return m_jogv_kod; }
            set { m_jogv_kod = value; }
        }

        public virtual String Aktualis
        {
            get { return m_aktualis; }
            set { m_aktualis = value; }
        }

        public virtual String Szamf
        {
            get { return m_szamf; }
            set { m_szamf = value; }
        }

        public virtual String KkMost
        {
            get { return m_kk_most; }
            set { m_kk_most = value; }
        }

        public virtual String Feor
        {
            get { return m_feor; }
            set { m_feor = value; }
        }

        public virtual Int32 BSzEv
        {
            get { return m_b_sz_ev; }
            set { m_b_sz_ev = value; }
        }

        public virtual Int32 FelhNapok
        {
            get { return m_felh_napok; }
            set { m_felh_napok = value; }
        }

        public virtual String TanBesz
        {
            get { return m_tan_besz; }
            set { m_tan_besz = value; }
        }

        public virtual String JogvJelleg
        {
            get { return m_jogv_jelleg; }
            set { m_jogv_jelleg = value; }
        }

        public virtual String Torzssz
        {
            get { return m_torzssz; }
            set { m_torzssz = value; }
        }

        public virtual String Javitva
        {
            get { return m_javitva; }
            set { m_javitva = value; }
        }

        public virtual String TbTrsz
        {
            get { return m_tb_trsz; }
            set { m_tb_trsz = value; }
        }

        public virtual String Mg
        {
            get { return m_mg; }
            set { m_mg = value; }
        }

        public virtual String MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }

        public virtual Int32 TbigKiad
        {
            get { return m_tbig_kiad; }
            set { m_tbig_kiad = value; }
        }

        public virtual String TbigDatum
        {
            get { return m_tbig_datum; }
            set { m_tbig_datum = value; }
        }

        /// <summary>
        /// Equal only when the runtime types match exactly and the m_jogv_az values are the same,
        /// so a subclass instance never equals a base instance with the same key. Two new objects
        /// that both still carry the default key 0 therefore compare equal.
        /// </summary>
        public override bool Equals( object obj )
        {
            if( this == obj )
            {
                return true;
            }
            // Comparing GetType results instead of using an is-test guarantees that the cast below
            // cannot fail.
            if( ( obj == null ) || ( obj.GetType() != this.GetType() ) )
            {
                return false;
            }

            OpusJogviszony p = (OpusJogviszony)obj;

            return ( this.m_jogv_az == p.m_jogv_az );
        }

        public override int GetHashCode()
        {
            // XORs the hash of the full type name with the key; Int32.GetHashCode returns the
            // value itself, so key 5 yields nameHash ^ 5. Objects that are equal share both type
            // and key, so they always get the same hash, as Equals requires.
            return this.GetType().FullName.GetHashCode() ^ m_jogv_az.GetHashCode();
        }
    }
}
