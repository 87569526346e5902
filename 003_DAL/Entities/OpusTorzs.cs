/*
 * Holds one record keyed by AzonK, with a set of string fields and child lists of related records.
 * The two constructors differ in their string defaults. The parameterless one fills every string
 * with a single space, while the one taking azon_k runs it first and then resets those strings to
 * empty. Both start every child list empty. Equals and GetHashCode look only at AzonK, and
 * ToInfoString renders the key and Nev as one fixed-width line.
 */
using System;

namespace VTPortal.DAL.Entities
{ 
    /// <summary>
    /// TORZS tabla entitasa
    /// </summary>
    [Serializable]
    public class OpusTorzs : EntityBase
    {
        /// <summary>
        /// In this composite format, {0,3} right-aligns AzonK in three characters and {1,-20}
        /// left-aligns Nev padded to twenty. So 7 and Abc give TORZS - [  7] Abc followed by
        /// seventeen spaces, and longer values are not cut.
        /// </summary>
        private const string formatString = "TORZS - [{0,3}] {1,-20}";

        private int m_azon_k;
        private string m_taj;
        private string m_szemsz;
        private string m_torzssz;
        private string m_nev;
        private string m_szul_ido;
        private string m_ig_neme;
        private string m_cim;
        private string m_varos;
        private string m_ir_szam;
        private string m_anyj_neve;
        private string m_hazastars;
        private string m_utalas;
        private string m_egyedulallo;
        private string m_foglalt;
        private string m_mg;
        private string m_mg_dat;
        private string m_tb_szul_hely;
        private string m_tb_szul_nev;
        /// <summary>
        /// Every list field here is created empty by the parameterless constructor, which the other
        /// constructor also runs, so a freshly built object never has a null list.
        /// </summary>
        private System.Collections.Generic.IList<OpusJogviszonyber> m_JOGVISZONYBER; // 1 - n referencia
        private System.Collections.Generic.IList<OpusJogviszony> m_JOGVISZONY; // 1 - n referencia
        private System.Collections.Generic.IList<OpusOhTorzs> m_OH_TORZS; // 1 - n referencia
        private System.Collections.Generic.IList<OpusVVezetoDolgozo> m_OPUS_V_VEZETO_DOLGOZO;
        private System.Collections.Generic.IList<OpusVVezetoDolgozo> m_OPUS_V_VEZETO;

        private OpusTorzsber m_torzsber; // 1 - 1 referencia
        /// <summary>
        /// Not set by either constructor, so it is null until the VtpUser setter runs.
        /// </summary>
        private VtpUser m_vtpUser;
        private System.Collections.Generic.IList<OpusSzemelyAdatok> m_OpusSzemelyAdatokList;
        
        /// <summary>
        /// Alapertelmezett konstruktor
        /// </summary>
        public OpusTorzs()
        {
            // Every string starts as a single space here, not as an empty string, so code that
            // tests for empty text will see these fields as filled.
            m_azon_k = 0;
            m_taj = " ";
            m_szemsz = " ";
            m_torzssz = " ";
            m_nev = " ";
            m_szul_ido = " ";
            m_ig_neme = " ";
            m_cim = " ";
            m_varos = " ";
            m_ir_szam = " ";
            m_anyj_neve = " ";
            m_hazastars = " ";
            m_utalas = " ";
            m_egyedulallo = " ";
            m_foglalt = " ";
            m_mg = " ";
            m_mg_dat = " ";
            m_tb_szul_hely = " ";
            m_tb_szul_nev = " ";
            m_JOGVISZONYBER = new System.Collections.Generic.List<OpusJogviszonyber>();
            m_JOGVISZONY = new System.Collections.Generic.List<OpusJogviszony>();
            m_OH_TORZS = new System.Collections.Generic.List<OpusOhTorzs>();
            m_OPUS_V_VEZETO_DOLGOZO = new System.Collections.Generic.List<OpusVVezetoDolgozo>();
            m_OPUS_V_VEZETO = new System.Collections.Generic.List<OpusVVezetoDolgozo>();
            m_OpusSzemelyAdatokList = new System.Collections.Generic.List<OpusSzemelyAdatok>();
        }

        /// <summary>
        /// Runs the parameterless constructor first to create the lists, then stores azon_k and
        /// overwrites the single-space strings with empty ones. As a result, new OpusTorzs(5) and
        /// new OpusTorzs() differ in every string field.
        /// </summary>
        public OpusTorzs(int azon_k)
            : this()
        {
            m_azon_k = azon_k;
            m_taj = string.Empty;
            m_szemsz = string.Empty;
            m_torzssz = string.Empty;
            m_nev = string.Empty;
            m_szul_ido = string.Empty;
            m_ig_neme = string.Empty;
            m_cim = string.Empty;
            m_varos = string.Empty;
            m_ir_szam = string.Empty;
            m_anyj_neve = string.Empty;
            m_hazastars = string.Empty;
            m_utalas = string.Empty;
            m_egyedulallo = string.Empty;
            m_foglalt = string.Empty;
            m_mg = string.Empty;
            m_mg_dat = string.Empty;
            m_tb_szul_hely = string.Empty;
            m_tb_szul_nev = string.Empty;
        }

        /// <summary>
        /// Azonosito
        /// </summary>
        public virtual int AzonK
        {
            // AzonK is the only key that Equals and GetHashCode use. Changing it while the object
            // sits in a hash-based set or dictionary moves its hash and can make the entry
            // unreachable.
            get { return m_azon_k; }
            set { m_azon_k = value; }
        }

        /// <summary>
        /// Torzsszam
        /// </summary>
        public virtual string Taj
        {
            get { return m_taj; }
            set { m_taj = value; }
        }

