/*
 * Holds one record as a mutable set of values: an EfxAzon key, an AzonK reference, day and shift
 * strings, four code strings, three A and three T amounts with T*_JC codes, four M amounts with
 * M*_JC codes, and correction and audit fields. The parameterless constructor gives every string
 * an empty value and every number zero. The long constructor runs it first and then overwrites
 * each field it takes. Partition and CorrectionCheckSum are not stored: they are rebuilt from the
 * current fields on every read, so they follow any later setter call. Copy pulls the value fields
 * of another instance onto this one and leaves keys and audit fields alone. Equals and GetHashCode
 * rest on EfxAzon and fall back to object identity while it is 0.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// ELOFELDOLGOZAS tabla bovitmenye.
    /// </summary>
    [Serializable]
    public class OpusElofeldExt : EntityBase
    {
        /// <summary>
        /// Neither constructor assigns this, so it stays 0 until AttendanceId is set. Copy, Equals
        /// and the derived strings ignore it.
        /// </summary>
        private int m_AttendanceId;
        /// <summary>
        /// Like m_AttendanceId, this is left at 0 by both constructors and is reached only through
        /// BerAzon.
        /// </summary>
        private int m_berAzon;
        private int m_efx_azon;
        private int m_azon_k;
        /// <summary>
        /// The long constructor has no parameter for this reference, so after either constructor it
        /// is null until the OpusJogviszonyber setter runs.
        /// </summary>
        private OpusJogviszonyber m_OpusJogviszonyber;
        private string m_nap;
        private int m_sorszam;
        private string m_jelleg;
        private string m_jelleg_orig;
        private int m_jelleg_eredet;
        private string m_muszak_kezd;
        private string m_muszak_vege;
        private string m_targyho_atad;
        private string m_egyseg_kod;
        private string m_munkaszam;
        private string m_utk_kod;
        private string m_uzem_kod;
        private string m_hi_oka;
        /// <summary>
        /// The A, T and M amounts are doubles. Each T and M amount has a matching string code field
        /// (m_t1_jc pairs with m_t1, and so on), while the A amounts have none.
        /// </summary>
        private double m_a1;
        private double m_a2;
        private double m_a3;
        private double m_t1;
        private double m_t2;
        private double m_t3;
        private string m_t1_jc;
        private string m_t2_jc;
        private string m_t3_jc;
        private double m_m1;
        private double m_m2;
        private double m_m3;
        private double m_m4;
        private string m_m1_jc;
        private string m_m2_jc;
        private string m_m3_jc;
        private string m_m4_jc;
        /// <summary>
        /// These three ints are copied by Copy but play no part in CorrectionCheckSum.
        /// </summary>
        private int m_mk_rend;
        private int m_tkod_sorszam;
        private int m_tkod_sorszam_orig;
        /// <summary>
        /// The fields from here through m_tor_dat are set by the long constructor. Among them, Copy
        /// takes only m_targyho from the source, and it overwrites m_mg_dat with the current time
        /// instead of copying it.
        /// </summary>
        private string m_atveve;
        private string m_korrekcio;
        private int m_korr_tipus;
        private int m_korr_efx_azon;
        private string m_targyho;
        private string m_torolt;
        private int m_js_azon;
        private string m_mg;
        private string m_mg_dat;
        private string m_tor_ho;
        private int m_js_azon_tor;
        private string m_mg_tor;
        private string m_tor_dat;
        /// <summary>
        /// Unlike the fields just above it, m_hi_ora is copied by Copy, and it is the last piece of
        /// CorrectionCheckSum.
        /// </summary>
        private double m_hi_ora;
        /// <summary>
        /// These two flags are set by neither constructor nor Copy, so they start false and change
        /// only through their setters.
        /// </summary>
        private bool m_isNotPreviewCorrectionRecord;
        private bool m_createCorrection;
        /// <summary>
        /// Only the long constructor and the Munkaszunet setter assign this int; the parameterless
        /// constructor leaves it at 0.
        /// </summary>
        private int m_munkaszunet;
        /// <summary>
        /// Null after the parameterless constructor. It is set only by the long constructor or the
        /// OpusElofeldElfogad setter, and Copy never touches it.
        /// </summary>
        private OpusElofeldElfogad m_opusElofeldElfogad;

        /// <summary>
        /// Alapertelmezett konstruktor.
        /// </summary>
        public OpusElofeldExt()
        {
            // Strings start as empty strings rather than null, so Partition and CorrectionCheckSum
            // yield text on a fresh object. m_AttendanceId, m_berAzon, m_munkaszunet and the two
            // bool flags are not listed here and keep the language defaults of 0 and false.
            m_efx_azon = 0;
            m_azon_k = 0;
            m_OpusJogviszonyber = null;
            m_nap = string.Empty;
            m_sorszam = 0;
            m_jelleg = string.Empty;
            m_jelleg_orig = string.Empty;
            m_jelleg_eredet = 0;
            m_muszak_kezd = string.Empty;
            m_muszak_vege = string.Empty;
            m_targyho_atad = string.Empty;
            m_egyseg_kod = string.Empty;
            m_munkaszam = string.Empty;
            m_utk_kod = string.Empty;
            m_uzem_kod = string.Empty;
            m_hi_oka = string.Empty;
            m_a1 = 0.0;
            m_a2 = 0.0;
            m_a3 = 0.0;
            m_t1 = 0.0;
            m_t2 = 0.0;
            m_t3 = 0.0;
            m_t1_jc = string.Empty;
            m_t2_jc = string.Empty;
            m_t3_jc = string.Empty;
            m_m1 = 0.0;
            m_m2 = 0.0;
            m_m3 = 0.0;
            m_m4 = 0.0;
            m_m1_jc = string.Empty;
            m_m2_jc = string.Empty;
            m_m3_jc = string.Empty;
            m_m4_jc = string.Empty;
            m_mk_rend = 0;
            m_tkod_sorszam = 0;
            m_tkod_sorszam_orig = 0;
            m_atveve = string.Empty;
            m_korrekcio = string.Empty;
            m_korr_tipus = 0;
            m_korr_efx_azon = 0;
            m_targyho = string.Empty;
            m_torolt = string.Empty;
            m_js_azon = 0;
            m_mg = string.Empty;
            m_mg_dat = string.Empty;
            m_tor_ho = string.Empty;
            m_js_azon_tor = 0;
            m_mg_tor = string.Empty;
            m_tor_dat = string.Empty;
            m_hi_ora = 0.0;
            m_opusElofeldElfogad = null;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="efx_azon">Efx azonosito.</param>
        /// <param name="azon_k">Egyedi torzs azonosito.</param>
        /// <param name="nap">Nap.</param>
        /// <param name="sorszam">Sorszam.</param>
        /// <param name="jelleg">Jelleg.</param>
        /// <param name="jelleg_orig">Jelleg eredeti.</param>
        /// <param name="jelleg_eredet">Eredet.</param>
        /// <param name="muszak_kezd">Muszak kezde.</param>
        /// <param name="muszak_vege">Muszak vege.</param>
        /// <param name="targyho_atad">Targyho atado.</param>
        /// <param name="egyseg_kod">Egyseg kod.</param>
        /// <param name="munkaszam">Munkaszam.</param>
        /// <param name="utk_kod">Utomunka kod.</param>
        /// <param name="uzem_kod">Uzem kod.</param>
        /// <param name="hi_oka">Hibaido oka.</param>
        /// <param name="a1">Aktiv 1</param>
        /// <param name="a2">Aktiv 2.</param>
        /// <param name="a3">Aktiv 3.</param>
        /// <param name="t1">Teher 1.</param>
        /// <param name="t2">Teher 2.</param>
        /// <param name="t3">Teher 3.</param>
        /// <param name="t1_jc">Jellegkod 1.</param>
        /// <param name="t2_jc">Jellegkod 2.</param>
        /// <param name="t3_jc">Jellegkod 3.</param>
        /// <param name="m1">Mennyiseg 1.</param>
        /// <param name="m2">Mennyiseg 2.</param>
        /// <param name="m3">Mennyiseg 3.</param>
        /// <param name="m4">Mennyiseg 4.</param>
        /// <param name="m1_jc">Jellegkod 1.</param>
        /// <param name="m2_jc">Jellegkod 2.</param>
        /// <param name="m3_jc">Jellegkod 3.</param>
        /// <param name="m4_jc">Jellegkod 4.</param>
        /// <param name="mk_rend">Mk rendelkezes.</param>
        /// <param name="tkod_sorszam">Rendelkezes sorszam.</param>
        /// <param name="tkod_sorszam_orig">Rendelkezes sorszam eredeti.</param>
        /// <param name="atveve">Atvevo.</param>
        /// <param name="korrekcio">Korrekcio.</param>
        /// <param name="korr_tipus">Korrigalas tipusa.</param>
        /// <param name="korr_efx_azon">Korrigalt record efx azonosito.</param>
        /// <param name="targyho">Targyho.</param>
        /// <param name="torolt">Torolt.</param>
        /// <param name="js_azon">Rogzito.</param>
        /// <param name="mg">Modosito.</param>
        /// <param name="mg_dat">Modositas datuma.</param>
        /// <param name="tor_ho">Rogzites/Torles idopontja.</param>
        /// <param name="js_azon_tor">Rogzito/Torlo.</param>
        /// <param name="mg_tor">Torolt.</param>
        /// <param name="tor_dat">Torles datuma.</param>
        /// <param name="hi_ora">Hi ora.</param>
        /// <param name="munkaszunet">Munkaszunetrol van szu.</param>
        /// <param name="opusElofeldElfogad">Elofeldolgozas elfogadas.</param>
        public OpusElofeldExt(int efx_azon, int azon_k, string nap, int sorszam,
            string jelleg, string jelleg_orig, int jelleg_eredet, string muszak_kezd, string muszak_vege,
            string targyho_atad, string egyseg_kod, string munkaszam, string utk_kod, string uzem_kod,
            string hi_oka, double a1, double a2, double a3, double t1, double t2, double t3,
            string t1_jc, string t2_jc, string t3_jc, double m1, double m2, double m3, double m4,
            string m1_jc, string m2_jc, string m3_jc, string m4_jc, int mk_rend, int tkod_sorszam,
            int tkod_sorszam_orig, string atveve, string korrekcio, int korr_tipus, int korr_efx_azon,
            string targyho, string torolt, int js_azon, string mg, string mg_dat, string tor_ho,
            int js_azon_tor, string mg_tor, string tor_dat, double hi_ora, int munkaszunet, OpusElofeldElfogad opusElofeldElfogad)
            :this()
        {
            // The :this() call has already run the parameterless constructor, so each field not
            // assigned here keeps its default. Passing null for a string parameter replaces the
            // empty default with null, and string concatenation in the derived properties then
            // treats it as empty text.
            m_efx_azon = efx_azon;
            m_azon_k = azon_k;
            m_nap = nap;
            m_sorszam = sorszam;
            m_jelleg = jelleg;
            m_jelleg_orig = jelleg_orig;
            m_jelleg_eredet = jelleg_eredet;
            m_muszak_kezd = muszak_kezd;
            m_muszak_vege = muszak_vege;
            m_targyho_atad = targyho_atad;
            m_egyseg_kod = egyseg_kod;
            m_munkaszam = munkaszam;
            m_utk_kod = utk_kod;
            m_uzem_kod = uzem_kod;
            m_hi_oka = hi_oka;
            m_a1 = a1;
            m_a2 = a2;
            m_a3 = a3;
            m_t1 = t1;
            m_t2 = t2;
            m_t3 = t3;
            m_t1_jc = t1_jc;
            m_t2_jc = t2_jc;
            m_t3_jc = t3_jc;
            m_m1 = m1;
            m_m2 = m2;
            m_m3 = m3;
            m_m4 = m4;
            m_m1_jc = m1_jc;
            m_m2_jc = m2_jc;
            m_m3_jc = m3_jc;
            m_m4_jc = m4_jc;
            m_mk_rend = mk_rend;
            m_tkod_sorszam = tkod_sorszam;
            m_tkod_sorszam_orig = tkod_sorszam_orig;
            m_atveve = atveve;
            m_korrekcio = korrekcio;
            m_korr_tipus = korr_tipus;
            m_korr_efx_azon = korr_efx_azon;
            m_targyho = targyho;
            m_torolt = torolt;
            m_js_azon = js_azon;
            m_mg = mg;
            m_mg_dat = mg_dat;
            m_tor_ho = tor_ho;
            m_js_azon_tor = js_azon_tor;
            m_mg_tor = mg_tor;
            m_tor_dat = tor_dat;
            m_hi_ora = hi_ora;
            m_munkaszunet = munkaszunet;
            m_opusElofeldElfogad = opusElofeldElfogad;
        }

        /// <summary>
        /// Efx azonosito.
        /// </summary>
        public virtual int EfxAzon
        {
            // EfxAzon is the identity used by Equals and GetHashCode, and 0 means no identity yet.
            // Changing it while the object sits in a hash-based set or dictionary changes its hash
            // and can make the entry unreachable.
            get { return m_efx_azon; }
            set { m_efx_azon = value; }
        }

        /// <summary>
        /// Not filled by either constructor and not read by Copy, Equals or the derived strings.
        /// </summary>
        public virtual int AttendanceId
        {
            get { return m_AttendanceId; }
            set { m_AttendanceId = value; }
        }

        /// <summary>
        /// Egyedi torzs azonosito.
        /// </summary>
        public virtual int AzonK
        {
            // Copy leaves AzonK unchanged, so the target keeps its own reference even after taking
            // another record's values.
            get { return m_azon_k; }
            set { m_azon_k = value; }
        }

        /// <summary>
        /// Opus jogviszonyber.
        /// </summary>
        public virtual OpusJogviszonyber OpusJogviszonyber
        {
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value; }
        }

        /// <summary>
        /// Nap.
        /// </summary>
        public virtual string Nap
        {
            // Nap, like Sorszam and the keys, is not copied by Copy.
            get { return m_nap; }
            set { m_nap = value; }
        }

        /// <summary>
        /// Sorszam.
        /// </summary>
        public virtual int Sorszam
        {
            get { return m_sorszam; }
            set { m_sorszam = value; }
        }

        /// <summary>
        /// Jelleg.
        /// </summary>
        public virtual string Jelleg
        {
            // Jelleg opens CorrectionCheckSum. JellegOrig and JellegEredet are copied by Copy but
            // are left out of that checksum.
            get { return m_jelleg; }
            set { m_jelleg = value; }
        }

        /// <summary>
        /// Jelleg orig.
        /// </summary>
        public virtual string JellegOrig
        {
            get { return m_jelleg_orig; }
            set { m_jelleg_orig = value; }
        }

        /// <summary>
        /// Eredet.
        /// </summary>
        public virtual int JellegEredet
        {
            get { return m_jelleg_eredet; }
            set { m_jelleg_eredet = value; }
        }

        /// <summary>
        /// Muszak kezde.
        /// </summary>
        public virtual string MuszakKezd
        {
            get { return m_muszak_kezd; }
            set { m_muszak_kezd = value; }
        }

        /// <summary>
        /// Muszak vege.
        /// </summary>
        public virtual string MuszakVege
        {
            get { return m_muszak_vege; }
            set { m_muszak_vege = value; }
        }

        /// <summary>
        /// Munkaszunetrol van szo.
        /// </summary>
        public virtual int Munkaszunet
        {
            // Munkaszunet is an int and is appended to CorrectionCheckSum as its decimal text, so
            // a value of 0 adds the character 0.
            get { return m_munkaszunet; }
            set { m_munkaszunet = value; }
        }

        /// <summary>
        /// Targyho atado.
        /// </summary>
        public virtual string TargyhoAtad
        {
            // Copy takes Targyho from the source but not TargyhoAtad, so this value survives a
            // Copy.
            get { return m_targyho_atad; }
            set { m_targyho_atad = value; }
        }

        /// <summary>
        /// Egyseg kod.
        /// </summary>
        public virtual string EgysegKod
        {
            // EgysegKod, Munkaszam, UtkKod and UzemKod together form Partition. They also feed
            // CorrectionCheckSum, in a different order there.
            get { return m_egyseg_kod; }
            set { m_egyseg_kod = value; }
        }

        /// <summary>
        /// Munkaszam.
        /// </summary>
        public virtual string Munkaszam
        {
            get { return m_munkaszam; }
            set { m_munkaszam = value; }
        }

        /// <summary>
        /// Utomunka kod.
        /// </summary>
        public virtual string UtkKod
        {
            get { return m_utk_kod; }
            set { m_utk_kod = value; }
        }

        /// <summary>
        /// Uzem kod.
        /// </summary>
        public virtual string UzemKod
        {
            get { return m_uzem_kod; }
            set { m_uzem_kod = value; }
        }

        /// <summary>
        /// Hibaido oka.
        /// </summary>
        public virtual string HiOka
        {
            get { return m_hi_oka; }
            set { m_hi_oka = value; }
        }

        /// <summary>
        /// Aktiv 1.
        /// </summary>
        public virtual double A1
        {
            // The A, T and M doubles reach CorrectionCheckSum through ToString(), which follows
            // the current thread culture. For example, 1.5 can appear as 1,5 on a thread whose
            // decimal separator is a comma.
            get { return m_a1; }
            set { m_a1 = value; }
        }

        /// <summary>
        /// Aktiv 2.
        /// </summary>
        public virtual double A2
        {
            get { return m_a2; }
            set { m_a2 = value; }
        }

        /// <summary>
        /// Aktiv 3.
        /// </summary>
        public virtual double A3
        {
            get { return m_a3; }
            set { m_a3 = value; }
        }

        /// <summary>
        /// Teher 1.
        /// </summary>
        public virtual double T1
        {
            get { return m_t1; }
            set { m_t1 = value; }
        }

        /// <summary>
        /// Teher 2.
        /// </summary>
        public virtual double T2
        {
            get { return m_t2; }
            set { m_t2 = value; }
        }

        /// <summary>
        /// Teher 3.
        /// </summary>
        public virtual double T3
        {
            get { return m_t3; }
            set { m_t3 = value; }
        }

        /// <summary>
        /// Terhelohoz tartozo idokategoria 1.
        /// </summary>
        public virtual string T1_JC
        {
            // The T*_JC codes are concatenated into CorrectionCheckSum right after the three T
            // amounts.
            get { return m_t1_jc; }
            set { m_t1_jc = value; }
        }

        /// <summary>
        /// Terhelohoz tartozo idokategoria 2.
        /// </summary>
        public virtual string T2_JC
        {
            get { return m_t2_jc; }
            set { m_t2_jc = value; }
        }

        /// <summary>
        /// Terhelohoz tartozo idokategoria 3.
        /// </summary>
        public virtual string T3_JC
        {
            get { return m_t3_jc; }
            set { m_t3_jc = value; }
        }

        /// <summary>
        /// Mennyiseg 1.
        /// </summary>
        public virtual double M1
        {
            get { return m_m1; }
            set { m_m1 = value; }
        }

        /// <summary>
        /// Mennyiseg 2.
        /// </summary>
        public virtual double M2
        {
            get { return m_m2; }
            set { m_m2 = value; }
        }

        /// <summary>
        /// Mennyiseg 3.
        /// </summary>
        public virtual double M3
        {
            get { return m_m3; }
            set { m_m3 = value; }
        }

        /// <summary>
        /// Mennyiseg 4.
        /// </summary>
        public virtual double M4
        {
            get { return m_m4; }
            set { m_m4 = value; }
        }

        /// <summary>
        /// Mennyiseghez tartozo idokategoria 1.
        /// </summary>
        public virtual string M1_JC
        {
            get { return m_m1_jc; }
            set { m_m1_jc = value; }
        }

        /// <summary>
        /// BerAzon sits among the M code properties, but it is set by neither constructor nor Copy,
        /// and no derived string uses it.
        /// </summary>
        public virtual int BerAzon
        {
            get { return m_berAzon; }
            set { m_berAzon = value; }
        }

        /// <summary>
        /// Mennyiseghez tartozo idokategoria 2.
        /// </summary>
        public virtual string M2_JC
        {
            get { return m_m2_jc; }
            set { m_m2_jc = value; }
        }

        /// <summary>
        /// Mennyiseghez tartozo idokategoria 3.
        /// </summary>
        public virtual string M3_JC
        {
            get { return m_m3_jc; }
            set { m_m3_jc = value; }
        }

        /// <summary>
        /// Mennyiseghez tartozo idokategoria 4.
        /// </summary>
        public virtual string M4_JC
        {
            get { return m_m4_jc; }
            set { m_m4_jc = value; }
        }

        /// <summary>
        /// Mk rendelkezes.
        /// </summary>
        public virtual int MkRend
        {
            get { return m_mk_rend; }
            set { m_mk_rend = value; }
        }

        /// <summary>
        /// Rendelkezes sorszam.
        /// </summary>
        public virtual int TkodSorszam
        {
            // TkodSorszam and TkodSorszamOrig, like MkRend, are carried across by Copy but do not
            // change CorrectionCheckSum.
            get { return m_tkod_sorszam; }
            set { m_tkod_sorszam = value; }
        }

        /// <summary>
        /// Rendelkezes sorszam orig.
        /// </summary>
        public virtual int TkodSorszamOrig
        {
            get { return m_tkod_sorszam_orig; }
            set { m_tkod_sorszam_orig = value; }
        }

        /// <summary>
        /// Atvevo.
        /// </summary>
        public virtual string Atveve
        {
            get { return m_atveve; }
            set { m_atveve = value; }
        }

        /// <summary>
        /// Korrekcio.
        /// </summary>
        public virtual string Korrekcio
        {
            // Korrekcio, KorrTipus and KorrEfxAzon are set only by the long constructor or their
            // setters; Copy leaves them as they were.
            get { return m_korrekcio; }
            set { m_korrekcio = value; }
        }

        /// <summary>
        /// Korrigalas tipusa.
        /// </summary>
        public virtual int KorrTipus
        {
            get { return m_korr_tipus; }
            set { m_korr_tipus = value; }
        }

        /// <summary>
        /// Korrigalt record efx azonostioja.
        /// </summary>
        public virtual int KorrEfxAzon
        {
            get { return m_korr_efx_azon; }
            set { m_korr_efx_azon = value; }
        }

        /// <summary>
        /// Targyho.
        /// </summary>
        public virtual string Targyho
        {
            get { return m_targyho; }
            set { m_targyho = value; }
        }

        /// <summary>
        /// Torolt?
        /// </summary>
        public virtual string Torolt
        {
            // Torolt is a string rather than a bool, and nothing in this class reads it.
            get { return m_torolt; }
            set { m_torolt = value; }
        }

        /// <summary>
        /// Rogzito.
        /// </summary>
        public virtual int JsAzon
        {
            get { return m_js_azon; }
            set { m_js_azon = value; }
        }

        /// <summary>
        /// Modosito.
        /// </summary>
        public virtual string Mg
        {
            get { return m_mg; }
            set { m_mg = value; }
        }

        /// <summary>
        /// Modositas datuma.
        /// </summary>
        public virtual string MgDat
        {
            // Copy overwrites MgDat with the current local time instead of taking the source's
            // value.
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }

        /// <summary>
        /// Rogzites/Torles datuma.
        /// </summary>
        public virtual string TorHo
        {
            get { return m_tor_ho; }
            set { m_tor_ho = value; }
        }

        /// <summary>
        /// Rogzito/Torlo.
        /// </summary>
        public virtual int JsAzonTor
        {
            get { return m_js_azon_tor; }
            set { m_js_azon_tor = value; }
        }

        /// <summary>
        /// Torolt.
        /// </summary>
        public virtual string MgTor
        {
            get { return m_mg_tor; }
            set { m_mg_tor = value; }
        }

        /// <summary>
        /// Torles datuma.
        /// </summary>
        public virtual string TorDat
        {
            get { return m_tor_dat; }
            set { m_tor_dat = value; }
        }

        /// <summary>
        /// Hi ora.
        /// </summary>
        public virtual double HiOra
        {
            get { return m_hi_ora; }
            set { m_hi_ora = value; }
        }

        /// <summary>
        /// Opus feldolgozas elfogadas.
        /// </summary>
        public virtual OpusElofeldElfogad OpusElofeldElfogad
        {
            // Held by reference and untouched by Copy, so a record that receives a Copy keeps its
            // own OpusElofeldElfogad.
            get { return m_opusElofeldElfogad; }
            set { m_opusElofeldElfogad = value; }
        }

        /// <summary>
        /// Jelenleg kivalasztott tulajdonsagok az OPUS megadnivalo azonositoi.
        /// </summary>
        public virtual string Partition
        {
            get
            {
                // Joins the four code strings with a | between each, in the order EgysegKod,
                // Munkaszam, UtkKod, UzemKod. Codes A, B, C and D give A|B|C|D, a fresh object
                // gives |||, and a null code adds nothing between its separators.
                return EgysegKod + "|" + 
                       Munkaszam + "|" + 
                       UtkKod + "|" + 
                       UzemKod;
            }
        }

        public virtual bool IsNotPreviewCorrectionRecord
        {
            // A plain flag with no logic here: it is false after either constructor and is not
            // read by Copy, Equals or the derived strings.
            get { return m_isNotPreviewCorrectionRecord; }
            set { m_isNotPreviewCorrectionRecord = value; }
        }

        public virtual bool CreateCorrection
        {
            // The same kind of plain flag as IsNotPreviewCorrectionRecord; it is false until set.
            get { return m_createCorrection; }
            set { m_createCorrection = value; }
        }

        public virtual string CorrectionCheckSum
        {
            // Concatenates Jelleg, the shift strings, Munkaszunet, the four codes, every A, T and
            // M amount with its codes, m_hi_oka and m_hi_ora, with no separator between parts. Two
            // records give the same text when all these parts render alike. With Jelleg X, every
            // other string empty and every number 0, the result is X followed by twelve 0
            // characters: one from Munkaszunet, three from the A amounts, three from the T
            // amounts, four from the M amounts and one from m_hi_ora. The keys, JellegOrig,
            // Targyho, MkRend, TkodSorszam and the audit fields are left out.
            get { return m_jelleg +
                         MuszakKezd +
                         MuszakVege +
                         Munkaszunet +
                         Munkaszam +
                         UtkKod +
                         UzemKod +
                         EgysegKod +
                         m_a1.ToString() +
                         m_a2.ToString() +
                         m_a3.ToString() +
                         m_t1.ToString() +
                         m_t2.ToString() +
                         m_t3.ToString() +
                         m_t1_jc +
                         m_t2_jc +
                         m_t3_jc +
                         m_m1.ToString() +
                         m_m2.ToString() +
                         m_m3.ToString() +
                         m_m4.ToString() +
                         m_m1_jc +
                         m_m2_jc +
                         m_m3_jc +
                         m_m4_jc +
                         m_hi_oka +
                         m_hi_ora; }
        }

        /// <summary>
        /// Modosito metodus.
        /// </summary>
        /// <param name="codiedElofeldExt">Kodolt elofeldolgozas.</param>
        /// <returns>Sikeres modositas eseten true.</returns>
        public virtual bool Copy(OpusElofeldExt codiedElofeldExt)
        {
            // Assigns the source's value fields to this object through the virtual setters, so any
            // override in a subclass runs. EfxAzon, AzonK, Nap, Sorszam, TargyhoAtad, the
            // correction, audit and reference fields and both flags are left as they were. A null
            // argument throws NullReferenceException on the first assignment, before anything is
            // changed.
            Jelleg = codiedElofeldExt.Jelleg;
        	JellegOrig = codiedElofeldExt.JellegOrig;
        	JellegEredet = codiedElofeldExt.JellegEredet;
        	MuszakKezd = codiedElofeldExt.MuszakKezd;
        	MuszakVege = codiedElofeldExt.MuszakVege;
        	Targyho = codiedElofeldExt.Targyho;
        	EgysegKod = codiedElofeldExt.EgysegKod;
        	Munkaszam = codiedElofeldExt.Munkaszam;
        	UtkKod = codiedElofeldExt.UtkKod;
        	UzemKod = codiedElofeldExt.UzemKod;
        	HiOka = codiedElofeldExt.HiOka;
        	A1 = codiedElofeldExt.A1;
        	A2 = codiedElofeldExt.A2;
        	A3 = codiedElofeldExt.A3;
        	T1 = codiedElofeldExt.T1;
        	T2 = codiedElofeldExt.T2;
        	T3 = codiedElofeldExt.T3;
        	T1_JC = codiedElofeldExt.T1_JC;
        	T2_JC = codiedElofeldExt.T2_JC;
        	T3_JC = codiedElofeldExt.T3_JC;
        	M1 = codiedElofeldExt.M1;
        	M2 = codiedElofeldExt.M2;
        	M3 = codiedElofeldExt.M3;
        	M4 = codiedElofeldExt.M4;
        	M1_JC = codiedElofeldExt.M1_JC;
        	M2_JC = codiedElofeldExt.M2_JC;
        	M3_JC = codiedElofeldExt.M3_JC;
        	M4_JC = codiedElofeldExt.M4_JC;
        	MkRend = codiedElofeldExt.MkRend;
        	TkodSorszam = codiedElofeldExt.TkodSorszam;
        	TkodSorszamOrig = codiedElofeldExt.TkodSorszamOrig;
            // MgDat is not copied. It is stamped with DateTime.Now in the text form that
            // Helper.DateToString returns, so two Copy calls made at different times leave
            // different values.
            MgDat = Helper.DateToString(DateTime.Now);
            HiOra = codiedElofeldExt.HiOra;
            Munkaszunet = codiedElofeldExt.Munkaszunet;

            // No path returns false; an exception is the only other outcome.
            return true;
        }               

        /// <summary>
        /// Entitas adatainak osszehasonlitasa.
        /// </summary>
        /// <param name="obj">Entitas.</param>
        /// <returns>True ha a ket entitas azonos.</returns>
        public override bool Equals(object obj)
        {
            // The same reference is always equal, even while EfxAzon is 0.
            if (this == obj)
                return true;

            // GetType() must match exactly, so an instance of a subclass never equals a plain
            // OpusElofeldExt with the same EfxAzon. Null is never equal.
            if ((obj == null) || obj.GetType() != GetType())
            {
                return false;
            }

            OpusElofeldExt castObj = (OpusElofeldExt)obj;
            // With EfxAzon 0 the result is false, so two distinct objects that have no key yet are
            // never equal, whatever their other fields hold. With keys 5 and 5 they are equal.
            return EfxAzon != 0 && castObj.EfxAzon == EfxAzon;
        }

        /// <summary>
        /// Hash kod visszaadasa
        /// </summary>
        /// <returns>Hash kod</returns>
        public override int GetHashCode()
        {
            // Matches Equals. A nonzero EfxAzon such as 42 hashes to 42, because an int's hash is
            // its own value. Objects with key 0 fall back to the identity hash from
            // RuntimeHelpers, which ignores any Equals override.
            return EfxAzon != 0 ? EfxAzon.GetHashCode() : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }
    }
}
