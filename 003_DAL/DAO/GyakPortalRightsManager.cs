/*
 * Static NHibernate helpers that read Opus lookup tables and the OpusKodoloJ code table, and write
 * a few of those entities back. Nearly every OpusKodoloJ query follows one recipe: build a
 * criteria on OpusKodoloJ, require Tipus to equal PROPERTY_KODOLO_J_TIPUS, then add one or two key
 * values on Csoport1, Csoport2, Szoveg or AlkMod, and return the matching rows. Some methods use
 * the caller's ISession; most open a session of their own through Configurator.CreateSession. Each
 * write method wraps a single change in its own transaction on the caller's session. Template-plan
 * rows are grouped by AlkMod "TMP" plus the plan id as text in Csoport2, and
 * CreateOpusKodoloJListByTemplatePlanID clones one plan's rows onto another id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Abstract with only static members, so callers use it through the class name and never create
    /// an instance.
    /// </summary>
    public abstract class PortalRightsManager
    {
        #region Constants
        /// <summary>
        /// A mapped property name rather than a data value, used in the criteria of
        /// GetOpusUtkByUTKKod.
        /// </summary>
        private const string PROPERTY_OPUSUTK_UTKKOD = "UtkKod";

        #region Opusjog_cimek

        /// <summary>
        /// Every OpusKodoloJ query in this class requires Tipus to equal this value, so rows with
        /// any other Tipus are never returned.
        /// </summary>
        private const string PROPERTY_KODOLO_J_TIPUS = "HRS_JOGC";

        /// <summary>
        /// Most constants from here on are key values matched exactly against Csoport1. A few are
        /// matched against Csoport2 or Szoveg instead, and that is noted at the methods that use
        /// them. Matching is exact equality, so a stored key with trailing spaces or different case
        /// does not match.
        /// </summary>
        private const string PROPERTY_KODOLOJ_MP_IDO_KORLAT = "MP_IDO_KORLAT";

        private const string PROPERTY_KODOLOJ_JUTTATAS_NAP_NJ = "JUTTATAS_NAP_NJ";

        private const string PROPERTY_KODOLOJ_JUTTATAS_NAP_HI = "JUTTATAS_NAP_HI";

        private const string PROPERTY_KODOLOJ_JELEN_RESZLET_TIP = "JELEN_RESZLET_TIP";

        private const string PROPERTY_KODOLOJ_AUT_MUSZAK_FELISM = "AUT_MUSZAK_FELISM";

        private const string PROPERTY_KODOLOJ_KEREKITES = "KEREKITES";

        private const string PROPERTY_KODOLOJ_HIANYZAS = "HIANYZAS";

        private const string PROPERTY_KODOLOJ_KESZENLET = "KESZENLET";

        private const string PROPERTY_KODOLOJ_OVERTIME = "TULORA";

        private const string PROPERTY_KODOLOJ_VASARNAPI_POTLEK_24 = "VASARNAPI_POTLEK_24";

        private const string PROPERTY_KODOLOJ_FIPFSF_168POTLEK24 = "FIPFSF_168POTLEK24";

        private const string PROPERTY_KODOLOJ_NMU_AFT_MU_TULORA168 = "NMU_AFT_MU_TULORA168";

        private const string PROPERTY_KODOLOJ_UGYELET = "UGYELET";

        private const string PROPERTY_KODOLOJ_EGYEB_JAR = "EGYEB_JAR";

        private const string PROPERTY_KODOLOJ_DOKUMENTUM_TIPUSA = "DOKUMENT_TIPUS";

		private const string PROPERTY_KODOLOJ_HIANYZAS_ORA = "HIANYZAS_ORA";

        /// <summary>
        /// TORZSIDO and KIEGIDO are compared with Szoveg, not Csoport1. They narrow the
        /// HIANYZAS_ORA rows in GetMasterTimeEntitlementFromKodoloJ and
        /// GetBaseDiffEntitlementFromKodoloJ.
        /// </summary>
        private const string PROPERTY_KODOLOJ_TORZSIDO = "TORZSIDO";

        private const string PROPERTY_KODOLOJ_KIEGIDO = "KIEGIDO";

        /// <summary>
        /// POTLEK is the Csoport1 key with the most query variants. It is used alone, with Csoport2
        /// JELENLETI, PIHENONAP_POTLEK or TULORA, with Szoveg HETVEGI or one of the shift-allowance
        /// codes, and inside the OR conditions of the UGYELET and KESZENLET queries.
        /// </summary>
        private const string PROPERTY_KODOLOJ_POTLEK = "POTLEK";

        private const string PROPERTY_KODOLOJ_DALRODEX_JELENLETI_1M = "DALRODEX_JELENLETI_1M";

        private const string PROPERTY_KODOLOJ_MUNKAREND_SABLON = "MUNKAREND_SABLON";

        private const string PROPERTY_KODOLOJ_FIGYELMEZTETES = "FIGYELMEZTETES";

        private const string PROPERTY_KODOLOJ_BEOSZT_ELT_MV_KALK = "BEOSZT_ELT_MV_KALK";

        private const string PROPERTY_KODOLOJ_BEOSZT_ELT_MV_ELUT = "BEOSZT_ELT_MV_ELUT";

        private const string PROPERTY_KODOLOJ_BEOSZT_ELT_MV_JOVA = "BEOSZT_ELT_MV_JOVA";

        private const string PROPERTY_KODOLOJ_EXPORT_HIANYZAS = "EXPORT_HIANYZAS";

        private const string PROPERTY_KODOLOJ_EXPORT_AB_HIANYZAS = "EXPORT_AB_HIANYZAS";

        private const string PROPERTY_KODOLOJ_EXPORT_AB = "EXPORT_AB";

        private const string PROPERTY_KODOLOJ_EXPORT_POTLEK = "EXPORT_POTLEK";

        private const string PROPERTY_KODOLOJ_EXPORT_TULORA = "EXPORT_TULORA";

        private const string PROPERTY_KODOLOJ_EXPORT_MUSZAK_POTLEK = "EXPORT_MUSZAK_POTLEK";

        private const string PROPERTY_KODOLOJ_EXPORT_VASARNAPI_POTLEK = "EXPORT_VAS_POTLEK";

        private const string PROPERTY_KODOLOJ_EXPORT_ELTERES = "EXPORT_ELTERES";

        private const string PROPERTY_KODOLOJ_TORV_ELL_TILT = "TORV_ELL_TILT";

        private const string PROPERTY_KODOLOJ_CEGES_ELL_ENGED = "CEGES_ELL_ENGED";

        private const string PROPERTY_KODOLOJ_HETVEGI_MUSZAKREND = "HETVEGI_MUSZAKREND";

        /// <summary>
        /// Compared with Csoport2 rather than Csoport1 in GetLedolgozasJogcimkkodFromKodoloJ, so
        /// its rows can carry any Csoport1 value.
        /// </summary>
        private const string PROPERTY_KODOLOJ_LEDOLGOZAS = "LEDOLGOZAS";

        private const string PROPERTY_KODOLOJ_IDOBANK_SABLON = "IDOBANK_SABLON";

        /// <summary>
        /// CSUSZTATAS and FELDOLGOZATLAN are Csoport2 values that pick a subset of the Csoport1
        /// HIANYZAS rows.
        /// </summary>
        private const string PROPERTY_KODOLOJ_CSUSZTATAS = "CSUSZTATAS";

        private const string PROPERTY_KODOLOJ_FELDOLGOZATLAN = "FELDOLGOZATLAN";

        private const string PROPERTY_KODOLOJWEBIV_MOZGAS_TIPUS = "MOZGAS_TIPUS";

        private const string PROPERTY_KODOLOJWEBIV_MOZGAS_TIPUS_HIANYZAS = "MOZGAS_TIPUS_HIANYZAS";

        private const string PROPERTY_KODOLOJWEBIV_MOZGAS_TIPUS_HIANYZAS_KOD = "MOZG_TIP_HIANYZASKOD";

        /// <summary>
        /// These three codes are compared with Szoveg, always together with Csoport1 POTLEK, to
        /// select a single kind of allowance row.
        /// </summary>
        private const string PROPERTY_KODOLOJWEBIV_MUSZAKPOTLEK_DELUTAN_KOD = "MUPOTLDU";

        private const string PROPERTY_KODOLOJWEBIV_MUSZAKPOTLEK_EJSZAKA_KOD = "MUPOTLEJ";

        private const string PROPERTY_KODOLOJWEBIV_EJSZAKAI_POTLEK_KOD = "EJPOTL";

        private const string PROPERTY_KODOLOJ_MUSZAKPOTLEK = "MUSZAKPOTLEK";

        private const string PROPERTY_KODOLOJ_POTLEK_TOLT = "POTLEK_TOLT";

        private const string PROPERTY_KODOLOJ_PIHENONAP_POTLEK = "PIHENONAP_POTLEK";

        #region Template plans

        /// <summary>
        /// Compared with AlkMod, not Csoport1. Together with the plan id written as text into
        /// Csoport2, it marks the rows that belong to a template plan.
        /// </summary>
        private const string PROPERTY_KODOLO_J_TMP_PLAN_ALKMOD = "TMP";

        /// <summary>
        /// Public so other classes can use it as a key. Here it narrows a template plan's rows in
        /// GetOpusKodoloJBerPotlekidoTartamListByTemplatePlanID.
        /// </summary>
        public const string PROPERTY_KODOLOJ_BERPOTLEK_IDOTARTAM = "BERPOTLEK_IDOTARTAM";

        #endregion

        private const string PROPERTY_KODOLOJ_ELSZIDO_KOMP = "ELSZIDOSZAK_KOMP";

        private const string PROPERTY_KODOLOJ_ELSZIDO_KOMP_LIMIT = "ELSZID_KOMP_LIMIT";

        private const string PROPERTY_KODOLOJ_SABL_VISSZAFELT_TILT = "SABL_VISSZAFELT_TILT";

        private const string PROPERTY_KODOLOJ_SUM_MK_SZUN = "SUM_MK_SZUN";

        /// <summary>
        /// From here on the constants are public and can be used outside this class. In the queries
        /// below each one is compared with Csoport1.
        /// </summary>
        public const string PROPERTY_KODOLOJ_TILTOTT_JELSZAVAK = "TILTOTT_JELSZAVAK";

        public const string PROPERTY_KODOLOJ_KIESO_IDO = "KIESO_IDO";

        public const string PROPERTY_KODOLOJ_TULORA_MINIMUM = "TULORA_MINIMUM";

        public const string PROPERTY_KODOLOJ_TOBBSOR_TULORA = "TOBBSOR_TULORA";

        public const string PROPERTY_KODOLOJ_ALLASIDO = "ALLASIDO";

        public const string PROPERTY_KODOLOJ_POTL_MKOR_TILT = "POTL_MKOR_TILT";

        public const string PROPERTY_KODOLOJ_MUNKAKOR = "MUNKAKOR";

        public const string PROPERTY_KODOLOJ_EXPORT_KERET_FEL_T = "EXPORT_KERET_FEL_T";

        public const string PROPERTY_KODOLOJ_EXPORT_KERET_PI_T = "EXPORT_KERET_PI_T";

        #endregion
        #endregion

        #region CrearteAndUpdateHandlers

        /// <summary>
        /// Returns a new, unsaved entity. Nothing is written to the database until the caller
        /// persists it.
        /// </summary>
        public static VtpJogUtk CreateVtpJogUtk()
        {
            return new VtpJogUtk();
        }

        #endregion

        #region GetLists

        /// <summary>
        /// Returns every OpusUtk row through the caller's session, with no filter and no ordering,
        /// as a non-generic IList.
        /// </summary>
        public static IList GetOpusUtkList(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusUtk));
            return crit.List();

        }

        /// <summary>
        /// UniqueResult gives null when no row has this UtkKod and throws when more than one does.
        /// Callers must handle the null case.
        /// </summary>
        public static OpusUtk GetOpusUtkByUTKKod(ISession session, string UtkKod)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusUtk))
                .Add(Expression.Eq(PROPERTY_OPUSUTK_UTKKOD, UtkKod));

            return crit.UniqueResult<OpusUtk>();
        }

        /// <summary>
        /// The ascending Nev order does not decide between duplicates. UniqueResult still returns
        /// null for no match and throws when more than one unit shares the code.
        /// </summary>
        public static OpusEgyseg GetOpusEgysegByEgysegKod(ISession session, string egysegKod)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusEgyseg))
                .Add(Expression.Eq("EgysegKod", egysegKod))
                .AddOrder(Order.Asc("Nev"));
            return crit.UniqueResult<OpusEgyseg>();
        }

        /// <summary>
        /// Returns a new, unsaved VtpJogMunkaszam for the caller to fill in and persist.
        /// </summary>
        public static VtpJogMunkaszam CreateVtpJogMunkaszam()
        {
            return new VtpJogMunkaszam();
        }

        /// <summary>
        /// Returns the munkaszamlist from opus
        /// </summary>
        public static IList GetOpusMunkaszamList(ISession session)
        {
            // Today's date without a time part, turned into text by Helper.DateToString. ErvKezd
            // and ErvVege are compared with this text as strings.
            string todayDate = Helper.DateToString(DateTime.Now.Date);
            // The three alternatives count an end date as still open: an end on or after today, no
            // end stored (null), or an end stored as a single space.
            Disjunction or = new Disjunction();
            or.Add(Expression.Ge("ErvVege", todayDate));
            or.Add(Expression.IsNull("ErvVege"));
            or.Add(Expression.Eq("ErvVege", " "));
            // A row is returned only when Torolt is "0", ErvKezd is on or before today, and one of
            // the open-end alternatives holds. For example, a row started before today with a null
            // ErvVege is listed. A row whose ErvVege is earlier than today, or whose Torolt is not
            // "0", is left out. The results are sorted by Nev.
            ICriteria crit = session.CreateCriteria(typeof(OpusMunkaszam))
                .AddOrder(Order.Asc("Nev"))
                .Add(Expression.Eq("Torolt", "0"))
                .Add(Expression.Le("ErvKezd", todayDate))
                .Add(or);
            return crit.List();

        }

        /// <summary>
        /// Returns a new, unsaved VtpJogEgyseg.
        /// </summary>
        public static VtpJogEgyseg CreateVtpJogEgyseg()
        {
            return new VtpJogEgyseg();
        }

        /// <summary>
        /// Lists every OpusEgyseg through the caller's session, sorted by Nev.
        /// </summary>
        public static IList GetOpusEgysegList(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusEgyseg))
				.AddOrder(Order.Asc("Nev"));

            return crit.List();

        }

        /// <summary>
        /// Returns a new, unsaved VtpJogUzem.
        /// </summary>
        public static VtpJogUzem CreateVtpJogUzem()
        {
            return new VtpJogUzem();
        }

        /// <summary>
        /// Lists every OpusUzem through the caller's session, with no filter and no ordering.
        /// </summary>
        public static IList GetOpusUzemList(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusUzem));

            return crit.List();

        }

        /// <summary>
        /// Returns the OpusAdatKod rows whose AdatCsoport equals the given integer. An unknown
        /// group gives an empty list.
        /// </summary>
        public static IList GetOpusAdatKodList(ISession session, int adatCsoportCode)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusAdatKod));
            crit.Add(Expression.Eq("AdatCsoport", adatCsoportCode));

            return crit.List();

        }

        /// <summary>
        /// Opens its own session and returns every HIANYZAS row. This is a superset of the results
        /// of GetCsusztatasJogcimkodFromKodoloJ and GetFeldolgozatlanJogcimkodFromKodoloJ, which
        /// also filter on Csoport2.
        /// </summary>
        public static IList GetHianyzasJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            // The criteria has just been created and has no subcriteria, so no alias named Tipus
            // is found and the filters are always added. The same check is repeated in every
            // OpusKodoloJ query below.
            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_HIANYZAS));
            }

            return crit.List();
        }

        /// <summary>
        /// Uses the literal key MV_MENTES_NAP_HI. Its counterpart for day types, MV_MENTES_NAP_NJ,
        /// is queried by GetOvertimeByDayTypeJogcimkkodFromKodoloJ.
        /// </summary>
        public static IList GetOvertimeByAbsenceJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", "MV_MENTES_NAP_HI"));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the JUTTATAS_NAP_HI rows. GetAllowanceRecordableDayTypeListJogcimkodFromKodoloJ
        /// reads the paired NJ key.
        /// </summary>
        public static IList GetAllowanceByAbsenceJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_JUTTATAS_NAP_HI));
            }

            return crit.List();
        }

        /// <summary>
        /// Same shape as GetOvertimeByAbsenceJogcimkkodFromKodoloJ, with the literal key
        /// MV_MENTES_NAP_NJ.
        /// </summary>
        public static IList GetOvertimeByDayTypeJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", "MV_MENTES_NAP_NJ"));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed JUTTATAS_NAP_NJ in Csoport1.
        /// </summary>
        public static IList GetAllowanceRecordableDayTypeListJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_JUTTATAS_NAP_NJ));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed HETVEGI_MUSZAKREND in Csoport1.
        /// </summary>
        public static IList GetHetvegiMuszakrendJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_HETVEGI_MUSZAKREND));
            }

            return crit.List();
        }

		/// <summary>
		/// Returns all HIANYZAS_ORA rows. GetMasterTimeEntitlementFromKodoloJ and
		/// GetBaseDiffEntitlementFromKodoloJ narrow this set by Szoveg, and GetFrameAbsenceHours
		/// narrows it by Csoport2 KERET.
		/// </summary>
		public static IList GetHianyzasOraJogcimkkodFromKodoloJ()
		{
			ISession session = Configurator.CreateSession();
			ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

			if (crit.GetCriteriaByAlias("Tipus") == null)
			{
				crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
				.Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_HIANYZAS_ORA));
			}

			return crit.List();
		}

        /// <summary>
        /// Three conditions must all hold: the shared Tipus, Csoport1 HIANYZAS_ORA, and Szoveg
        /// TORZSIDO.
        /// </summary>
        public static IList GetMasterTimeEntitlementFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
				crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                    .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_HIANYZAS_ORA))
					.Add(Expression.Eq("Szoveg", PROPERTY_KODOLOJ_TORZSIDO));
			}

            return crit.List();
        }

        /// <summary>
        /// Same as GetMasterTimeEntitlementFromKodoloJ except that Szoveg must be KIEGIDO.
        /// </summary>
        public static IList GetBaseDiffEntitlementFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                    .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_HIANYZAS_ORA))
					.Add(Expression.Eq("Szoveg", PROPERTY_KODOLOJ_KIEGIDO));
            }

            return crit.List();
        }

        /// <summary>
        /// The filter is on Csoport2 only, so LEDOLGOZAS rows come back whatever their Csoport1
        /// holds.
        /// </summary>
        public static IList GetLedolgozasJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport2", PROPERTY_KODOLOJ_LEDOLGOZAS));
            }

            return crit.List();
        }

        /// <summary>
        /// Uses the same filter as GetAllowanceJogcimkkodFromKodoloJ, so both methods return the
        /// same rows.
        /// </summary>
        public static IList GetPotlekJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK));
            }

            return crit.List();
        }

		/// <summary>
		/// Narrows the POTLEK rows to those with Csoport2 equal to the literal JELENLETI.
		/// </summary>
		public static IList GetPotlekJogcimkkodToShowOnAttendanceListFromKodoloJ()
		{
			ISession session = Configurator.CreateSession();
			ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

			if (crit.GetCriteriaByAlias("Tipus") == null)
			{
				crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
					.Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK))
					.Add(Expression.Eq("Csoport2", "JELENLETI"));
			}

			return crit.List();
		}

        /// <summary>
        /// Narrows the POTLEK rows to those with Szoveg equal to the literal HETVEGI.
        /// </summary>
        public static IList GetPotlekJogcimkodHetvegiListFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK))
                .Add(Expression.Eq("Szoveg", "HETVEGI"));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the HwDelegation rows for one legal relationship id through the caller's
        /// session. An unknown id gives an empty list.
        /// </summary>
        public static IList GetDelegationListByLegalRelationshipId(ISession session, int legalRelationshipId)
        {
            ICriteria crit = session.CreateCriteria(typeof(HwDelegation));
            crit.Add(Expression.Eq("LegalRelationshipId", legalRelationshipId));

            return crit.List();
        }

        /// <summary>
        /// Returns the delegations whose unit code is in the given list, through the caller's
        /// session. The unit code is reached by the property path OpusEgyseg.EgysegKod.
        /// </summary>
        public static IList<HwDelegation> GetDelegationListByEgysegList(ISession session, List<string> egysegKodList)
        {
            ICriteria crit = session.CreateCriteria(typeof(HwDelegation));
            // The List is passed as an ICollection so that Expression.In treats it as the set of
            // values for the IN condition.
            crit.Add(Expression.In("OpusEgyseg.EgysegKod", (ICollection)egysegKodList));

            return crit.List<HwDelegation>();
        }

        /// <summary>
        /// Runs on the caller's session and owns only the transaction it starts. SaveOrUpdate
        /// inserts or updates the entity, and the commit writes the change. On any exception the
        /// transaction is rolled back and the same exception is rethrown with its stack trace kept.
        /// The session stays open for the caller.
        /// </summary>
        public static void SaveDelegation(ISession session, HwDelegation delegation)
        {
            ITransaction transaction = session.BeginTransaction();

            try
            {
                session.SaveOrUpdate(delegation);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Same transaction pattern as SaveDelegation, applied to one OpusKodoloJ row.
        /// </summary>
        public static void SaveOpusKodoloJ(ISession session, OpusKodoloJ kodoloJ)
        {
            ITransaction transaction = session.BeginTransaction();

            try
            {
                session.SaveOrUpdate(kodoloJ);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Deletes one OpusKodoloJ in its own transaction. On failure it rolls back and rethrows.
        /// </summary>
        public static void DeleteOpusKodoloJ(ISession session, OpusKodoloJ kodoloJ)
        {
            ITransaction transaction = session.BeginTransaction();

            try
            {
                session.Delete(kodoloJ);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Deletes one HwDelegation in its own transaction. On failure it rolls back and rethrows.
        /// </summary>
        public static void DeleteDelegation(ISession session, HwDelegation delegation)
        {
            ITransaction transaction = session.BeginTransaction();

            try
            {
                session.Delete(delegation);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Returns the rows keyed MUNKAREND_SABLON in Csoport1.
        /// </summary>
        public static IList GetMunkarendSablonJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_MUNKAREND_SABLON));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed FIGYELMEZTETES in Csoport1.
        /// </summary>
        public static IList GetAssignmentWarningListFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_FIGYELMEZTETES));
            }
            return crit.List();
        }

        /// <summary>
        /// Expects at most one BEOSZT_ELT_MV_KALK row. UniqueResult returns null when none is
        /// configured and throws when several exist.
        /// </summary>
        public static OpusKodoloJ GetElteresKalkulaltJogcimFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_BEOSZT_ELT_MV_KALK));
            }

            return crit.UniqueResult<OpusKodoloJ>();
        }

        /// <summary>
        /// Same single-row rule as GetElteresKalkulaltJogcimFromKodoloJ, for the BEOSZT_ELT_MV_ELUT
        /// key.
        /// </summary>
        public static OpusKodoloJ GetElteresElutasitottJogcimFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_BEOSZT_ELT_MV_ELUT));
            }

            return crit.UniqueResult<OpusKodoloJ>();
        }

        /// <summary>
        /// Same single-row rule, for the BEOSZT_ELT_MV_JOVA key.
        /// </summary>
        public static OpusKodoloJ GetElteresJovahagyottJogcimFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_BEOSZT_ELT_MV_JOVA));
            }

            return crit.UniqueResult<OpusKodoloJ>();
        }

        /// <summary>
        /// The caller chooses the Csoport1 key. For example, passing POTLEK returns the same rows
        /// as GetPotlekJogcimkkodFromKodoloJ. A null or unknown key gives no rows.
        /// </summary>
        public static IList GetAkodFromKodoloJ(string akod)
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", akod));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed TORV_ELL_TILT in Csoport1.
        /// </summary>
        public static IList GetForbiddenLegalRulesFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_TORV_ELL_TILT));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed CEGES_ELL_ENGED in Csoport1.
        /// </summary>
        public static IList GetAllowedCompanyRulesFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_CEGES_ELL_ENGED));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed IDOBANK_SABLON in Csoport1.
        /// </summary>
        public static IList GetTimeBankTemplateFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_IDOBANK_SABLON));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the HIANYZAS rows whose Csoport2 is CSUSZTATAS, a subset of
        /// GetHianyzasJogcimkkodFromKodoloJ.
        /// </summary>
        public static IList GetCsusztatasJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                    .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_HIANYZAS))
                    .Add(Expression.Eq("Csoport2", PROPERTY_KODOLOJ_CSUSZTATAS));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the HIANYZAS rows whose Csoport2 is FELDOLGOZATLAN.
        /// </summary>
        public static IList GetFeldolgozatlanJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                    .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_HIANYZAS))
                    .Add(Expression.Eq("Csoport2", PROPERTY_KODOLOJ_FELDOLGOZATLAN));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed AUT_MUSZAK_FELISM in Csoport1.
        /// </summary>
        public static IList GetShiftDetectionJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_AUT_MUSZAK_FELISM));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the KIESO_IDO rows as a typed IList&lt;OpusKodoloJ&gt;, so callers need no cast.
        /// </summary>
        public static IList<OpusKodoloJ> GetLostTimeJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_KIESO_IDO));
            }
            return crit.List<OpusKodoloJ>();
        }

        /// <summary>
        /// The template id is compared as text. For example, 7 becomes "7" and matches only a
        /// Csoport2 stored exactly as "7", not "07". GetAccountPeriodCompJogcimek reads the related
        /// ELSZIDOSZAK_KOMP key with no template filter.
        /// </summary>
        public static IList GetAccountingPeriodCompLimitJogcimkodFromKodoloJ(int templateId)
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_ELSZIDO_KOMP_LIMIT))
                .Add(Expression.Eq("Csoport2", templateId.ToString()));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed KEREKITES in Csoport1.
        /// </summary>
        public static IList GetEntitlementHourRoundingJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_KEREKITES));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed JELEN_RESZLET_TIP in Csoport1.
        /// </summary>
        public static IList GetAttendanceDetailsTypeListJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_JELEN_RESZLET_TIP));
            }
            return crit.List();
        }
        /// <summary>
        /// Returns the rows keyed MP_IDO_KORLAT in Csoport1.
        /// </summary>
        public static IList GetShiftAllowanceTimeLimitListJogcimkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_MP_IDO_KORLAT));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns every ELSZIDOSZAK_KOMP row, with no Csoport2 filter.
        /// </summary>
        public static IList GetAccountPeriodCompJogcimek()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_ELSZIDO_KOMP));
            }
            return crit.List();
        }

        /// <summary>
        /// Matches KESZENLET in Csoport1 only. This differs from GetOpusKodoloJKeszenlet, which
        /// requires KESZENLET in Csoport2.
        /// </summary>
        public static IList GetKeszenletJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_KESZENLET));
            }
            return crit.List();
        }

        /// <summary>
        /// Matches TULORA in Csoport1. GetOvertimeAllowances uses TULORA as the Csoport2 value
        /// under POTLEK instead.
        /// </summary>
        public static IList GetOvertimeJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_OVERTIME));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed VASARNAPI_POTLEK_24 in Csoport1.
        /// </summary>
        public static IList GetSundayAllowance24JogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_VASARNAPI_POTLEK_24));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed NMU_AFT_MU_TULORA168 in Csoport1.
        /// </summary>
        public static IList GetOvertimeMegszListNMUafterMUJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_NMU_AFT_MU_TULORA168));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed FIPFSF_168POTLEK24 in Csoport1.
        /// </summary>
        public static IList GetSFPFFIOvertime24JogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_FIPFSF_168POTLEK24));
            }
            return crit.List();
        }

        /// <summary>
        /// Uses the same filter as GetPotlekJogcimkkodFromKodoloJ, so it returns the same rows.
        /// </summary>
        public static IList GetAllowanceJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK));
            }
            return crit.List();
        }

        /// <summary>
        /// Matches UGYELET in Csoport1 only. GetOpusKodoloJUgyelet requires UGYELET in Csoport2.
        /// </summary>
        public static IList GetUgyeletJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_UGYELET));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed POTLEK_TOLT in Csoport1.
        /// </summary>
        public static IList GetPotlekToltFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK_TOLT));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed DALRODEX_JELENLETI_1M in Csoport1.
        /// </summary>
        public static IList GetAttendancePrint1ShiftFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_DALRODEX_JELENLETI_1M));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed EGYEB_JAR in Csoport1.
        /// </summary>
        public static IList GetEgyebJarandosagJogcimkkodFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EGYEB_JAR));
            }
            return crit.List();
        }

        /// <summary>
        /// This and the following export lookups differ only in the Csoport1 key. Each opens its
        /// own session and returns every matching row.
        /// </summary>
        public static IList GetExportHianyzasFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_HIANYZAS));
            }
            return crit.List();
        }

        /// <summary>
        /// Returns the EXPORT_AB_HIANYZAS rows. GetExportAbacusFromKodoloJ reads the separate
        /// EXPORT_AB key.
        /// </summary>
        public static IList GetExporABtHianyzasFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_AB_HIANYZAS));
            }
            return crit.List();
        }
        /// <summary>
        /// Returns the rows keyed EXPORT_POTLEK in Csoport1.
        /// </summary>
        public static IList GetExportPotlekFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_POTLEK));
            }
            return crit.List();
        }
        /// <summary>
        /// Returns the rows keyed EXPORT_AB in Csoport1.
        /// </summary>
        public static IList GetExportAbacusFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_AB));
            }
            return crit.List();
        }
        /// <summary>
        /// Returns the rows keyed EXPORT_TULORA in Csoport1.
        /// </summary>
        public static IList GetExportTuloraFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_TULORA));
            }
            return crit.List();
        }
        /// <summary>
        /// Returns the rows keyed EXPORT_MUSZAK_POTLEK in Csoport1.
        /// </summary>
        public static IList GetExportMuszakPotlekFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_MUSZAK_POTLEK));
            }
            return crit.List();
        }
        /// <summary>
        /// The constant's value is EXPORT_VAS_POTLEK, which is the text the Csoport1 column must
        /// hold.
        /// </summary>
        public static IList GetExportVasarnapiPotlekFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_VASARNAPI_POTLEK));
            }
            return crit.List();
        }
        /// <summary>
        /// Returns the rows keyed EXPORT_ELTERES in Csoport1.
        /// </summary>
        public static IList GetExportElteresFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_ELTERES));
            }
            return crit.List();
        }

        #region Opus_jogcimek
        /// <summary>
        /// Lists every OpusJogcimek row from its own session. There is no Tipus filter, because
        /// this is a different entity.
        /// </summary>
        public static IList GetOpusJogcimkekList()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusJogcimek));

            return crit.List();
        }

        #endregion

        /// <summary>
        /// Returns the rows whose Csoport1 is DOKUMENT_TIPUS.
        /// </summary>
        public static IList GetDocumentTypeFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_DOKUMENTUM_TIPUSA));
            }
            return crit.List();
        }

        /// <summary>
        /// Mozgástípusok KodolóJ listájának lekérdezése
        /// </summary>
        public static IList GetMovementTypeFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                // The match is exact, so rows keyed MOZGAS_TIPUS_HIANYZAS or MOZG_TIP_HIANYZASKOD
                // are not included here.
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJWEBIV_MOZGAS_TIPUS));
            }

            return crit.List();
        }

        /// <summary>
        /// Uses the MOZG_TIP_HIANYZASKOD key held in
        /// PROPERTY_KODOLOJWEBIV_MOZGAS_TIPUS_HIANYZAS_KOD.
        /// </summary>
        public static IList GetMovementTypeAbsenceCodeFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJWEBIV_MOZGAS_TIPUS_HIANYZAS_KOD));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed MUSZAKPOTLEK in Csoport1.
        /// </summary>
        public static IList GetShiftAllowanceDetectionFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_MUSZAKPOTLEK));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the POTLEK rows whose Szoveg is EJPOTL, a subset of
        /// GetPotlekJogcimkkodFromKodoloJ.
        /// </summary>
        public static IList GetNightBenefitFromKodoloJWebiv()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Szoveg", PROPERTY_KODOLOJWEBIV_EJSZAKAI_POTLEK_KOD))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK));
            }

            return crit.List();
        }

        /// <summary>
        /// Same as GetNightBenefitFromKodoloJWebiv, with Szoveg MUPOTLDU.
        /// </summary>
        public static IList GetShiftBenefitAfternoonFromKodoloJWebiv()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Szoveg", PROPERTY_KODOLOJWEBIV_MUSZAKPOTLEK_DELUTAN_KOD))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK));
            }

            return crit.List();
        }

        /// <summary>
        /// Same as GetNightBenefitFromKodoloJWebiv, with Szoveg MUPOTLEJ.
        /// </summary>
        public static IList GetShiftBenefitNightFromKodoloJWebiv()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Szoveg", PROPERTY_KODOLOJWEBIV_MUSZAKPOTLEK_EJSZAKA_KOD))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed SABL_VISSZAFELT_TILT in Csoport1.
        /// </summary>
        public static IList GetBeosztFeltoltTiltFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_SABL_VISSZAFELT_TILT));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the rows keyed SUM_MK_SZUN in Csoport1.
        /// </summary>
        public static IList GetSumMkSzunFromKodoloJ()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_SUM_MK_SZUN));
            }

            return crit.List();
        }

        /// <summary>
        /// Works as an on/off switch. The presence of any TOBBSOR_TULORA row turns it on, and the
        /// row's contents are not read.
        /// </summary>
        public static bool GetIsMultiLineEnabledByMovement()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_TOBBSOR_TULORA));
            }

            IList answer = crit.List();

            // True only for a non-null list with at least one row, so an unconfigured key gives
            // false.
            return answer != null && answer.Count > 0;
        }

        /// <summary>
        /// Reads the TULORA_MINIMUM row and converts its Ertek to hours. With no ordering, if
        /// several rows exist the first one the database returns is used.
        /// </summary>
        public static double GetMinimumOvertimeHours()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_TULORA_MINIMUM));
            }

            IList<OpusKodoloJ> answer = crit.List<OpusKodoloJ>();

            if (answer == null || answer.Count == 0)
            {
                // With no TULORA_MINIMUM row configured, the minimum is 0.0.
                return 0.0;
            }
            else
            {
                // Ertek is divided by 60 in floating point and rounded to two decimals. For
                // example, 90 gives 1.5 and 100 gives 1.67.
                return Math.Round((double)answer[0].Ertek / 60, 2);
            }
        }
        /// <summary>
        /// Narrows the HIANYZAS_ORA rows to those whose Csoport2 is the literal KERET.
        /// </summary>
        public static IList GetFrameAbsenceHours()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                    .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_HIANYZAS_ORA))
                    .Add(Expression.Eq("Csoport2", "KERET"));
            }

            return crit.List();
        }

        /// <summary>
        /// Looks up an OpusJogcimek by code from its own session.
        /// </summary>
        public static OpusJogcimek GetOpusJogcimekByJogcimKod(string jogcim_kod)
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusJogcimek));
            crit.Add(Expression.Eq("JogcimKod", jogcim_kod));
            // Limits the query to one row. Unlike UniqueResult, it does not throw when a code
            // appears twice; with no ordering, whichever row comes first is returned.
            crit.SetMaxResults(1);
            IList list = crit.List();
            // Guards against a null list before Count is read. Both the null case and an empty
            // list give null.
            if (list == null)
            {
                return null;
            }
            if (list.Count > 0)
            {
                return (OpusJogcimek)list[0];
            }
            return null;
        }

        /// <summary>
        /// Requires both Csoport2 PIHENONAP_POTLEK and Csoport1 POTLEK, a subset of
        /// GetPotlekJogcimkkodFromKodoloJ.
        /// </summary>
        public static IList GetPihenoNapPotlekJogcimKod()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport2", PROPERTY_KODOLOJ_PIHENONAP_POTLEK))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK));
            }
            return crit.List();
        }

        #region Template plans
        /// <summary>
        /// Returns every row of one template plan through the caller's session, whatever its
        /// Csoport1 key. CreateOpusKodoloJListByTemplatePlanID uses this to find the rows to copy.
        /// </summary>
        public static IList GetOpusKodoloJListByTemplatePlanID(ISession session, int tmpPlanID)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("AlkMod", PROPERTY_KODOLO_J_TMP_PLAN_ALKMOD))
                .Add(Expression.Eq("Csoport2", tmpPlanID.ToString()));
            }

            return crit.List();
        }

        /// <summary>
        /// Returns the TILTOTT_JELSZAVAK rows through the caller's session.
        /// </summary>
        public static IList GetOpusKodoloJListPasswordForbidden(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                    .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_TILTOTT_JELSZAVAK));
            }

            return crit.List();
        }

        /// <summary>
        /// Narrows a template plan's rows to the BERPOTLEK_IDOTARTAM key. The plan id is compared
        /// as text in Csoport2.
        /// </summary>
        public static IList GetOpusKodoloJBerPotlekidoTartamListByTemplatePlanID(ISession session, int tmpPlanID)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("AlkMod", PROPERTY_KODOLO_J_TMP_PLAN_ALKMOD))
                .Add(Expression.Eq("Csoport2", tmpPlanID.ToString()))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_BERPOTLEK_IDOTARTAM));
            }

            return crit.List();
        }

        /// <summary>
        /// Visszaadja az ügyeletek és a készenlétek jogcíminek Opus kodólój objektumait,
        /// a megfelelőséghez a Csoport2 mezőben az ÜGYELET és a KESZENLET kulcsszavakat kell
        /// beesatni.
        /// </summary>
        public static IList GetOpusKodoloJUgyelet()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                // The Tipus and Csoport2 UGYELET conditions are added first and are combined by
                // AND with the OR condition built below.
                ICriteria criteriaWithAlias = crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport2", PROPERTY_KODOLOJ_UGYELET));
                AbstractCriterion condition = Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK);
                // The || operator on AbstractCriterion builds an OR. The full filter is Tipus AND
                // Csoport2 UGYELET AND (Csoport1 POTLEK OR Csoport1 UGYELET).
                condition = condition || Expression.Eq("Csoport1", PROPERTY_KODOLOJ_UGYELET);
                criteriaWithAlias.Add(condition);
            }
            return crit.List();
        }

        /// <summary>
        /// Visszaadja az ügyeletek és a készenlétek jogcíminek Opus kodólój objektumait,
        /// a megfelelőséghez a Csoport2 mezőben az ÜGYELET és a KESZENLET kulcsszavakat kell
        /// beesatni.
        /// </summary>
        public static IList GetOpusKodoloJKeszenlet()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                // Same shape as GetOpusKodoloJUgyelet with KESZENLET. The filter is Tipus AND
                // Csoport2 KESZENLET AND (Csoport1 POTLEK OR Csoport1 KESZENLET).
                ICriteria criteriaWithAlias = crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport2", PROPERTY_KODOLOJ_KESZENLET));
                AbstractCriterion condition = Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK);
                condition = condition || Expression.Eq("Csoport1", PROPERTY_KODOLOJ_KESZENLET);
                criteriaWithAlias.Add(condition);
            }
            return crit.List();
        }


        /// <summary>
        /// Copies every row of plan tmpPlanID into plan newTmpPlanId on the caller's session. The
        /// source rows are left unchanged.
        /// </summary>
        public static void CreateOpusKodoloJListByTemplatePlanID(ISession session, int tmpPlanID, int newTmpPlanId)
        {
            // The transaction is started before the read, so the read and all the inserts run
            // inside it.
            ITransaction transaction = session.BeginTransaction();

            IList list = PortalRightsManager.GetOpusKodoloJListByTemplatePlanID(session, tmpPlanID);
            try
            {
                OpusKodoloJ newKodoloJ;
                foreach (OpusKodoloJ oldKodoloJ in list)
                {
                    // A fresh entity with no identifier, so Save inserts a new row instead of
                    // changing the source row.
                    newKodoloJ = new OpusKodoloJ();
                    newKodoloJ.AlkMod = oldKodoloJ.AlkMod;
                    newKodoloJ.Csoport1 = oldKodoloJ.Csoport1;
                    // Only the plan id changes. For example, copying plan 5 to plan 12 produces
                    // rows identical to the plan-5 rows except that Csoport2 is "12".
                    newKodoloJ.Csoport2 = newTmpPlanId.ToString();
                    newKodoloJ.Csoport3 = oldKodoloJ.Csoport3;
                    newKodoloJ.Ertek = oldKodoloJ.Ertek;
                    newKodoloJ.JogcimKod = oldKodoloJ.JogcimKod;
                    newKodoloJ.Kezd = oldKodoloJ.Kezd;
                    newKodoloJ.Vege = oldKodoloJ.Vege;
                    newKodoloJ.Szoveg = oldKodoloJ.Szoveg;
                    newKodoloJ.Tipus = oldKodoloJ.Tipus;
                    // Each copy is saved inside the loop, and a single commit follows. Any
                    // exception rolls back every copy made so far.
                    session.Save(newKodoloJ);
                }

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Returns the ALLASIDO rows as a typed list.
        /// </summary>
        public static IList<OpusKodoloJ> GetDownTimeParameter()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_ALLASIDO));
            }
            return crit.List<OpusKodoloJ>();
        }

        /// <summary>
        /// Returns the POTLEK rows whose Csoport2 is TULORA, as a typed list.
        /// </summary>
        public static IList<OpusKodoloJ> GetOvertimeAllowances()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTLEK))
                .Add(Expression.Eq("Csoport2", PROPERTY_KODOLOJ_OVERTIME));
            }

            return crit.List<OpusKodoloJ>();
        }

        /// <summary>
        /// Returns the POTL_MKOR_TILT rows as a typed list.
        /// </summary>
        public static IList<OpusKodoloJ> GetAllowanceDeniedJobCodes()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_POTL_MKOR_TILT));
            }

            return crit.List<OpusKodoloJ>();
        }

        /// <summary>
        /// Expects a single MUNKAKOR row. The non-generic UniqueResult gives null when none exists,
        /// and the as cast also gives null for any other type. Several matching rows cause an
        /// exception.
        /// </summary>
        public static OpusKodoloJ GetJobCodeField()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_MUNKAKOR));
            }

            return crit.UniqueResult() as OpusKodoloJ;
        }

        /// <summary>
        /// Same single-row rule as GetJobCodeField, for the EXPORT_KERET_PI_T key.
        /// </summary>
        public static OpusKodoloJ GetExportFramePIHours()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_KERET_PI_T));
            }

            return crit.UniqueResult() as OpusKodoloJ;
        }

        /// <summary>
        /// Same single-row rule as GetJobCodeField, for the EXPORT_KERET_FEL_T key.
        /// </summary>
        public static OpusKodoloJ GetExportFrameOverOvertimeHours()
        {
            ISession session = Configurator.CreateSession();
            ICriteria crit = session.CreateCriteria(typeof(OpusKodoloJ));

            if (crit.GetCriteriaByAlias("Tipus") == null)
            {
                crit.Add(Expression.Eq("Tipus", PROPERTY_KODOLO_J_TIPUS))
                .Add(Expression.Eq("Csoport1", PROPERTY_KODOLOJ_EXPORT_KERET_FEL_T));
            }

            return crit.UniqueResult() as OpusKodoloJ;
        }
        #endregion
    }
}
