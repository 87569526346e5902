/*
 * Serializable entity that holds one record: integer and string columns with BerAzon as its key,
 * single references to related OpusTorzs, OpusEgyseg and ImpEmplJogv objects, and child lists plus
 * a string-keyed holiday dictionary. Beyond plain storage it has two behaviours: Nev and Torzssz
 * read through OpusTorzs and fall back to an empty string, and Equals and GetHashCode depend on
 * BerAzon alone. The parameterless constructor sets the defaults, and the long constructor calls
 * it first so the child collections exist before the column values are copied in. Every property
 * is virtual, so a derived class can override any accessor.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    #region OpusJogviszonyber
    /// <summary>
    /// Object of OPUSTEXT_INT.JOGVISZONYBER table
    /// </summary>
    [Serializable]
    public class OpusJogviszonyber : EntityBase
    {
        /// <summary>
        /// These four constants match the names of the BerAzon, Torolt, Belepes and Kilepes
        /// properties below character for character, so renaming one of those properties leaves its
        /// constant holding a name that no longer exists.
        /// </summary>
        public const string COLUMN_OPUSJOGVISZONYBER_BERAZON = "BerAzon";
        public const string COLUMN_OPUSJOGVISZONYBER_TOROLT = "Torolt";
        public const string COLUMN_OPUSJOGVISZONYBER_BELEPES = "Belepes";
        public const string COLUMN_OPUSJOGVISZONYBER_KILEPES = "Kilepes";

        /// <summary>
        /// Construct class
        /// </summary>
        public OpusJogviszonyber()
        {
            // Integer columns start at 0, but string columns start at a single space rather than
            // String.Empty or null, so on a freshly built object String.IsNullOrEmpty returns
            // false for every string column and its length is 1.
            m_ber_azon = 0;
            m_utk_kod = " ";
            m_uzem_kod = " ";
            m_munkaszam = " ";
            m_egyseg_kod = " ";
            // The related OpusTorzs starts as null; while it stays null, Nev and Torzssz return an
            // empty string instead of throwing.
            m_OpusTorzs = null;
            m_mv_idotartama = " ";
            m_elso_mhely = 0;
            m_elozo_mvvege = " ";
            m_elozo_mv_megszmod = " ";
            m_k_ber_azon = 0;
            m_szolg_ido_kezd = " ";
            m_belepes = " ";
            m_alk_mod = " ";
            m_probaido_vege = " ";
            m_probaido_nap = 0;
            m_szerzodes_lejar = " ";
            m_kilepes = " ";
            m_kilep_mod = " ";
            m_felmondasi_ido = 0;
            m_kif_hely = " ";
            m_kif_csoport = 0;
            m_berezes = 0;
            m_szellemi = " ";
            m_mh_tel = " ";
            m_alk_ig = " ";
            m_erk_biz = " ";
            m_kulf_mv_eng = " ";
            m_szerzodes_szama = " ";
            m_fo_munkahely = " ";
            m_megbiz_jogcim = " ";
            m_munkavegz_tipus = 0;
            m_foly_tipus = 0;
            m_szerzodes_ossz = 0;
            m_havi_ossz = 0;
            m_jogdij = 0;
            m_szamf_jogdij = 0;
            m_munka_dij = 0;
            m_szamf_mdij = 0;
            m_szerz_szemelyi = 0;
            m_szamf_szemelyi = 0;
            m_szamf_ossz = 0;
            m_kifiz_ossz = 0;
            m_torolt = " ";
            m_mg = " ";
            m_mg_dat = " ";
            m_targyho = " ";
            m_tor_ho = " ";
            m_mg_tor = " ";
            m_tor_dat = " ";
            m_valtozott = 0;
            m_mnyp_jelent = " ";
            m_mk_rend = " ";
            m_koltsegh = " ";
            m_ut_led_mnap = " ";
            m_jogc_kod = " ";
            m_ekod = " ";
            m_szamfejt = " ";
            m_feor2 = " ";
            m_bo_azon = 0;
            m_foly_kezd = " ";
            m_torzs_kezd = " ";
            // Child collections are created empty so callers can add to them or enumerate them
            // without a null check; OpusJogvAdatokList and HwDelegationList are not created here
            // and stay null until something assigns them.
            m_BER_HIANYZAS = new List<OpusBerHianyzas>();
            m_SZABADSAG = new List<OpusSzabadsag>();
            m_JOGVTORT = new List<OpusJogvtort>();
            m_ELOFELD_EXT = new List<OpusElofeldExt>();
            m_M_KAPCS = new List<OpusMKapcs>();
            m_HW_ATTENDANCE = new List<HwAttendance>();
            m_HW_ENTITLEMENT_ASSIGNMENT = new List<HwEntitlementAssignment>();
            // Holidays go in a dictionary keyed by string rather than a list; a default Dictionary
            // compares string keys ordinally and case-sensitively, so keys differing only in case
            // are separate entries, and Add with an existing key throws ArgumentException while
            // the indexer overwrites.
            m_HW_HOLIDAY = new Dictionary<string, HwHoliday>();
            m_folyJarList = new List<OpusFolyJar>();
            // OpusEgyseg and ImpEmplJogv, like OpusTorzs, get no default object and are null until
            // assigned.
            m_Egyseg = null;
            m_ImpEmplJogv = null;
        }
        /// <summary>
        /// Key​​-To-Value Constructor
        /// </summary>
        public OpusJogviszonyber(
           int ber_azon,
           string utk_kod,
           string uzem_kod,
           string munkaszam,
           string egyseg_kod,
           string mv_idotartama,
           int elso_mhely,
           string elozo_mvvege,
           string elozo_mv_megszmod,
           int k_ber_azon,
           string szolg_ido_kezd,
           string belepes,
           string alk_mod,
           string probaido_vege,
           int probaido_nap,
           string szerzodes_lejar,
           string kilepes,
           string kilep_mod,
           int felmondasi_ido,
           string kif_hely,
           int kif_csoport,
           int berezes,
           string szellemi,
           string mh_tel,
           string alk_ig,
           string erk_biz,
           string kulf_mv_eng,
           string szerzodes_szama,
           string fo_munkahely,
           string megbiz_jogcim,
           int munkavegz_tipus,
           int foly_tipus,
           int szerzodes_ossz,
           int havi_ossz,
           int jogdij,
           int szamf_jogdij,
           int munka_dij,
           int szamf_mdij,
           int szerz_szemelyi,
           int szamf_szemelyi,
           int szamf_ossz,
           int kifiz_ossz,
           string torolt,
           string mg,
           string mg_dat,
           string targyho,
           string tor_ho,
           string mg_tor,
           string tor_dat,
           int valtozott,
           string mnyp_jelent,
           string mk_rend,
           string koltsegh,
           string ut_led_mnap,
           string jogc_kod,
           string ekod,
           string szamfejt,
           string feor2,
           int bo_azon,
           string foly_kezd,
           string torzs_kezd)
            : this()
        {
            // Because this constructor runs the parameterless one first, the child collections
            // already exist when these assignments begin; the assignments then overwrite every
            // scalar default, so passing null for a string parameter leaves that column null
            // rather than a single space, and the OpusTorzs, OpusEgyseg and ImpEmplJogv references
            // stay null.
            m_ber_azon = ber_azon;
            m_utk_kod = utk_kod;
            m_uzem_kod = uzem_kod;
            m_munkaszam = munkaszam;
            m_egyseg_kod = egyseg_kod;
            m_mv_idotartama = mv_idotartama;
            m_elso_mhely = elso_mhely;
            m_elozo_mvvege = elozo_mvvege;
            m_elozo_mv_megszmod = elozo_mv_megszmod;
            m_k_ber_azon = k_ber_azon;
            m_szolg_ido_kezd = szolg_ido_kezd;
            m_belepes = belepes;
            m_alk_mod = alk_mod;
            m_probaido_vege = probaido_vege;
            m_probaido_nap = probaido_nap;
            m_szerzodes_lejar = szerzodes_lejar;
            m_kilepes = kilepes;
            m_kilep_mod = kilep_mod;
            m_felmondasi_ido = felmondasi_ido;
            m_kif_hely = kif_hely;
            m_kif_csoport = kif_csoport;
            m_berezes = berezes;
            m_szellemi = szellemi;
            m_mh_tel = mh_tel;
            m_alk_ig = alk_ig;
            m_erk_biz = erk_biz;
            m_kulf_mv_eng = kulf_mv_eng;
            m_szerzodes_szama = szerzodes_szama;
            m_fo_munkahely = fo_munkahely;
            m_megbiz_jogcim = megbiz_jogcim;
            m_munkavegz_tipus = munkavegz_tipus;
            m_foly_tipus = foly_tipus;
            m_szerzodes_ossz = szerzodes_ossz;
            m_havi_ossz = havi_ossz;
            m_jogdij = jogdij;
            m_szamf_jogdij = szamf_jogdij;
            m_munka_dij = munka_dij;
            m_szamf_mdij = szamf_mdij;
            m_szerz_szemelyi = szerz_szemelyi;
            m_szamf_szemelyi = szamf_szemelyi;
            m_szamf_ossz = szamf_ossz;
            m_kifiz_ossz = kifiz_ossz;
            m_torolt = torolt;
            m_mg = mg;
            m_mg_dat = mg_dat;
            m_targyho = targyho;
            m_tor_ho = tor_ho;
            m_mg_tor = mg_tor;
            m_tor_dat = tor_dat;
            m_valtozott = valtozott;
            m_mnyp_jelent = mnyp_jelent;
            m_mk_rend = mk_rend;
            m_koltsegh = koltsegh;
            m_ut_led_mnap = ut_led_mnap;
            m_jogc_kod = jogc_kod;
            m_ekod = ekod;
            m_szamfejt = szamfejt;
            m_feor2 = feor2;
            m_bo_azon = bo_azon;
            m_foly_kezd = foly_kezd;
            m_torzs_kezd = torzs_kezd;
        }

        #region Public Properties

        /// <summary>
        /// BerAzon is the identity used by Equals and GetHashCode; changing it on an object already
        /// stored in a HashSet or used as a Dictionary key makes that entry unreachable, because
        /// its hash no longer matches the bucket it was filed under.
        /// </summary>
        public virtual int BerAzon
        {
            get { return m_ber_azon; }
            set { m_ber_azon = value; }
        }
        public virtual string UtkKod
        {
            get { return m_utk_kod; }
            set { m_utk_kod = value; }
        }
        public virtual string UzemKod
        {
            get { return m_uzem_kod; }
            set { m_uzem_kod = value; }
        }
        public virtual string Munkaszam
        {
            get { return m_munkaszam; }
            set { m_munkaszam = value; }
        }
        public virtual string EgysegKod
        {
            get { return m_egyseg_kod; }
            set { m_egyseg_kod = value; }
        }

        /// <summary>
        /// A plain reference to the related OpusEgyseg; nothing here keeps it in step with
        /// EgysegKod, so setting one does not update the other.
        /// </summary>
        public virtual OpusEgyseg OpusEgyseg
        {
            get { return m_Egyseg; }
            set { m_Egyseg = value; }
        }

        /// <summary>
        /// Backing reference for Nev and Torzssz; replacing it changes what those two read-only
        /// properties return on the next read, since neither caches a value.
        /// </summary>
        public virtual OpusTorzs OpusTorzs
        {
            get { return m_OpusTorzs; }
            set { m_OpusTorzs = value; }
        }

        /// <summary>
        /// Gets Nev from OPUSTORZS table
        /// </summary>
        public virtual string Nev
        {
            // The getter reaches through OpusTorzs without a null check and relies on the catch
            // instead: a null OpusTorzs raises NullReferenceException, which is caught and turned
            // into String.Empty. The bare catch also swallows any other exception raised while
            // reading Nev, and if OpusTorzs.Nev itself is null the getter returns null, not an
            // empty string.
            get
            {
                try
                {
                    return m_OpusTorzs.Nev;
                }
                catch
                {
                    return String.Empty;
                }
            }
        }
        /// <summary>
        /// Gets Torzssz from OPUSTORZS table
        /// </summary>
        public virtual string Torzssz
        {
            // Same pattern as Nev: with no OpusTorzs attached, or on any exception while reading
            // it, the result is String.Empty; a null Torzssz on an attached OpusTorzs passes
            // through as null.
            get
            {
                try
                {
                    return m_OpusTorzs.Torzssz;
                }
                catch
                {
                    return String.Empty;
                }
            }
        }
        public virtual string MvIdotartama
        {
            get { return m_mv_idotartama; }
            set { m_mv_idotartama = value; }
        }
        public virtual int ElsoMhely
        {
            get { return m_elso_mhely; }
            set { m_elso_mhely = value; }
        }
        public virtual string ElozoMvvege
        {
            get { return m_elozo_mvvege; }
            set { m_elozo_mvvege = value; }
        }
        public virtual string ElozoMvMegszmod
        {
            get { return m_elozo_mv_megszmod; }
            set { m_elozo_mv_megszmod = value; }
        }
        /// <summary>
        /// KBerAzon is a separate integer column that Equals and GetHashCode ignore, so two objects
        /// that differ only here, or in any column other than BerAzon, compare equal.
        /// </summary>
        public virtual int KBerAzon
        {
            get { return m_k_ber_azon; }
            set { m_k_ber_azon = value; }
        }
        public virtual string SzolgIdoKezd
        {
            get { return m_szolg_ido_kezd; }
            set { m_szolg_ido_kezd = value; }
        }
        /// <summary>
        /// Belepes and Kilepes, like the other string columns, are stored as raw strings; this
        /// class does no parsing, trimming or validation of their content.
        /// </summary>
        public virtual string Belepes
        {
            get { return m_belepes; }
            set { m_belepes = value; }
        }
        public virtual string AlkMod
        {
            get { return m_alk_mod; }
            set { m_alk_mod = value; }
        }
        public virtual string ProbaidoVege
        {
            get { return m_probaido_vege; }
            set { m_probaido_vege = value; }
        }
        public virtual int ProbaidoNap
        {
            get { return m_probaido_nap; }
            set { m_probaido_nap = value; }
        }
        public virtual string SzerzodesLejar
        {
            get { return m_szerzodes_lejar; }
            set { m_szerzodes_lejar = value; }
        }
        public virtual string Kilepes
        {
            get { return m_kilepes; }
            set { m_kilepes = value; }
        }
        public virtual string KilepMod
        {
            get { return m_kilep_mod; }
            set { m_kilep_mod = value; }
        }
        public virtual int FelmondasiIdo
        {
            get { return m_felmondasi_ido; }
            set { m_felmondasi_ido = value; }
        }
        public virtual string KifHely
        {
            get { return m_kif_hely; }
            set { m_kif_hely = value; }
        }
        public virtual int KifCsoport
        {
            get { return m_kif_csoport; }
            set { m_kif_csoport = value; }
        }
        public virtual int Berezes
        {
            get { return m_berezes; }
            set { m_berezes = value; }
        }
        public virtual string Szellemi
        {
            get { return m_szellemi; }
            set { m_szellemi = value; }
        }
        public virtual string MhTel
        {
            get { return m_mh_tel; }
            set { m_mh_tel = value; }
        }
        public virtual string AlkIg
        {
            get { return m_alk_ig; }
            set { m_alk_ig = value; }
        }
        public virtual string ErkBiz
        {
            get { return m_erk_biz; }
            set { m_erk_biz = value; }
        }
        public virtual string KulfMvEng
        {
            get { return m_kulf_mv_eng; }
            set { m_kulf_mv_eng = value; }
        }
        public virtual string SzerzodesSzama
        {
            get { return m_szerzodes_szama; }
            set { m_szerzodes_szama = value; }
        }
        public virtual string FoMunkahely
        {
            get { return m_fo_munkahely; }
            set { m_fo_munkahely = value; }
        }
        public virtual string MegbizJogcim
        {
            get { return m_megbiz_jogcim; }
            set { m_megbiz_jogcim = value; }
        }
        public virtual int MunkavegzTipus
        {
            get { return m_munkavegz_tipus; }
            set { m_munkavegz_tipus = value; }
        }
        public virtual int FolyTipus
        {
            get { return m_foly_tipus; }
            set { m_foly_tipus = value; }
        }
        /// <summary>
        /// The amount columns from SzerzodesOssz to KifizOssz are plain int values with no range or
        /// sign checks here; the setters accept any int, including negative numbers.
        /// </summary>
        public virtual int SzerzodesOssz
        {
            get { return m_szerzodes_ossz; }
            set { m_szerzodes_ossz = value; }
        }
        public virtual int HaviOssz
        {
            get { return m_havi_ossz; }
            set { m_havi_ossz = value; }
        }
        public virtual int Jogdij
        {
            get { return m_jogdij; }
            set { m_jogdij = value; }
        }
        public virtual int SzamfJogdij
        {
            get { return m_szamf_jogdij; }
            set { m_szamf_jogdij = value; }
        }
        public virtual int MunkaDij
        {
            get { return m_munka_dij; }
            set { m_munka_dij = value; }
        }
        public virtual int SzamfMdij
        {
            get { return m_szamf_mdij; }
            set { m_szamf_mdij = value; }
        }
        public virtual int SzerzSzemelyi
        {
            get { return m_szerz_szemelyi; }
            set { m_szerz_szemelyi = value; }
        }
        public virtual int SzamfSzemelyi
        {
            get { return m_szamf_szemelyi; }
            set { m_szamf_szemelyi = value; }
        }
        public virtual int SzamfOssz
        {
            get { return m_szamf_ossz; }
            set { m_szamf_ossz = value; }
        }
        public virtual int KifizOssz
        {
            get { return m_kifiz_ossz; }
            set { m_kifiz_ossz = value; }
        }
        /// <summary>
        /// Torolt is an ordinary string column with no effect on equality; an object whose Torolt
        /// changes still equals any other object with the same BerAzon.
        /// </summary>
        public virtual string Torolt
        {
            get { return m_torolt; }
            set { m_torolt = value; }
        }
        public virtual string Mg
        {
            get { return m_mg; }
            set { m_mg = value; }
        }
        public virtual string MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }
        public virtual string Targyho
        {
            get { return m_targyho; }
            set { m_targyho = value; }
        }
        public virtual string TorHo
        {
            get { return m_tor_ho; }
            set { m_tor_ho = value; }
        }
        public virtual string MgTor
        {
            get { return m_mg_tor; }
            set { m_mg_tor = value; }
        }
        public virtual string TorDat
        {
            get { return m_tor_dat; }
            set { m_tor_dat = value; }
        }
        /// <summary>
        /// Valtozott is stored as an int like the other numeric columns; nothing in this class sets
        /// or reads it when other properties change.
        /// </summary>
        public virtual int Valtozott
        {
            get { return m_valtozott; }
            set { m_valtozott = value; }
        }
        public virtual string MnypJelent
        {
            get { return m_mnyp_jelent; }
            set { m_mnyp_jelent = value; }
        }
        public virtual string MkRend
        {
            get { return m_mk_rend; }
            set { m_mk_rend = value; }
        }
        public virtual string Koltsegh
        {
            get { return m_koltsegh; }
            set { m_koltsegh = value; }
        }
        public virtual string UtLedMnap
        {
            get { return m_ut_led_mnap; }
            set { m_ut_led_mnap = value; }
        }
        public virtual string JogcKod
        {
            get { return m_jogc_kod; }
            set { m_jogc_kod = value; }
        }
        public virtual string Ekod
        {
            get { return m_ekod; }
            set { m_ekod = value; }
        }
        public virtual string Szamfejt
        {
            get { return m_szamfejt; }
            set { m_szamfejt = value; }
        }
        public virtual string Feor2
        {
            get { return m_feor2; }
            set { m_feor2 = value; }
        }
        /// <summary>
        /// BoAzon is another independent integer column and takes no part in identity.
        /// </summary>
        public virtual int BoAzon
        {
            get { return m_bo_azon; }
            set { m_bo_azon = value; }
        }
        public virtual string FolyKezd
        {
            get { return m_foly_kezd; }
            set { m_foly_kezd = value; }
        }
        public virtual string TorzsKezd
        {
            get { return m_torzs_kezd; }
            set { m_torzs_kezd = value; }
        }



        /// <summary>
        /// Child of OpusBerHianyzas
        /// </summary>
        public virtual IList<OpusBerHianyzas> OpusBerHianyzasList
        {
            // Each collection setter stores the given list reference as it is, without copying;
            // later changes made through the caller's reference show up here and the reverse, and
            // assigning null makes the getter return null.
            get { return m_BER_HIANYZAS; }
            set { m_BER_HIANYZAS = value; }
        }
        /// <summary>
        /// Child of OpusSzabadsag
        /// </summary>
        public virtual IList<OpusSzabadsag> OpusSzabadsagList
        {
            get { return m_SZABADSAG; }
            set { m_SZABADSAG = value; }
        }
        /// <summary>
        /// Child of OpusJogvtort
        /// </summary>
        public virtual IList<OpusJogvtort> OpusJogvtortList
        {
            get { return m_JOGVTORT; }
            set { m_JOGVTORT = value; }
        }
        /// <summary>
        /// Child of OpusFolyJar
        /// </summary>
        public virtual IList<OpusFolyJar> OpusFolyJarList
        {
            get { return m_folyJarList; }
            set { m_folyJarList = value; }
        }
        /// <summary>
        /// Child of OpusElofeldExt
        /// </summary>
        public virtual IList<OpusElofeldExt> OpusElofeldExtList
        {
            get { return m_ELOFELD_EXT; }
            set { m_ELOFELD_EXT = value; }
        }
        /// <summary>
        /// Child of OpusMKapcs
        /// </summary>
        public virtual IList<OpusMKapcs> OpusMKapcsList
        {
            get { return m_M_KAPCS; }
            set { m_M_KAPCS = value; }
        }
        /// <summary>
        /// Child of HwAttendance
        /// </summary>
        public virtual IList<HwAttendance> HwAttendanceList
        {
            get { return m_HW_ATTENDANCE; }
            set { m_HW_ATTENDANCE = value; }
        }
        /// <summary>
        /// Child of HwEntitlementAssignment
        /// </summary>
        public virtual IList<HwEntitlementAssignment> HwEntitlementAssignmentList
        {
            get { return m_HW_ENTITLEMENT_ASSIGNMENT; }
            set { m_HW_ENTITLEMENT_ASSIGNMENT = value; }
        }
        /// <summary>
        /// Child of OpusJogvAdatok
        /// </summary>
        public virtual IList<OpusJogvAdatok> OpusJogvAdatokList
        {
            // Unlike most child lists, this one is created by neither constructor, so its getter
            // returns null until a list is assigned; enumerate it only after a null check.
            get { return m_opusJogvAdatokList; }
            set { m_opusJogvAdatokList = value; }
        }
        /// <summary>
        /// Child of HwDelegation
        /// </summary>
        public virtual IList<HwDelegation> HwDelegationList
        {
            // Also left uncreated by both constructors; the getter returns null until a list is
            // assigned.
            get { return m_HW_DELEGATION; }
            set { m_HW_DELEGATION = value; }
        }
        /// <summary>
        /// Child of HwHoliday
        /// </summary>
        public virtual IDictionary<String, HwHoliday> HwHolidayList
        {
            // The setter accepts any IDictionary implementation, and with it a different key
            // comparer, so whether lookups are case-sensitive depends on what was last assigned.
            get { return m_HW_HOLIDAY; }
            set { m_HW_HOLIDAY = value; }
        }
        /// <summary>
        /// Child of ImpEmplJogv
        /// </summary>
        public virtual ImpEmplJogv ImpEmplJogv
        {
            // A single related object, not a collection; both constructors leave it null.
            get { return m_ImpEmplJogv; }
            set { m_ImpEmplJogv = value; }
        }
        #endregion

        #region Equals And HashCode
        /// <summary>
        /// Local Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            // The same reference is equal at once, which covers comparing an object with itself
            // before any field is read.
            if (this == obj)
            {
                return true;
            }
            // GetType must match exactly, so an instance of a class derived from OpusJogviszonyber
            // never equals a plain OpusJogviszonyber even with the same BerAzon, and a null
            // argument is rejected here.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            OpusJogviszonyber castObj = (OpusJogviszonyber)obj;
            // Identity rests on BerAzon alone: two distinct objects with BerAzon 5 compare equal
            // whatever their other columns hold, and two new objects both still at the default 0
            // compare equal as well.
            return (castObj != null) && (m_ber_azon == castObj.BerAzon);
        }

        /// <summary>
        /// Local HashCode
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is 57 * 27 * BerAzon, since int.GetHashCode returns the value itself:
            // BerAzon 10 gives 1539 * 10 = 15390, and BerAzon 0 gives 0. It reads the same single
            // field as Equals, so equal objects always share a hash.
            int hash = 57;
            // For BerAzon above 1,395,375 the product exceeds int.MaxValue; in the default
            // unchecked context it wraps instead of throwing, so 2,000,000 gives 3,078,000,000,
            // which wraps to -1,216,967,296.
            hash = 27 * hash * m_ber_azon.GetHashCode();
            return hash;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Column backing fields; m_ber_azon is the only one read by Equals and GetHashCode.
        /// </summary>
        private int m_ber_azon;
        private string m_utk_kod;
        private string m_uzem_kod;
        private string m_munkaszam;
        private string m_egyseg_kod;
        private string m_mv_idotartama;
        private int m_elso_mhely;
        private string m_elozo_mvvege;
        private string m_elozo_mv_megszmod;
        private int m_k_ber_azon;
        private string m_szolg_ido_kezd;
        private string m_belepes;
        private string m_alk_mod;
        private string m_probaido_vege;
        private int m_probaido_nap;
        private string m_szerzodes_lejar;
        private string m_kilepes;
        private string m_kilep_mod;
        private int m_felmondasi_ido;
        private string m_kif_hely;
        private int m_kif_csoport;
        private int m_berezes;
        private string m_szellemi;
        private string m_mh_tel;
        private string m_alk_ig;
        private string m_erk_biz;
        private string m_kulf_mv_eng;
        private string m_szerzodes_szama;
        private string m_fo_munkahely;
        private string m_megbiz_jogcim;
        private int m_munkavegz_tipus;
        private int m_foly_tipus;
        private int m_szerzodes_ossz;
        private int m_havi_ossz;
        private int m_jogdij;
        private int m_szamf_jogdij;
        private int m_munka_dij;
        private int m_szamf_mdij;
        private int m_szerz_szemelyi;
        private int m_szamf_szemelyi;
        private int m_szamf_ossz;
        private int m_kifiz_ossz;
        /// <summary>
        /// Backs Torolt, one of the four properties named by the constants at the top of the class.
        /// </summary>
        private string m_torolt;
        private string m_mg;
        private string m_mg_dat;
        private string m_targyho;
        private string m_tor_ho;
        private string m_mg_tor;
        private string m_tor_dat;
        private int m_valtozott;
        private string m_mnyp_jelent;
        private string m_mk_rend;
        private string m_koltsegh;
        private string m_ut_led_mnap;
        private string m_jogc_kod;
        private string m_ekod;
        private string m_szamfejt;
        private string m_feor2;
        private int m_bo_azon;
        private string m_foly_kezd;
        private string m_torzs_kezd;

        /// <summary>
        /// Related-object and collection fields; none of them is a constructor argument, so their
        /// values come from the parameterless constructor's defaults or from the property setters.
        /// </summary>
        private OpusTorzs m_OpusTorzs;
        private IList<OpusMNev> m_M_NEV;
        private IList<OpusBerHianyzas> m_BER_HIANYZAS;
        private IList<OpusSzabadsag> m_SZABADSAG;
        private IList<OpusJogvtort> m_JOGVTORT;
        private IList<OpusElofeldExt> m_ELOFELD_EXT;
        private IList<OpusMKapcs> m_M_KAPCS;
        private IList<HwAttendance> m_HW_ATTENDANCE;
        private IList<HwEntitlementAssignment> m_HW_ENTITLEMENT_ASSIGNMENT;
        private IList<OpusJogvAdatok> m_opusJogvAdatokList;
        private IDictionary<String, HwHoliday> m_HW_HOLIDAY;
        private IList<HwDelegation> m_HW_DELEGATION;
        private OpusEgyseg m_Egyseg;
        private ImpEmplJogv m_ImpEmplJogv;
        /// <summary>
        /// Backing field for OpusFolyJarList, created empty by the parameterless constructor like
        /// the other child lists.
        /// </summary>
        private IList<OpusFolyJar> m_folyJarList;


        #endregion
    }
    #endregion OpusJogviszonyber
}
