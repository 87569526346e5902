using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NHibernate;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Entities.Export;
using VTPortal.BLL.Entities.Parameters;
using VTPortal.BLL.Entities.Zalrefen.LostTime;
using VTPortal.BLL.Entities.Zalrefen.Movement;
using VTPortal.BLL.Entities.Zalrefen.ShiftDetection;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// A portál "fő" managere: a munkamenet (session), a kultúra, a bejelentkezett felhasználó és a
    /// paraméterek hordozója (ManagerBase), valamint a KODOLO_J_WEBIV kódtár (OpusKodoloJ) és a
    /// felhasználói/jogviszony adatok lekérdezései, BLL típusokra alakítva.
    /// Minden lekérdezést a DAL azon managere végez, amelyik tartja (PortalRightsManager,
    /// PortalUserManager, PortalDataManager, PortalHolidayManager); itt csak az átalakítás történik.
    /// </summary>
    /// <remarks>
    /// KODOLO_J_WEBIV mezők, ahogy a kód többi része olvassa őket:
    /// JogcimKod = jogcím kód, Csoport1 = a paraméter fajtája (a keresés kulcsa),
    /// Csoport2 = naptípus / sablon (template plan) azonosító / alcsoport, Csoport3 = előfeldolgozott
    /// oszlop neve (pl. "M1", "T1") vagy 1. paraméter, Szoveg = 2. paraméter, Ertek = szám érték (pl. %).
    /// (PlanParameter: TemplateId = Csoport2, Parameter1 = Csoport3, Parameter2 = Szoveg;
    /// CPJobCodeField.Field = Csoport3; LostTime(ertek, csoport2, szoveg, jogcimKod); ShiftDetection(csoport3, szoveg).)
    /// The stored strings may be padded (CHAR columns in OPUS), so every value is trimmed here.
    /// </remarks>
    public class PortalManager : ManagerBase
    {
        #region Constants

        /// <summary>
        /// KODOLO_J_WEBIV Csoport1 keys that the DAL has no method of its own for.
        /// They are read through PortalRightsManager.GetAkodFromKodoloJ (Tipus = "HRS_JOGC", Csoport1 = key),
        /// the generic look-up the DAL offers for such keys.
        /// </summary>
        // The DAL declares this one (PROPERTY_KODOLOJWEBIV_MOZGAS_TIPUS_HIANYZAS, private, no method uses it).
        private const string KODOLOJ_MOZGAS_TIPUS_HIANYZAS = "MOZGAS_TIPUS_HIANYZAS";
        // The DAL declares this one (PROPERTY_KODOLOJ_MUNKAKOR): GetJobCodeField reads the same row (column = Csoport3).
        private const string KODOLOJ_AKOD_MUNKAKOR = "MUNKAKOR";
        // Not declared in the DAL: named like MUNKAKOR (the OpusJogvtort field they describe).
        private const string KODOLOJ_AKOD_MUSZAKREND = "MUSZAKREND";
        private const string KODOLOJ_AKOD_SPECIALIS = "SPECIALIS";
        private const string KODOLOJ_AKOD_KOMPETENCIA = "KOMPETENCIA";

        #endregion

        #region Private fields

        private IDictionary<string, MovementDirection> m_movementDirectionTypes = null;
        private IDictionary<string, string> m_movementDirectionAbsenceCodes = null;
        private AkodParameters m_munkakorAkod = null;
        private AkodParameters m_muszakrendAkod = null;
        private AkodParameters m_specialisAkod = null;
        /// <summary>
        /// Kept apart from the three fields because a missing row leaves its field null even after
        /// loading.
        /// </summary>
        private bool m_akodLoaded = false;
        /// <summary>
        /// Keyed by "adat csoport|withDeleted".
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, string>> m_opusAdatKodCache = new Dictionary<string, IDictionary<string, string>>();

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Új PortalManager: a ManagerBase saját munkamenetet nyit.
        /// </summary>
        public PortalManager()
            : base()
        {
            // ManagerBase sets no culture; Egyseg and other BLL objects refuse a null one.
            // Same fallback as WpRuleManager ("hu-HU"); callers may set Culture afterwards.
            if (m_culture == null)
            {
                m_culture = new VTPCultureInfo("hu-HU");
            }
        }

        /// <summary>
        /// Nothing to prepare: every look-up here loads on first use.
        /// </summary>
        public override void Initialize() { }

        #endregion

        #region Helpers

        /// <summary>Trimmed value, never null.</summary>
        private static string Tr(string value)
        {
            // Callers compare the result with string.Empty and need no null check.
            return value == null ? string.Empty : value.Trim();
        }

        /// <summary>The OpusKodoloJ rows of a non-generic DAL list, nulls left out.</summary>
        private static IList<OpusKodoloJ> Rows(IEnumerable list)
        {
            IList<OpusKodoloJ> rows = new List<OpusKodoloJ>();
            if (list != null)
            {
                foreach (object item in list)
                {
                    // Nulls and items of any other type are dropped without an error.
                    OpusKodoloJ kodolo = item as OpusKodoloJ;
                    if (kodolo != null)
                    {
                        rows.Add(kodolo);
                    }
                }
            }
            return rows;
        }

        /// <summary>A kodoló sorokból: jogcím kód → AbsenceParameters(Csoport2, Csoport3, Ertek).</summary>
        /// <remarks>
        /// DayType = Csoport2 (AttendanceManager looks for "FELDOLGOZATLAN" there, the DAL keys that group on Csoport2),
        /// EntitlementType = Csoport3 (read as an OpusElofeldExt column name: "M1", "T1"…), Percentage = Ertek (50/100).
        /// </remarks>
        private static IDictionary<string, AbsenceParameters> ToAbsenceParameterDict(IEnumerable list)
        {
            IDictionary<string, AbsenceParameters> retVal = new Dictionary<string, AbsenceParameters>();
            foreach (OpusKodoloJ k in Rows(list))
            {
                string key = Tr(k.JogcimKod);
                // The first row per jogcím wins and later duplicates are ignored, so the DAL's row
                // order decides. Rows with a blank code are dropped.
                if (key != string.Empty && !retVal.ContainsKey(key))
                {
                    retVal.Add(key, new AbsenceParameters(Tr(k.Csoport2), Tr(k.Csoport3), k.Ertek));
                }
            }
            return retVal;
        }

        /// <summary>A kodoló sorokból lista: AbsenceParameters(Csoport2 = naptípus, JogcimKod, Ertek).</summary>
        /// <remarks>Lists have no key, so the entitlement itself goes to EntitlementType (read so by SetOvertimeDetailsRow and SetupOvertimeEntitlements).</remarks>
        private static IList<AbsenceParameters> ToAbsenceParameterList(IEnumerable list)
        {
            IList<AbsenceParameters> retVal = new List<AbsenceParameters>();
            foreach (OpusKodoloJ k in Rows(list))
            {
                // No de-duplication here, and rows with a blank JogcimKod are kept with an empty
                // entitlement.
                retVal.Add(new AbsenceParameters(Tr(k.Csoport2), Tr(k.JogcimKod), k.Ertek));
            }
            return retVal;
        }

        /// <summary>A kodoló sorok jogcím kódjai.</summary>
        private static IList<string> ToJogcimKodList(IEnumerable list)
        {
            IList<string> retVal = new List<string>();
            foreach (OpusKodoloJ k in Rows(list))
            {
                string jogcim = Tr(k.JogcimKod);
                if (jogcim != string.Empty && !retVal.Contains(jogcim))
                {
                    retVal.Add(jogcim);
                }
            }
            return retVal;
        }

        /// <summary>Az első sor jogcím kódja, vagy üres szöveg.</summary>
        private static string FirstJogcimKod(IEnumerable list)
        {
            IList<string> jogcimList = ToJogcimKodList(list);
            // The blank-skipping and de-duplication of ToJogcimKodList happen first, so a blank
            // first row does not hide a later code.
            return jogcimList.Count > 0 ? jogcimList[0] : string.Empty;
        }

        /// <summary>Elteres (difference) row → KeyValuePair(jogcím kód, AbsenceParameters); ("-1", null) when not set up.</summary>
        private static KeyValuePair<string, AbsenceParameters> ToAbsenceParameterPair(OpusKodoloJ k)
        {
            // "-1" with a null value marks a missing or blank row. Callers must test the key
            // before using Value.
            if (k == null || Tr(k.JogcimKod) == string.Empty)
            {
                return new KeyValuePair<string, AbsenceParameters>("-1", null);
            }
            return new KeyValuePair<string, AbsenceParameters>(Tr(k.JogcimKod), new AbsenceParameters(Tr(k.Csoport2), Tr(k.Csoport3), k.Ertek));
        }

        /// <summary>Template plan parameter rows: the template id is in Csoport2 (as in PlanParameter.TemplateId).</summary>
        private static bool TryGetTemplateId(OpusKodoloJ k, out int templateId)
        {
            // A blank or non-numeric Csoport2 makes every per-template reader skip the row.
            return int.TryParse(Tr(k.Csoport2), out templateId);
        }

        /// <summary>Akód paraméter (OpusAdatKod csoport = Csoport2, OpusJogvtort oszlop = Csoport3) a Csoport1 kulcs alapján.</summary>
        private static AkodParameters GetAkodParameter(string akod)
        {
            // Only the first row for the key is used. If there is no row, or the list is null, the
            // result is null.
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetAkodFromKodoloJ(akod)))
            {
                return new AkodParameters(Tr(k.Csoport2), Tr(k.Csoport3));
            }
            return null;
        }

        /// <summary>
        /// A boolean flag is used rather than a null check because a missing KODOLO_J row
        /// legitimately gives null. With a null check, that row would be queried again on every
        /// call.
        /// </summary>
        private void LoadAkodParameters()
        {
            if (!m_akodLoaded)
            {
                m_munkakorAkod = GetAkodParameter(KODOLOJ_AKOD_MUNKAKOR);
                m_muszakrendAkod = GetAkodParameter(KODOLOJ_AKOD_MUSZAKREND);
                m_specialisAkod = GetAkodParameter(KODOLOJ_AKOD_SPECIALIS);
                // The flag is set only after all three reads. If one read throws, the next call
                // reads all three again.
                m_akodLoaded = true;
            }
        }

        /// <summary>Export file: the export folder joined with the file name.</summary>
        private static string ExportFileName(string exportFolder, string fileName)
        {
            // With no folder, the bare file name is returned, so it resolves against the process's
            // current directory.
            return string.IsNullOrEmpty(exportFolder) ? fileName : Path.Combine(exportFolder, fileName);
        }

        /// <summary>ExportParameter: file name from Parameter (as the shop/stock exports name them), entitlements = the rows' jogcím codes.</summary>
        private static ExportParameter ToExportParameter(IEnumerable list, string exportFolder, string fileName, ExportDataTypeEnum type)
        {
            ExportParameter retVal = new ExportParameter(ExportFileName(exportFolder, fileName), type);
            retVal.EntitlementList = ToJogcimKodList(list);
            return retVal;
        }

        /// <summary>Abacus export rows grouped by file: the file name is in Szoveg (the only field long enough), the column list (comma separated) in Csoport3.</summary>
        private static ExportParameterAbacus ToExportParameterAbacus(IList<OpusKodoloJ> rows, string exportFolder, string fileName, ExportDataTypeEnum type)
        {
            // The first non-blank Csoport3 in the group gives the columns for the whole file. If
            // no row has one, columns stays null.
            string columns = null;
            foreach (OpusKodoloJ k in rows)
            {
                if (Tr(k.Csoport3) != string.Empty)
                {
                    columns = Tr(k.Csoport3);
                    break;
                }
            }
            ExportParameterAbacus retVal = new ExportParameterAbacus(ExportFileName(exportFolder, fileName), type, columns);
            retVal.EntitlementList = ToJogcimKodList(rows);
            return retVal;
        }

        private static string AbacusFileName(OpusKodoloJ k, string defaultFileName)
        {
            string fileName = Tr(k.Szoveg);
            // A blank Szoveg falls back to the default name given by the caller.
            return fileName == string.Empty ? defaultFileName : fileName;
        }

        private static IList<User> ToUserList(IEnumerable vtpUsers, ISession session, VTPCultureInfo culture)
        {
            IList<User> retVal = new List<User>();
            if (vtpUsers != null)
            {
                foreach (object item in vtpUsers)
                {
                    VtpUser vtpUser = item as VtpUser;
                    if (vtpUser != null)
                    {
                        retVal.Add(new User(vtpUser, session, culture));
                    }
                }
            }
            return retVal;
        }

        #endregion

        #region Jogcímek (AttendanceManager.PlanCopy, AttendanceExtended)

        /// <summary>Hiányzás jogcímek (Csoport1 = HIANYZAS).</summary>
        public IDictionary<string, AbsenceParameters> GetHianyzasJogcimkodFromKodoloJ()
        {
            return ToAbsenceParameterDict(PortalRightsManager.GetHianyzasJogcimkkodFromKodoloJ());
        }

        /// <summary>Túlóra jogcímek (Csoport1 = TULORA).</summary>
        public IDictionary<string, AbsenceParameters> GetOvertimeJogcimkkodFromKodoloJ()
        {
            return ToAbsenceParameterDict(PortalRightsManager.GetOvertimeJogcimkkodFromKodoloJ());
        }

        /// <summary>Készenlét jogcímek (Csoport1 = KESZENLET).</summary>
        public IDictionary<string, AbsenceParameters> GetKeszenletJogcimkkodFromKodoloJ()
        {
            return ToAbsenceParameterDict(PortalRightsManager.GetKeszenletJogcimkkodFromKodoloJ());
        }

        /// <summary>Ügyelet jogcímek (Csoport1 = UGYELET).</summary>
        public IDictionary<string, AbsenceParameters> GetUgyeletJogcimkkodFromKodoloJ()
        {
            return ToAbsenceParameterDict(PortalRightsManager.GetUgyeletJogcimkkodFromKodoloJ());
        }

        /// <summary>Órás hiányzás jogcímek (Csoport1 = HIANYZAS_ORA).</summary>
        public IDictionary<string, AbsenceParameters> GetHianyzasOraJogcimkodFromKodoloJ()
        {
            return ToAbsenceParameterDict(PortalRightsManager.GetHianyzasOraJogcimkkodFromKodoloJ());
        }

        /// <summary>Pótlék jogcímek (Csoport1 = POTLEK).</summary>
        public IDictionary<string, AbsenceParameters> GetAllowanceJogcimkkodFromKodoloJ()
        {
            return ToAbsenceParameterDict(PortalRightsManager.GetAllowanceJogcimkkodFromKodoloJ());
        }

        /// <summary>
        /// Ledolgozás jogcím (Csoport2 = LEDOLGOZAS): AbsenceParameters(jogcím kód, oszlop = Csoport3, Ertek), or null.
        /// </summary>
        /// <remarks>
        /// Here DayType holds the entitlement: GetCompensateHours compares it with the "&lt;column&gt;_JC" value,
        /// and PlanCopy's default is new AbsenceParameters("437", "M1", 0).
        /// </remarks>
        public AbsenceParameters GetLedolgozasJogcimkodFromKodoloJ()
        {
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetLedolgozasJogcimkkodFromKodoloJ()))
            {
                // Rows with a blank jogcím are skipped. If none has one, the result is null.
                if (Tr(k.JogcimKod) != string.Empty)
                {
                    return new AbsenceParameters(Tr(k.JogcimKod), Tr(k.Csoport3), k.Ertek);
                }
            }
            return null;
        }

        /// <summary>Beosztástól eltérés, kalkulált (Csoport1 = BEOSZT_ELT_MV_KALK).</summary>
        public KeyValuePair<string, AbsenceParameters> GetElteresKalkulaltJogcimFromKodoloJ()
        {
            return ToAbsenceParameterPair(PortalRightsManager.GetElteresKalkulaltJogcimFromKodoloJ());
        }

        /// <summary>Beosztástól eltérés, jóváhagyott (Csoport1 = BEOSZT_ELT_MV_JOVA).</summary>
        public KeyValuePair<string, AbsenceParameters> GetElteresJovahagyottJogcimFromKodoloJ()
        {
            return ToAbsenceParameterPair(PortalRightsManager.GetElteresJovahagyottJogcimFromKodoloJ());
        }

        /// <summary>Beosztástól eltérés, elutasított (Csoport1 = BEOSZT_ELT_MV_ELUT).</summary>
        public KeyValuePair<string, AbsenceParameters> GetElteresElutasitottJogcimFromKodoloJ()
        {
            return ToAbsenceParameterPair(PortalRightsManager.GetElteresElutasitottJogcimFromKodoloJ());
        }

        /// <summary>Automatikus műszakfelismerés sablononként (Csoport1 = AUT_MUSZAK_FELISM; sablon = Csoport2, ShiftDetection(Csoport3, Szoveg)).</summary>
        public IDictionary<int, ShiftDetection> GetShiftDetectionJogcimkodFromKodoloJ()
        {
            IDictionary<int, ShiftDetection> retVal = new Dictionary<int, ShiftDetection>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetShiftDetectionJogcimkodFromKodoloJ()))
            {
                int templateId;
                // The first usable row per template wins. If ShiftDetection rejects a row, nothing
                // is added for it, so a later row for the same template can still be taken.
                if (TryGetTemplateId(k, out templateId) && !retVal.ContainsKey(templateId))
                {
                    try
                    {
                        retVal.Add(templateId, new ShiftDetection(Tr(k.Csoport3), Tr(k.Szoveg)));
                    }
                    catch (FormatException) { }          // hibás "perc;perc" beállítás: a sablon kimarad
                    catch (IndexOutOfRangeException) { }
                    catch (OverflowException) { }
                }
            }
            return retVal;
        }

        /// <summary>Jelenléti részletezés típusa sablononként (Csoport1 = JELEN_RESZLET_TIP; sablon = Csoport2, típus = Csoport3 név vagy szám, különben Ertek).</summary>
        public IDictionary<int, AttendanceDetailsTypeEnum> GetAttendanceDetailsTypeListJogcimkodFromKodoloJ()
        {
            IDictionary<int, AttendanceDetailsTypeEnum> retVal = new Dictionary<int, AttendanceDetailsTypeEnum>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetAttendanceDetailsTypeListJogcimkodFromKodoloJ()))
            {
                int templateId;
                if (!TryGetTemplateId(k, out templateId) || retVal.ContainsKey(templateId))
                {
                    continue;
                }

                string value = Tr(k.Csoport3);
                AttendanceDetailsTypeEnum detailsType;
                int numeric;
                // Enum.TryParse also accepts numeric strings and returns their value even when no
                // member matches ("99" would parse). Numbers are therefore kept out of this
                // branch, so that the else branch checks them with Enum.IsDefined.
                if (value != string.Empty && !int.TryParse(value, out numeric) && Enum.TryParse(value, true, out detailsType))
                {
                    retVal.Add(templateId, detailsType);
                }
                else
                {
                    // Csoport3 is blank, a number, or a name that matches no member. Only a number
                    // in Csoport3 is used; in the other two cases Ertek is used. For example,
                    // Csoport3 "Foo" with Ertek 2 is read as 2.
                    if (!int.TryParse(value, out numeric))
                    {
                        numeric = k.Ertek;
                    }
                    // A number that matches no member leaves the template out, so callers find no
                    // entry for it rather than an undefined enum value.
                    if (Enum.IsDefined(typeof(AttendanceDetailsTypeEnum), numeric))
                    {
                        retVal.Add(templateId, (AttendanceDetailsTypeEnum)numeric);
                    }
                }
            }
            return retVal;
        }

        /// <summary>Műszakpótlék időkorlát sablononként (Csoport1 = MP_IDO_KORLAT; sablon = Csoport2, érték = Csoport3, különben Ertek).</summary>
        public IDictionary<int, int> GetShiftAllowanceTimeLimitListJogcimkodFromKodoloJ()
        {
            IDictionary<int, int> retVal = new Dictionary<int, int>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetShiftAllowanceTimeLimitListJogcimkodFromKodoloJ()))
            {
                int templateId;
                if (TryGetTemplateId(k, out templateId) && !retVal.ContainsKey(templateId))
                {
                    int limit;
                    // A numeric Csoport3 wins over Ertek. For example, Csoport3 "30" gives 30,
                    // while a blank Csoport3 with Ertek 45 gives 45.
                    if (!int.TryParse(Tr(k.Csoport3), out limit))
                    {
                        limit = k.Ertek;
                    }
                    retVal.Add(templateId, limit);
                }
            }
            return retVal;
        }

        /// <summary>Műszakpótlék felismerés (Csoport1 = MUSZAKPOTLEK; sablon = Csoport2, jogcím, műszak = Csoport3 "DE"/"DU"/"EJ", hét napja = Szoveg).</summary>
        public IList<ShiftAllowanceDetection> GetShiftAllowanceDetectionFromKodoloJ()
        {
            IList<ShiftAllowanceDetection> retVal = new List<ShiftAllowanceDetection>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetShiftAllowanceDetectionFromKodoloJ()))
            {
                int templateId;
                int dayOfWeek;
                // Rows whose Szoveg is not an integer are left out. The day is passed back in
                // normalised form, e.g. "03" becomes "3". Unlike the dictionary builders,
                // duplicate rows are all kept.
                if (TryGetTemplateId(k, out templateId) && int.TryParse(Tr(k.Szoveg), out dayOfWeek))
                {
                    retVal.Add(new ShiftAllowanceDetection(templateId, Tr(k.JogcimKod), Tr(k.Csoport3), dayOfWeek.ToString()));
                }
            }
            return retVal;
        }

        /// <summary>Túlóra jogcím naptípusonként (Csoport1 = MV_MENTES_NAP_NJ): AbsenceParameters(naptípus = Csoport2, jogcím, Ertek).</summary>
        public IList<AbsenceParameters> GetOvertimeByDayTypeJogcimkodFromKodoloJ()
        {
            return ToAbsenceParameterList(PortalRightsManager.GetOvertimeByDayTypeJogcimkkodFromKodoloJ());
        }

        /// <summary>Hétvégi pótlék jogcímek (Csoport1 = POTLEK, Szoveg = HETVEGI).</summary>
        public IList<string> GetPotlekJogcimkkodHetvegiFromKodoloJ()
        {
            return ToJogcimKodList(PortalRightsManager.GetPotlekJogcimkodHetvegiListFromKodoloJ());
        }

        /// <summary>Vasárnapi 24 órás pótlék jogcímek (Csoport1 = VASARNAPI_POTLEK_24).</summary>
        public IList<string> GetSundayAllowance24JogcimkodFromKodoloJ()
        {
            return ToJogcimKodList(PortalRightsManager.GetSundayAllowance24JogcimkkodFromKodoloJ());
        }

        /// <summary>FIPF/SF 168 órás pótlék jogcímek (Csoport1 = FIPFSF_168POTLEK24).</summary>
        public IList<string> GetSFPFFIOvertime24JogcimkkodFromKodoloJ()
        {
            return ToJogcimKodList(PortalRightsManager.GetSFPFFIOvertime24JogcimkkodFromKodoloJ());
        }

        /// <summary>Megszakítás nélküli munkarend utáni túlóra jogcímek (Csoport1 = NMU_AFT_MU_TULORA168).</summary>
        public IList<string> GetOvertimeMegszListNMUafterMU()
        {
            return ToJogcimKodList(PortalRightsManager.GetOvertimeMegszListNMUafterMUJogcimkkodFromKodoloJ());
        }

        /// <summary>Törzsidő jogcím (Csoport1 = HIANYZAS_ORA, Szoveg = TORZSIDO).</summary>
        public string GetMasterTimeEntFromKodoloJ()
        {
            return FirstJogcimKod(PortalRightsManager.GetMasterTimeEntitlementFromKodoloJ());
        }

        /// <summary>Kiegészítő idő jogcím (Csoport1 = HIANYZAS_ORA, Szoveg = KIEGIDO).</summary>
        public string GetBaseDiffEntFromKodoloJ()
        {
            return FirstJogcimKod(PortalRightsManager.GetBaseDiffEntitlementFromKodoloJ());
        }

        /// <summary>Minimális túlóra órában (Csoport1 = TULORA_MINIMUM).</summary>
        public double GetMinimumOvertimeHours()
        {
            return PortalRightsManager.GetMinimumOvertimeHours();
        }

        /// <summary>Többsoros túlóra mozgás alapján (Csoport1 = TOBBSOR_TULORA).</summary>
        public bool GetIsMultiLineEnabledByMovement()
        {
            return PortalRightsManager.GetIsMultiLineEnabledByMovement();
        }

        /// <summary>Kieső idő (Csoport1 = KIESO_IDO): LostTime(Ertek, Csoport2, Szoveg, jogcím); default LostTime() when not set up.</summary>
        public LostTime GetLostTimeJogcimkodFromKodoloJ()
        {
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetLostTimeJogcimkodFromKodoloJ()))
            {
                try
                {
                    // The first row that LostTime accepts wins. Rows that throw FormatException or
                    // OverflowException are skipped.
                    return new LostTime(k.Ertek, Tr(k.Csoport2), Tr(k.Szoveg), Tr(k.JogcimKod));
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }
            // The callers read its fields without a null check; the default has no entitlement, so nothing is booked.
            return new LostTime();
        }

        /// <summary>Állásidő (Csoport1 = ALLASIDO): CPDownTimeParameter(jogcím, oszlop = Csoport3), or null.</summary>
        public CPDownTimeParameter GetDownTimeParameter()
        {
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetDownTimeParameter()))
            {
                // Only the first row is used.
                return new CPDownTimeParameter(Tr(k.JogcimKod), Tr(k.Csoport3));
            }
            return null;
        }

        /// <summary>Túlóra pótlékok (Csoport1 = POTLEK, Csoport2 = TULORA): AbsenceParameters(Csoport2, jogcím, Ertek = %).</summary>
        public IList<AbsenceParameters> GetOvertimeAllowances()
        {
            return ToAbsenceParameterList(PortalRightsManager.GetOvertimeAllowances());
        }

        /// <summary>Pótlék feltöltés (Csoport1 = POTLEK_TOLT): pótlék jogcím → folyamatos jár jogcím (Csoport2).</summary>
        public IDictionary<string, string> GetPotlekToltFromKodoloJ()
        {
            IDictionary<string, string> retVal = new Dictionary<string, string>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetPotlekToltFromKodoloJ()))
            {
                string key = Tr(k.JogcimKod);
                if (key != string.Empty && !retVal.ContainsKey(key))
                {
                    retVal.Add(key, Tr(k.Csoport2));
                }
            }
            return retVal;
        }

        /// <summary>Munkaközi szünetek összevonása (Csoport1 = SUM_MK_SZUN): true if the row exists (as GetIsMultiLineEnabledByMovement).</summary>
        public bool GetSumMkSzunFromKodoloJ()
        {
            // Only the presence of a row matters; its values are not read.
            return Rows(PortalRightsManager.GetSumMkSzunFromKodoloJ()).Count > 0;
        }

        /// <summary>
        /// Ebédidő intervallum(ok) "HHmm" → "HHmm": the SUM_MK_SZUN rows' Csoport2 (kezdet) and Csoport3 (vég).
        /// </summary>
        /// <remarks>
        /// The DAL has no look-up for it; it is only read when SUM_MK_SZUN is on, so it is taken from that row.
        /// Rows without two valid times are left out (the caller then keeps its 11:00–14:00 default).
        /// </remarks>
        public IList<KeyValuePair<string, string>> GetLaunchInterval()
        {
            IList<KeyValuePair<string, string>> retVal = new List<KeyValuePair<string, string>>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetSumMkSzunFromKodoloJ()))
            {
                string begin = Tr(k.Csoport2);
                string end = Tr(k.Csoport3);
                // Both bounds must parse as times; a row with only one usable bound is dropped.
                // The trimmed strings are returned, not the parsed times.
                if (begin != string.Empty && end != string.Empty
                    && Helper.StringToTimeNull(begin) != null && Helper.StringToTimeNull(end) != null)
                {
                    retVal.Add(new KeyValuePair<string, string>(begin, end));
                }
            }
            return retVal;
        }

        #endregion

        #region Hiányzás rögzítésének helye

        /// <summary>
        /// Hol rögzítették a nap hiányzását: nincs bérrendszeri hiányzás → PortalGeneral;
        /// bérrendszeri (ZalreFen) hiányzás → ZalreFen, módosított (ModStatusz != 0) → ZalreFenModified.
        /// </summary>
        public static AttendanceAbsenceRecordTypeEnum GetAbsenceRecordType(OpusBerHianyzas hianyzas)
        {
            // A row with a blank HiOka counts as no payroll absence, just like a missing row.
            if (hianyzas == null || Tr(hianyzas.HiOka) == string.Empty)
            {
                return AttendanceAbsenceRecordTypeEnum.PortalGeneral;
            }
            // Any non-zero ModStatusz counts as modified.
            return hianyzas.ModStatusz != 0 ? AttendanceAbsenceRecordTypeEnum.ZalreFenModified : AttendanceAbsenceRecordTypeEnum.ZalreFen;
        }

        #endregion

        #region Mozgás típusok (beléptető import, AttendanceExtended)

        /// <summary>Mozgás típusok (Csoport1 = MOZGAS_TIPUS): mozgás kód (Csoport3) → MovementDirection.</summary>
        public IDictionary<string, MovementDirection> GetMovementDirectionTypes()
        {
            // The import managers ask for it for every line: read once per PortalManager.
            if (m_movementDirectionTypes == null)
            {
                m_movementDirectionTypes = GetMovementDirectionTypes(m_session, m_culture);
            }
            return m_movementDirectionTypes;
        }

        /// <summary>Mozgás típusok (Csoport1 = MOZGAS_TIPUS): mozgás kód (Csoport3) → MovementDirection.</summary>
        /// <remarks>
        /// Keyed by the event code (MovementDirection.MovementEventCode = Csoport3): AttendanceExtended looks the
        /// absence codes up by MovementEventCode and the import managers by the same terminal code.
        /// The DAL opens its own session; session and culture are kept for the callers' signature.
        /// </remarks>
        public static IDictionary<string, MovementDirection> GetMovementDirectionTypes(ISession session, VTPCultureInfo culture)
        {
            IDictionary<string, MovementDirection> retVal = new Dictionary<string, MovementDirection>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetMovementTypeFromKodoloJ()))
            {
                string key = Tr(k.Csoport3);
                if (key != string.Empty && !retVal.ContainsKey(key))
                {
                    // Detached copy without nulls: MovementDirection trims every field it reads.
                    OpusKodoloJ row = new OpusKodoloJ(Tr(k.Tipus), k.Sorszam, Tr(k.JogcimKod), Tr(k.AlkMod), Tr(k.Kezd), Tr(k.Vege), k.Ertek,
                        Tr(k.Csoport1), Tr(k.Csoport2), Tr(k.Csoport3), Tr(k.Szoveg));
                    retVal.Add(key, new MovementDirection(row));
                }
            }
            return retVal;
        }

        /// <summary>Mozgás típus hiányzás kódjai (Csoport1 = MOZG_TIP_HIANYZASKOD): mozgás kód (Csoport3) → hiányzás jogcím.</summary>
        public IDictionary<string, string> GetMovementDirectionAbsenceCodes()
        {
            // The static overload always returns a dictionary, so null here only means it has not
            // been read yet.
            if (m_movementDirectionAbsenceCodes == null)
            {
                m_movementDirectionAbsenceCodes = GetMovementDirectionAbsenceCodes(m_session, m_culture);
            }
            return m_movementDirectionAbsenceCodes;
        }

        /// <summary>Mozgás típus hiányzás kódjai (Csoport1 = MOZG_TIP_HIANYZASKOD): mozgás kód (Csoport3) → hiányzás jogcím.</summary>
        /// <remarks>Keyed like GetMovementDirectionTypes (the movement code in Csoport3), the value is the row's JogcimKod.</remarks>
        public static IDictionary<string, string> GetMovementDirectionAbsenceCodes(ISession session, VTPCultureInfo culture)
        {
            IDictionary<string, string> retVal = new Dictionary<string, string>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetMovementTypeAbsenceCodeFromKodoloJ()))
            {
                string key = Tr(k.Csoport3);
                if (key != string.Empty && !retVal.ContainsKey(key))
                {
                    retVal.Add(key, Tr(k.JogcimKod));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Mozgás hiányzás jogcímek folytatással (Csoport1 = MOZGAS_TIPUS_HIANYZAS): hiányzás jogcím → true ha Ertek != 0
        /// (a hiányzás a következő napokon is tart, ha nincs mozgás).
        /// </summary>
        /// <remarks>
        /// The DAL declares the key (PROPERTY_KODOLOJWEBIV_MOZGAS_TIPUS_HIANYZAS) but has no method for it:
        /// read through PortalRightsManager.GetAkodFromKodoloJ. GetAbsenceMainRowIfNeeded compares the key with an absence code.
        /// </remarks>
        public static IDictionary<string, bool> GetMovementAbsenceCodeWithComplete(ISession session, VTPCultureInfo culture)
        {
            IDictionary<string, bool> retVal = new Dictionary<string, bool>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetAkodFromKodoloJ(KODOLOJ_MOZGAS_TIPUS_HIANYZAS)))
            {
                string key = Tr(k.JogcimKod);
                if (key != string.Empty && !retVal.ContainsKey(key))
                {
                    // Any non-zero Ertek counts as true, e.g. 1 or -1; only 0 gives false.
                    retVal.Add(key, k.Ertek != 0);
                }
            }
            return retVal;
        }

        #endregion

        #region Felhasználók

        /// <summary>Felhasználó azonosító alapján, vagy null.</summary>
        public User GetUserById(int userId)
        {
            VtpUser user = PortalUserManager.GetUserById(m_session, userId);
            return user == null ? null : new User(user, m_session, m_culture);
        }

        /// <summary>Felhasználók generáltság szerint (PortalUserManager.GetUserListByGenerated).</summary>
        public IList<User> GetUserList(UserGenerated generated)
        {
            return ToUserList(PortalUserManager.GetUserListByGenerated(m_session, generated), m_session, m_culture);
        }

        /// <summary>Felhasználók törzsszám lista alapján.</summary>
        public IEnumerable<User> GetUserListByTorzsszamList(ISession session, VTPCultureInfo culture, List<string> torzsszamList)
        {
            // A null or empty list returns an empty result without calling the DAL.
            if (torzsszamList == null || torzsszamList.Count == 0)
            {
                return new List<User>();
            }
            return ToUserList(PortalUserManager.GetUserListByTorzsszamList(session, torzsszamList), session, culture);
        }

        /// <summary>
        /// Felhasználók keresése a bejelentkezett felhasználó jogosultsága és a szűrő alapján (PortalUserManager.SearchUser).
        /// </summary>
        /// <param name="loggedUser">A bejelentkezett felhasználó (szerepköre: UserRights.RoleType)</param>
        /// <param name="parameters">Keresési szűrő</param>
        /// <param name="authority">Hatáskör</param>
        /// <param name="approvalAndFillFilterEnabled">Jóváhagyás/kitöltés szűrés engedélyezett</param>
        /// <param name="isReadOnly">A visszaadott User objektumok csak olvashatók</param>
        /// <param name="begin">Időszak kezdete; null: a szűrőből (dátum, év/hónap), különben az aktuális hónap</param>
        /// <param name="end">Időszak vége; null: mint begin</param>
        /// <param name="egysegKodList">A bejelentkezett felhasználó érvényes egység jogai (a DAL tölti)</param>
        /// <param name="delegationBerAzonList">A delegálással látott jogviszonyok (a DAL tölti)</param>
        public IList<User> SearchUser(User loggedUser, SearchFilterParams parameters, AuthorityTypeEnum authority, bool approvalAndFillFilterEnabled, bool isReadOnly,
            DateTime? begin, DateTime? end, ref List<string> egysegKodList, ref List<int> delegationBerAzonList)
        {
            IList<User> retVal = new List<User>();
            // Missing input gives an empty list, and the two ref lists are left exactly as the
            // caller passed them.
            if (loggedUser == null || loggedUser.GetDalUser() == null || parameters == null)
            {
                return retVal;
            }

            DateTime searchBegin;
            DateTime searchEnd;
            GetSearchInterval(parameters, out searchBegin, out searchEnd);
            // Explicit bounds win over the filter's interval, and each one does so on its own.
            // Giving only begin keeps the filter's end.
            if (begin.HasValue) searchBegin = begin.Value;
            if (end.HasValue) searchEnd = end.Value;

            // A user without UserRights is searched as a Simple role.
            RoleTypeEnum role = loggedUser.UserRights != null ? loggedUser.UserRights.RoleType : RoleTypeEnum.Simple;

            LoadAkodParameters();
            // With no MUNKAKOR row, the DAL gets an empty column name and group -1.
            string munkakorAkod = m_munkakorAkod != null ? m_munkakorAkod.ColumnName : string.Empty;
            int munkakorCsoport = m_munkakorAkod != null ? m_munkakorAkod.Code : -1;
            int kompetenciaCsoport = -1;
            if (!string.IsNullOrEmpty(parameters.SelectedKompetencia))
            {
                // Only read when the filter uses it (OpusJogvAdatok.AdatCsoport of the competences).
                AkodParameters kompetenciaAkod = GetAkodParameter(KODOLOJ_AKOD_KOMPETENCIA);
                // Unlike the three cached akód rows, this one is read again on every search that
                // filters by competence. If there is no row, the group stays -1.
                if (kompetenciaAkod != null) kompetenciaCsoport = kompetenciaAkod.Code;
            }

            IList<VtpUser> vtpUserList = PortalUserManager.SearchUser(m_session, loggedUser.GetDalUser(), role, parameters, authority, searchBegin, searchEnd,
                approvalAndFillFilterEnabled, munkakorAkod, munkakorCsoport, kompetenciaCsoport, ref egysegKodList, ref delegationBerAzonList);

            if (vtpUserList != null)
            {
                foreach (VtpUser vtpUser in vtpUserList)
                {
                    if (vtpUser != null)
                    {
                        // Null entries from the DAL are skipped. Every User gets the same
                        // read-only flag and authority.
                        retVal.Add(new User(vtpUser, m_session, m_culture, isReadOnly, authority));
                    }
                }
            }
            return retVal;
        }

        /// <summary>A keresés időszaka a szűrőből, ahogy az AttendanceManager számolja (év/hónap, majd dátumtól-ig).</summary>
        private void GetSearchInterval(SearchFilterParams parameters, out DateTime begin, out DateTime end)
        {
            // The default is the current calendar month: begin is the 1st, end is the 1st of the
            // next month. For December, AddMonths moves the end into January of the next year.
            begin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            end = begin.AddMonths(1);

            string ev = Tr(parameters.SelectedEv);
            string honaptol = Tr(parameters.SelectedTargyhonaptol);
            int year;
            int month;
            // The month range check keeps new DateTime from throwing on a bad month such as "13".
            // Parameters.GetAttendanceIntervallByParameters may then move begin and end, so the
            // calendar month is only its starting value.
            if (int.TryParse(ev, out year) && int.TryParse(honaptol, out month) && month >= 1 && month <= 12)
            {
                begin = new DateTime(year, month, 1);
                end = begin.AddMonths(1);
                Parameters.GetAttendanceIntervallByParameters(ev, honaptol, ref begin, ref end);
            }

            string datumtol = Tr(parameters.SelectedDatumtol);
            string datumig = Tr(parameters.SelectedDatumig);
            // Both dates must be given. When they are, they override the year/month interval
            // completely. A single date on its own is ignored.
            if (datumtol != string.Empty && datumig != string.Empty)
            {
                begin = Helper.StringToDate(datumtol);
                end = Helper.StringToDate(datumig);
                // A one-day filter (from equals to) would give an empty interval. The end is moved
                // one day later, so the selected day itself is searched.
                if (begin == end)
                {
                    end = end.AddDays(1);
                }
            }
        }

        /// <summary>
        /// Igaz, ha a felhasználó adatai a bejelentkezett felhasználónak csak olvashatók
        /// (nincs felhasználó, vagy a User objektum csak olvasható).
        /// </summary>
        public static bool SetReadOnly(User user, User loggedUser, Parameter param)
        {
            // If either user is missing, the data is treated as read-only.
            if (user == null || loggedUser == null)
            {
                return true;
            }
            return user.ReadOnly;
        }

        #endregion

        #region Jogviszony, munkakör, egység

        /// <summary>Jogviszony bér azonosító alapján (PortalUserManager.GetJogviszonyByBerAzon: nem törölt).</summary>
        public OpusJogviszonyber GetOpusJogviszonyByBerAzon(int berAzon)
        {
            return GetOpusJogviszonyByBerAzon(m_session, berAzon);
        }

        /// <summary>Jogviszony bér azonosító alapján (PortalUserManager.GetJogviszonyByBerAzon: nem törölt).</summary>
        public static OpusJogviszonyber GetOpusJogviszonyByBerAzon(ISession session, int berAzon)
        {
            return PortalUserManager.GetJogviszonyByBerAzon(session, berAzon);
        }

        /// <summary>A jogviszony adott napon érvényes törzs adata (PortalUserManager.GetJogvTort), vagy null.</summary>
        public Jogvtort GetJogvTort(int berAzon, string day)
        {
            OpusJogvtort jogvtort = PortalUserManager.GetJogvTort(m_session, berAzon, day);
            return jogvtort == null ? null : new Jogvtort(this, jogvtort);
        }

        /// <summary>Munkakör akód (Csoport1 = MUNKAKOR: adat csoport = Csoport2, OpusJogvtort oszlop = Csoport3), or null.</summary>
        public AkodParameters GetMunkakorAkodParameterFromKodoloJ()
        {
            LoadAkodParameters();
            return m_munkakorAkod;
        }

        /// <summary>Műszakrend akód (Csoport1 = MUSZAKREND: adat csoport = Csoport2, OpusJogvtort oszlop = Csoport3), or null.</summary>
        public AkodParameters GetMuszakrendAkodParameterFromKodoloJ()
        {
            LoadAkodParameters();
            return m_muszakrendAkod;
        }

        /// <summary>Speciális akód (Csoport1 = SPECIALIS: adat csoport = Csoport2, OpusJogvtort oszlop = Csoport3), or null.</summary>
        public AkodParameters GetSpecialisAkodParameterFromKodoloJ()
        {
            LoadAkodParameters();
            return m_specialisAkod;
        }

        /// <summary>Az adat csoport kódjai: adat kód → név (PortalRightsManager.GetOpusAdatKodList).</summary>
        /// <param name="adatCsoportCode">Adat csoport (AkodParameters.Code)</param>
        /// <param name="withDeleted">A törölt kódok is (megjelenítéshez: a régi kód neve is látsszon)</param>
        public IDictionary<string, string> GetOpusAdatKodList(int adatCsoportCode, bool withDeleted)
        {
            // The deleted flag is part of the key, e.g. "12|True" and "12|False", so the two
            // variants are cached separately. The cache lives as long as this instance and is
            // never cleared here.
            string cacheKey = adatCsoportCode.ToString() + "|" + withDeleted.ToString();
            IDictionary<string, string> retVal;
            if (m_opusAdatKodCache.TryGetValue(cacheKey, out retVal))
            {
                return retVal;
            }

            retVal = new Dictionary<string, string>();
            IList list = PortalRightsManager.GetOpusAdatKodList(m_session, adatCsoportCode);
            if (list != null)
            {
                foreach (object item in list)
                {
                    OpusAdatKod adatKod = item as OpusAdatKod;
                    if (adatKod == null)
                    {
                        continue;
                    }
                    string torolt = Tr(adatKod.Torolt);
                    // A blank or "0" Torolt counts as not deleted. Any other value is treated as
                    // deleted.
                    if (!withDeleted && torolt != string.Empty && torolt != "0")
                    {
                        continue;
                    }
                    string key = adatKod.AdatKod.ToString();
                    // When two rows share a code, the first row's name is kept.
                    if (!retVal.ContainsKey(key))
                    {
                        retVal.Add(key, Tr(adatKod.Nev));
                    }
                }
            }
            // An empty result is cached too, so a group with no codes is not queried again by this
            // instance.
            m_opusAdatKodCache[cacheKey] = retVal;
            return retVal;
        }

        /// <summary>Szervezeti egység kód alapján (PortalRightsManager.GetOpusEgysegByEgysegKod), vagy null.</summary>
        public Egyseg GetEgysegByEgysegKod(string egysegKod)
        {
            OpusEgyseg opusEgyseg = PortalRightsManager.GetOpusEgysegByEgysegKod(m_session, egysegKod);
            return opusEgyseg == null ? null : new Egyseg(m_session, opusEgyseg, m_culture);
        }

        /// <summary>Naptár napok dátum szerint (PortalHolidayManager.GetNaptarListDict), "yyyyMMdd" -tól -ig.</summary>
        public static IDictionary<DateTime, OpusNaptar> GetOpusNaptarDict(ISession session, string from, string to)
        {
            return PortalHolidayManager.GetNaptarListDict(session, from, to);
        }

        #endregion

        #region Export paraméterek (ExportManager)

        /// <summary>Tiltott munkakódok cafeteria/pótlék juttatáshoz (Csoport1 = POTL_MKOR_TILT).</summary>
        public IList<CPAllowanceDeniedJobCodes> GetAllowanceDeniedJobCodes()
        {
            IList<CPAllowanceDeniedJobCodes> retVal = new List<CPAllowanceDeniedJobCodes>();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetAllowanceDeniedJobCodes()))
            {
                // The row goes to the constructor as read, without the trimming this class applies
                // elsewhere.
                retVal.Add(new CPAllowanceDeniedJobCodes(k));
            }
            return retVal;
        }

        /// <summary>A munkakód mező (Csoport1 = MUNKAKOR), or null.</summary>
        public CPJobCodeField GetJobCodeField()
        {
            OpusKodoloJ k = PortalRightsManager.GetJobCodeField();
            // The row is passed on as read, untrimmed.
            return k == null ? null : new CPJobCodeField(k);
        }

        /// <summary>Keret pihenőnap órák export jogcímei (Csoport1 = EXPORT_KERET_PI_T), or null.</summary>
        public CPExportFramePIHours GetExportFramePIHours()
        {
            OpusKodoloJ k = PortalRightsManager.GetExportFramePIHours();
            return k == null ? null : new CPExportFramePIHours(k);
        }

        /// <summary>Keret feletti órák export jogcímei (Csoport1 = EXPORT_KERET_FEL_T), or null.</summary>
        public CPExportFrameOverOvertimeHours GetExportFrameOverOvertimeHours()
        {
            OpusKodoloJ k = PortalRightsManager.GetExportFrameOverOvertimeHours();
            return k == null ? null : new CPExportFrameOverOvertimeHours(k);
        }

        /// <summary>Hiányzás export (Csoport1 = EXPORT_HIANYZAS; fájl: Parameter.GetAbsenceExportFileName()).</summary>
        public ExportParameter GetExportHianyzasFromKodoloJ(string exportFolder)
        {
            return ToExportParameter(PortalRightsManager.GetExportHianyzasFromKodoloJ(), exportFolder, Parameter.GetAbsenceExportFileName(), ExportDataTypeEnum.EXPORT_TYPE_ABSENCE);
        }

        /// <summary>Pótlék export (Csoport1 = EXPORT_POTLEK; fájl: Parameter.GetAllowanceExportFileName()).</summary>
        public ExportParameter GetExportPotlekFromKodoloJ(string exportFolder)
        {
            return ToExportParameter(PortalRightsManager.GetExportPotlekFromKodoloJ(), exportFolder, Parameter.GetAllowanceExportFileName(), ExportDataTypeEnum.EXPORT_TYPE_ALLOWANCE);
        }

        /// <summary>Túlóra export (Csoport1 = EXPORT_TULORA; fájl: Parameter.GetOvertimeExportFileName()).</summary>
        public ExportParameter GetExportTuloraFromKodoloJ(string exportFolder)
        {
            return ToExportParameter(PortalRightsManager.GetExportTuloraFromKodoloJ(), exportFolder, Parameter.GetOvertimeExportFileName(), ExportDataTypeEnum.EXPORT_TYPE_OVERTIME);
        }

        /// <summary>Eltérés export (Csoport1 = EXPORT_ELTERES; fájl: Parameter.GetAllowanceExportFileName(), a pótlékokkal egy fájlba).</summary>
        public ExportParameter GetExportElteresFromKodoloJ(string exportFolder)
        {
            return ToExportParameter(PortalRightsManager.GetExportElteresFromKodoloJ(), exportFolder, Parameter.GetAllowanceExportFileName(), ExportDataTypeEnum.EXPORT_TYPE_DIFFERENCE);
        }

        /// <summary>Műszakpótlék export (Csoport1 = EXPORT_MUSZAK_POTLEK; fájl: Parameter.GetShiftWorkExportFileName()).</summary>
        public ExportParameter GetExportMuszakPotlekFromKodoloJ(string exportFolder)
        {
            return ToExportParameter(PortalRightsManager.GetExportMuszakPotlekFromKodoloJ(), exportFolder, Parameter.GetShiftWorkExportFileName(), ExportDataTypeEnum.EXPORT_TYPE_SHIFT_WORK);
        }

        /// <summary>Vasárnapi pótlék export (Csoport1 = EXPORT_VAS_POTLEK; fájl: Parameter.GetSundayExportFileName()).</summary>
        public ExportParameter GetExportVasarnapiPotlekFromKodoloJ(string exportFolder)
        {
            return ToExportParameter(PortalRightsManager.GetExportVasarnapiPotlekFromKodoloJ(), exportFolder, Parameter.GetSundayExportFileName(), ExportDataTypeEnum.EXPORT_TYPE_SUNDAY_WORK);
        }

        /// <summary>
        /// Abacus hiányzás export (Csoport1 = EXPORT_AB_HIANYZAS): fájlnév (Szoveg, üresen Parameter.GetAbsenceExportFileName()) → paraméter a fájl jogcímeivel.
        /// </summary>
        public IDictionary<string, ExportParameterAbacus> GetExportAbacusHianyzasFromKodoloJ(string exportFolder)
        {
            IDictionary<string, ExportParameterAbacus> retVal = new Dictionary<string, ExportParameterAbacus>();
            string defaultFileName = Parameter.GetAbsenceExportFileName();
            // Rows with a blank Szoveg and rows that name the default file explicitly end up in
            // the same group. Group keys are unique, so the Add below cannot collide.
            foreach (IGrouping<string, OpusKodoloJ> file in Rows(PortalRightsManager.GetExporABtHianyzasFromKodoloJ()).GroupBy(k => AbacusFileName(k, defaultFileName)))
            {
                retVal.Add(file.Key, ToExportParameterAbacus(file.ToList(), exportFolder, file.Key, ExportDataTypeEnum.EXPORT_TYPE_ABACUS_ABSENCE));
            }
            return retVal;
        }

        /// <summary>
        /// Abacus export (Csoport1 = EXPORT_AB): fájlnév (Szoveg, üresen Parameter.GetAllowanceExportFileName()) →
        /// jogcím → paraméter (egy jogcím, oszlopok = Csoport3, vesszővel elválasztva).
        /// </summary>
        public IDictionary<string, IDictionary<string, ExportParameterAbacus>> GetExportABFromKodoloJ(string exportFolder)
        {
            IDictionary<string, IDictionary<string, ExportParameterAbacus>> retVal = new Dictionary<string, IDictionary<string, ExportParameterAbacus>>();
            string defaultFileName = Parameter.GetAllowanceExportFileName();
            foreach (OpusKodoloJ k in Rows(PortalRightsManager.GetExportAbacusFromKodoloJ()))
            {
                string jogcim = Tr(k.JogcimKod);
                if (jogcim == string.Empty)
                {
                    continue;
                }
                string fileName = AbacusFileName(k, defaultFileName);
                IDictionary<string, ExportParameterAbacus> fileParams;
                if (!retVal.TryGetValue(fileName, out fileParams))
                {
                    fileParams = new Dictionary<string, ExportParameterAbacus>();
                    retVal.Add(fileName, fileParams);
                }
                // Within one file the first row per jogcím wins. The same jogcím under two
                // different files is kept in both.
                if (!fileParams.ContainsKey(jogcim))
                {
                    // A one-row list is built here, so the columns come from this row's Csoport3
                    // alone.
                    fileParams.Add(jogcim, ToExportParameterAbacus(new List<OpusKodoloJ> { k }, exportFolder, fileName, ExportDataTypeEnum.EXPORT_TYPE_ABACUS));
                }
            }
            return retVal;
        }

        /// <summary>Vasárnapi pótlék Abacus export (Csoport1 = EXPORT_VAS_POTLEK; fájl: Szoveg, üresen Parameter.GetSundayExportFileName()).</summary>
        public ExportParameterAbacus GetExportVasarnapiPotlekFromKodoloJAbacus(string exportFolder)
        {
            IList<OpusKodoloJ> rows = Rows(PortalRightsManager.GetExportVasarnapiPotlekFromKodoloJ());
            // Only the first row's Szoveg names the file; the Szoveg of the other rows is not
            // read.
            string fileName = rows.Count > 0 ? AbacusFileName(rows[0], Parameter.GetSundayExportFileName()) : Parameter.GetSundayExportFileName();
            // With no rows, this still returns a parameter, with an empty entitlement list and
            // null columns.
            return ToExportParameterAbacus(rows, exportFolder, fileName, ExportDataTypeEnum.EXPORT_TYPE_SUNDAY_WORK);
        }

        #endregion
    }
}