        /// <summary>
        /// Szemelyi szam
        /// </summary>
        public virtual string Szemsz
        {
            get { return m_szemsz; }
            set { m_szemsz = value; }
        }

        /// <summary>
        /// Torzsszam
        /// </summary>
        public virtual string Torzssz
        {
            get { return m_torzssz; }
            set { m_torzssz = value; }
        }

        /// <summary>
        /// Nev
        /// </summary>
        public virtual string Nev
        {
            get { return m_nev; }
            set { m_nev = value; }
        }

        /// <summary>
        /// Szuletesi ido
        /// </summary>
        public virtual string SzulIdo
        {
            get { return m_szul_ido; }
            set { m_szul_ido = value; }
        }

        /// <summary>
        /// Ferfi / No
        /// </summary>
        public virtual string IgNeme
        {
            get { return m_ig_neme; }
            set { m_ig_neme = value; }
        }

        /// <summary>
        /// Cim
        /// </summary>
        public virtual string Cim
        {
            get { return m_cim; }
            set { m_cim = value; }
        }

        /// <summary>
        /// Varos
        /// </summary>
        public virtual string Varos
        {
            get { return m_varos; }
            set { m_varos = value; }
        }

        /// <summary>
        /// Ir szam
        /// </summary>
        public virtual string IrSzam
        {
            get { return m_ir_szam; }
            set { m_ir_szam = value; }
        }

        /// <summary>
        /// Anyja neve
        /// </summary>
        public virtual string AnyjNeve
        {
            get { return m_anyj_neve; }
            set { m_anyj_neve = value; }
        }

        /// <summary>
        /// Hazastars
        /// </summary>
        public virtual string Hazastars
        {
            get { return m_hazastars; }
            set { m_hazastars = value; }
        }

        /// <summary>
        /// Utalas
        /// </summary>
        public virtual string Utalas
        {
            get { return m_utalas; }
            set { m_utalas = value; }
        }

        /// <summary>
        /// Egyedul
        /// </summary>
        public virtual string Egyedulallo
        {
            get { return m_egyedulallo; }
            set { m_egyedulallo = value; }
        }

        /// <summary>
        /// Foglalt
        /// </summary>
        public virtual string Foglalt
        {
            get { return m_foglalt; }
            set { m_foglalt = value; }
        }

        /// <summary>
        /// Modosito
        /// </summary>
        public virtual string Mg
        {
            get { return m_mg; }
            set { m_mg = value; }
        }

        /// <summary>
        /// Mg dat
        /// </summary>
        public virtual string MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }

        /// <summary>
        /// TB szuletesi hely
        /// </summary>
        public virtual string TbSzulHely
        {
            get { return m_tb_szul_hely; }
            set { m_tb_szul_hely = value; }
        }

        /// <summary>
        /// TB szuletesi nev
        /// </summary>
        public virtual string TbSzulNev
        {
            get { return m_tb_szul_nev; }
            set { m_tb_szul_nev = value; }
        }

        /// <summary>
        /// The getter hands out the live list, so adding to it changes this object. The setter
        /// replaces the list reference as a whole, and a null assigned here is returned as null.
        /// </summary>
        public virtual System.Collections.Generic.IList<OpusJogviszonyber> OpusJogviszonyberList
        {
            get { return m_JOGVISZONYBER; }
            set { m_JOGVISZONYBER = value; }
        }

        public virtual System.Collections.Generic.IList<OpusJogviszony> OpusJogviszonyList
        {
            get { return m_JOGVISZONY; }
            set { m_JOGVISZONY = value; }
        }

        public virtual System.Collections.Generic.IList<OpusOhTorzs> OpusOhTorzsList
        {
            get { return m_OH_TORZS; }
            set { m_OH_TORZS = value; }
        }

        /// <summary>
        /// VTP felhasznalo
        /// </summary>
        public virtual VtpUser VtpUser
        {
            get { return m_vtpUser; }
            set { m_vtpUser = value; }
        }

        public virtual System.Collections.Generic.IList<OpusSzemelyAdatok> OpusSzemelyAdatokList
        {
            get { return m_OpusSzemelyAdatokList; }
            set { m_OpusSzemelyAdatokList = value; }
        }

        /// <summary>
        /// Metódus felülírása ahhoz, hogy helyesen működjön a HashTable
        /// </summary>
        public override bool Equals(object obj)
        {
            // The same reference returns true at once.
            if (this == obj)
                return true;

            // An exact GetType match is required, so a subclass instance is never equal to a plain
            // OpusTorzs.
            if ((obj == null) || (obj.GetType() != GetType()))
                return false;

            OpusTorzs castObj = (OpusTorzs)obj;
            // Only AzonK is compared; Nev, the other strings and the lists are ignored. Two new
            // objects that both still have AzonK 0 are therefore equal.
            return (castObj != null) && (m_azon_k == castObj.AzonK);
        }

        /// <summary>
        /// A fixed seed mixed into every hash; because it is static readonly, it is the same for
        /// all instances.
        /// </summary>
        private static readonly int hash = 1312952179;

        public override int GetHashCode()
        {
            // XOR with AzonK gives equal hashes for equal keys, as Equals needs. AzonK 0 returns
            // the seed unchanged.
            return hash ^ m_azon_k;
        }

        /// <summary>
        /// For bug report
        /// </summary>
        public virtual string ToInfoString()
        {
            // Formats AzonK and Nev with formatString; string.Format writes a null Nev as empty
            // text.
            return string.Format(formatString, m_azon_k, m_nev);
        }
    }
}
