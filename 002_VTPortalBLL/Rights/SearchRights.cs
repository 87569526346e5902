/*
 * Decides which search filters a user gets for a given search mode. The result is held as enabled
 * flags plus key/value lists on one instance. A caller builds the object with the user's data and
 * then calls GetSearchRightsBySearchMode. That call records the optional column list, runs
 * SetSearchRightsByUserData to lay down a baseline from the user and fill the lookup lists, and
 * then hands off to a per-mode method that overrides flags. The mode methods shown apply a fixed
 * profile when no column list was given; otherwise each flag depends on whether the list names it.
 * The same object is changed in place and returned, so each call overwrites the previous result.
 */
using System.Collections.Generic;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using NHibernate;
using VTPortal.DAL;

namespace VTPortal.BLL.Rights
{
    #region SearchRights

    [System.Serializable]
    public partial class SearchRights
    {
        /// <summary>
        /// Each ...Enabled flag switches one search filter on or off. Where a Dictionary&lt;string,
        /// string&gt; field sits beside a flag, it holds that filter's key/value choices.
        /// </summary>
        private bool m_isSzervezetiEgysegEnabled;
        private Dictionary<string, string> m_szervezetiEgysegList;
        private bool m_isMunkakorEnabled;
        private Dictionary<string, string> m_munkakorList;
        private bool m_isKompetenciaEnabled;
        private Dictionary<string, string> m_kompetenciaList;
        private bool m_isKoltseghelyEnabled;
        private Dictionary<string, string> m_koltseghelyList;
        private bool m_isMunkaszamEnabled;
        private Dictionary<string, string> m_munkaszamList;
        private bool m_isUTKEnabled;
        private Dictionary<string, string> m_UTKList;
        private bool m_isUserGroupEnabled;
        private Dictionary<string, string> m_UserGroupList;
        private bool m_isUzemEnabled;
        private bool m_isKifizetohelyEnabled;
        private bool m_isEvEnabled;
        private bool m_isTargyhonaptolEnabled;
        private Dictionary<string, string> m_honapok;
        private Dictionary<string, string> m_szabadsag;
        private Dictionary<string, string> m_munkaviszony_allapot;
        private Dictionary<string, string> m_DocumentsDownloadStatus;
        private Dictionary<string, string> m_approval;
        private Dictionary<string, string> m_signed;
        private Dictionary<string, string> m_fill;
        private bool m_isTargyhonapigEnabled;
        private bool m_isDatumtolEnabled;
        private bool m_isDatumigEnabled;
        private bool m_isAdottNapigKilepettekEnabled;
        private bool m_isTavolletJellegEnabled;
        private bool m_isSzabadsagEnabled;
        private bool m_isOtosBontasKeresoEnabled;
        private bool m_isSzemelyreKeresoEnabled;
        private bool m_isMunkaviszonyAllapotEnabled;
        private bool m_isLetoltetlenEnabled;
        private bool m_isJovahagyasEnabled;
        private bool m_isLeadersEnabled;
        private bool m_isAbsenceEnabled;
        private bool m_isSignedEnabled;
        private bool m_isKitoltesEnabled;
        private bool m_isCorrectionListEnabled;
        private bool m_isFirstLevelEnabled;
        private bool m_isDifferenceEnabled;
        private Dictionary<string, string> m_correction;
        private Dictionary<string, string> m_leaders;
        private Dictionary<string, string> m_difference;
        private bool m_isDelegationEnabled;
        private Dictionary<string, string> m_delegation;
        private bool m_isTransmittedEnabled;
        /// <summary>
        /// User whose data drives the baseline. When it is null, SetSearchRightsByUserData only
        /// stores the session, culture and absence types, and every flag keeps whatever value it
        /// already had.
        /// </summary>
        private VtpUser m_userData;
        /// <summary>
        /// Session, culture and absence types are replaced on every GetSearchRightsBySearchMode
        /// call, because SetSearchRightsByUserData assigns them each time.
        /// </summary>
        private ISession m_session;
        private VTPCultureInfo m_culture;
        private Dictionary<string, string> m_absenceTypeList;
        /// <summary>
        /// Column names allowed for the current mode. Null makes the mode methods shown apply their
        /// fixed profile. A non-null collection, even an empty one, makes each covered flag true
        /// only when the collection contains the matching enum name. It is set anew at the start of
        /// every GetSearchRightsBySearchMode call.
        /// </summary>
        private ICollection<string> m_mySearchColumns;
        /// <summary>
        /// These six start true from their initializers. They keep that value until Reset or a mode
        /// method assigns them.
        /// </summary>
        private bool m_isBoolSzemelyreKeresoEnabled = true;
        private bool m_isNevEnabled = true;
        private bool m_isTajEnabled = true;
        private bool m_isTorzsSzamEnabled = true;
        private bool m_isSzuletesiIdoEnabled = true;
        private bool m_isBelepesDatumaEnabled = true;

        /// <summary>
        /// Only stores the user; no flag is computed yet. A fresh instance therefore holds field
        /// defaults (false and null), except the six fields initialized to true, until
        /// GetSearchRightsBySearchMode runs.
        /// </summary>
        public SearchRights(VtpUser userData)
        {
            m_userData = userData;
        }

        /// <summary>
        /// Builds the baseline that every mode starts from. It enables the organisational filters,
        /// fills the lookup lists, applies the OPUS rule that can remove UTK and Koltseghely, and
        /// switches on the status, leader, difference, delegation and absence filters. Mode methods
        /// run after it and can only change what it leaves.
        /// </summary>
        private void SetSearchRightsByUserData(ISession session, VTPCultureInfo culture, Dictionary<string, string> absenceTypeList)
        {
            // Stored before the null-user check, so these three fields are refreshed even when
            // there is no user.
            m_session = session;
            m_culture = culture;
            m_absenceTypeList = absenceTypeList;

            if (m_userData != null)
            {
                // Reset runs before any flag is assigned here, so whatever it sets is applied
                // first and the assignments below take precedence.
                Reset();

                m_isSzervezetiEgysegEnabled = true;
                m_isMunkakorEnabled = true;
                m_isKompetenciaEnabled = true;
                m_isKoltseghelyEnabled = true;
                m_isUTKEnabled = true;

                // The Koltseghely and UTK lists are filled while both flags are still true. The
                // OPUS check below may switch the flags off, but it does not undo these fill
                // calls.
                FillKoltseghelyList(m_userData);
                FillUTKList(m_userData);

                
                m_isSzervezetiEgysegEnabled = true;

                // A user with an OpusTorzs record and at least one entry in OpusBeosztottList
                // loses the UTK and Koltseghely filters. For example, OpusTorzs set and
                // OpusBeosztottList.Count == 3 gives both flags false. With no OpusTorzs, both
                // stay true.
                if (m_userData.OpusTorzs != null && m_userData.OpusBeosztottList.Count > 0)
                {
                    m_isUTKEnabled = false;
                    m_isKoltseghelyEnabled = false;
                }

                m_isMunkakorEnabled = true;
                m_isKompetenciaEnabled = true;

                var opusTorzs = m_userData.OpusTorzs;
                // The three absence-related filters are cleared only when UTK, SzervezetiEgyseg
                // and Koltseghely are all off at this point.
                if (!m_isUTKEnabled && !m_isSzervezetiEgysegEnabled && !m_isKoltseghelyEnabled)
                {                
                    m_isAdottNapigKilepettekEnabled = false;
                    m_isTavolletJellegEnabled = false;
                    m_isSzabadsagEnabled = false;
                }

                m_isTargyhonaptolEnabled = true;
                m_isTargyhonapigEnabled = true;

                // honapok
                if (m_isTargyhonaptolEnabled || m_isTargyhonapigEnabled)
                {
                    // Both month flags were set true just above, so FillHonapok runs on every pass
                    // that reaches this line.
                    FillHonapok();
                }

                // Szabadság
                {                    
                    // Assigned unconditionally, so the Szabadsag flag is true here whatever the
                    // earlier check did, and FillSzabadsag below always runs.
                    m_isSzabadsagEnabled = true;
                }

                if (m_isSzabadsagEnabled)
                {
                    FillSzabadsag();
                }

                // Munkaviszony állapot
                m_isMunkaviszonyAllapotEnabled = true;

                if (m_isMunkaviszonyAllapotEnabled)
                {
                    FillMunkaviszonyAllapot();
                }

                // Letöltetlen
                m_isLetoltetlenEnabled = true;
                // Like the fill calls that follow, this runs in the baseline regardless of the
                // current mode. A mode method that later turns a filter off leaves its list as
                // filled here.
                FillDocumentsDownloadStatus();

                // Csoport
                m_isUserGroupEnabled = true;

                // Jovahagyas
                m_isJovahagyasEnabled = true;
                FillApprovalStatus();

                // Signed
                m_isSignedEnabled = true;
                FillSignedStatus();

                // Kitoltvee
                m_isKitoltesEnabled = true;
                FillFilledStatus();

                //helyettesites
                FillCorrectionStatuses();

                // eltérés
                FillDifference();

                // Jogosultságok
                FillDelegation();

                //vezetők
                m_isLeadersEnabled = true;

                //eltérés
                m_isDifferenceEnabled = true;

                //jogosultságok
                m_isDelegationEnabled = true;

                //munkaidő távollét
                m_isAbsenceEnabled = true; 

            }
        }    

        /// <summary>
        /// Overload that passes a null column list, so mode methods that check m_mySearchColumns
        /// take their fixed-profile path.
        /// </summary>
        public SearchRights GetSearchRightsBySearchMode(ISession session, VTPCultureInfo culture, SearchModeEnum searchMode, Dictionary<string, string> absenceTypeList)
        {
            return GetSearchRightsBySearchMode(session, culture, searchMode, null, absenceTypeList);
        }

        /// <summary>
        /// The order of steps matters. The column list is stored first because the mode methods
        /// read m_mySearchColumns. The baseline runs next, so the per-mode method in the switch can
        /// override it. The method returns this, so any earlier reference to the instance also sees
        /// the new flags.
        /// </summary>
        public SearchRights GetSearchRightsBySearchMode(ISession session, VTPCultureInfo culture, SearchModeEnum searchMode, ICollection<string> searchColumns, Dictionary<string, string> absenceTypeList)
        {
            m_mySearchColumns = searchColumns;

            SetSearchRightsByUserData(session, culture, absenceTypeList);

            // Each case hands off to one mode method that adjusts flags after the baseline. A mode
            // with no case here keeps the baseline unchanged.
            switch (searchMode)
            {
                case SearchModeEnum.CreateNewGeneratedUser:
                    SetRightsByCreateNewGeneratedUserMode();
                    break;
                case SearchModeEnum.UserList:
                    SetRightsByUserListMode();
                    break;

                case SearchModeEnum.HolidayRegister:                    
                    SetRightsByHolidayRegisterMode();                                        
                    break;

                case SearchModeEnum.HolidayHistory:
                    SetRightsByHolidayHistoryMode();
                    break;

                case SearchModeEnum.HolidayList:
                    SetRightsByHolidayListMode();
                    break;

                case SearchModeEnum.HolidayDiagram:
                    SetRightsByHolidayDiagramMode();                    
                    break;

                case SearchModeEnum.Attendance:
                    SetRightsByAttendanceMode();
                    break;

                case SearchModeEnum.AttendanceList:
                    SetRightsByAttendanceListMode();
                    break;

                case SearchModeEnum.Messages:
                    SetRightsByMessagesMode();
                    break;

                case SearchModeEnum.MessageHistory:
                    SetRightsByMessageHistoryMode();
                    break;

                case SearchModeEnum.HolidayPass:
                    SetRightsByHolidayPassMode();
                    break;

                case SearchModeEnum.DocumentUpload:
                    SetRightsByDocumentUploadMode();
                    break;

                case SearchModeEnum.AttendanceListMultiPrint:
                    SetRightsByAttendanceListMultiPrintMode();
                    break;

                case SearchModeEnum.Assignments:
                    SetRightsByAssignmentsMode();
                    break;

                case SearchModeEnum.AttendanceCorrectionList:
                    SetRightsByAttendanceCorrectionListMode();
                    break;
                case SearchModeEnum.PersonAdmin:
                    SetRightsByPersonAdminMode();
                    break;
                case SearchModeEnum.ExtendedDailyAttendance:
                    SetRightsByExtendedDailyAttendanceMode();
                    break;
                case SearchModeEnum.Delegation:
                    SetRightsByDelegationMode();
                    break;
                case SearchModeEnum.Difference:
                    SetRightsByDifferenceMode();
                    break;
                case SearchModeEnum.AttendanceClosing:
                    SetRightsByAttendanceClosingMode();
                    break;
                case SearchModeEnum.AssignmentClosing:
                    SetRightsByAssignmentClosingMode();
                    break;
                case SearchModeEnum.HolidayMatrix:
                    SetRightsByHolidayMatrixMode();
                    break;
                case SearchModeEnum.AttendanceMissingList:
                    SetRightsByAttendanceMissingListMode();
                    break;
                case SearchModeEnum.AssignmentUpload:
                    SetRightsByAssignmentUploadMode();
                    break;
                case SearchModeEnum.AccountingPeriodReport:
                    SetRightsByAccountingPeriodReportMode();
                    break;
                case SearchModeEnum.Timebank:
                    SetRightsByTimebankMode();
                    break;
                case SearchModeEnum.AttendanceCopy:
                    SetRightsByAttendanceCopyMode();
                    break;
                case SearchModeEnum.SetOpenAccountingPeriod:
                    SetRightsBySetOpenAccountingPeriod();
                    break;
                case SearchModeEnum.WorkTimeFrameBalance:
                    SetRightsByWorkTimeFrameBalance();
                    break;
                case SearchModeEnum.AccountingPeriodCompk:
                    SetRightsByAccountingPeriodCompkMode();
                    break;
                case SearchModeEnum.PlannedHourSalesPlanner:
                    SetRightsByPlannedHourSalesPlanner();
                    break;
                case SearchModeEnum.EfficiencyControl:
                    SetRightsByEfficiencyControlMode();
                    break;
                case SearchModeEnum.LotteryShop:
                    SetRightsByLotteryShop();
                    break;
            }

            return this;
        }

        /// <summary>
        /// Two paths. With no column list it applies a fixed profile: SzervezetiEgyseg, the person
        /// search and its sub-fields, Transmitted, OtosBontasKereso and Datumtol are on, and the
        /// rest listed are off. With a column list, each covered flag follows whether the list
        /// names it.
        /// </summary>
        private void SetRightsByPlannedHourSalesPlanner()
        {
            // Set before the branch. The null path sets it again and the column path never touches
            // it, so OtosBontasKereso ends true on both paths.
            m_isOtosBontasKeresoEnabled = true;
            if (m_mySearchColumns == null)
            {
                // Some flags are assigned twice in this block, and the later assignment wins.
                // SzemelyreKereso ends true (false here, true further down). Datumig ends false
                // (true here, false further down). Datumtol ends true.
                m_isSzemelyreKeresoEnabled = false;
                m_isSzervezetiEgysegEnabled = true;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                // Only this path turns off Koltseghely, UTK, Uzem and Kifizetohely, overriding the
                // baseline values for those filters.
                m_isKoltseghelyEnabled = false;
                m_isUTKEnabled = false;
                m_isUzemEnabled = false;
                m_isUserGroupEnabled = false;
                m_isKifizetohelyEnabled = false;
                m_isEvEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = true;
                m_isAdottNapigKilepettekEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                m_isOtosBontasKeresoEnabled = true;
                m_isSzemelyreKeresoEnabled = true;
                m_isBoolSzemelyreKeresoEnabled = true;
                m_isMunkaszamEnabled = false;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                m_isCorrectionListEnabled = false;
                m_isTransmittedEnabled = true;
                m_isFirstLevelEnabled = false;
                m_isLeadersEnabled = false;
                m_isAbsenceEnabled = false;
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = false;
                m_isDelegationEnabled = false;
                m_isDifferenceEnabled = false;
            }
            else
            {
                // Each flag becomes true only when the collection contains the enum member's name
                // as returned by ToString. For example, columns {"SzervezetiEgyseg", "DatumTol"}
                // turn those two on and every other flag assigned in this branch off. Koltseghely,
                // UTK, Uzem, Kifizetohely and BoolSzemelyreKereso are not assigned here, so they
                // keep their prior values. UTK, for instance, stays false for a user with a
                // non-empty OpusBeosztottList.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKereso.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.UserGroup.ToString());
                // Not every flag is read from a column of the same name: the Ev flag is driven by
                // YearUserGroupSearch.
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.YearUserGroupSearch.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());

                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIg.ToString());

                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNapigKilepettek.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletJelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());

                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKereso.ToString());
                // The Munkaszam flag reads SajatMunkaszam. The name, Taj, Torzsszam, birth-date
                // and entry-date flags read the SzemelyreKereso-prefixed members, so a list naming
                // only "SzemelyreKereso" leaves all five sub-fields off.
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SajatMunkaszam.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoNev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoTaj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoTorzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoSzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoBelepesDatuma.ToString());

                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CorrectionList.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Transmitted.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                // Leaders and Absence were set true by the baseline, so leaving them out of the
                // column list turns them off for this mode.
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());

                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIg.ToString());
                // Difference and Delegation were also true in the baseline. They stay on only when
                // the column list names them.
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
            }
        }

        /// <summary>
        /// Same two-path layout, fixed profile and column mapping as
        /// SetRightsByPlannedHourSalesPlanner. The only difference is the three assignments before
        /// the branch.
        /// </summary>
        private void SetRightsBySetOpenAccountingPeriod()
        {
            
            m_isOtosBontasKeresoEnabled = true;
            // BoolSzemelyreKereso is forced true here and the column path never reassigns it, so
            // it ends true on both paths. The SzemelyreKereso value set on the next line is
            // overwritten in both branches.
            m_isBoolSzemelyreKeresoEnabled = true;
            m_isSzemelyreKeresoEnabled = true;
            if (m_mySearchColumns == null)
            {
                // As in the planner profile, the later assignment wins: SzemelyreKereso ends true,
                // Datumig ends false and Datumtol ends true.
                m_isSzemelyreKeresoEnabled = false;
                m_isSzervezetiEgysegEnabled = true;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                // These four filters are switched off only on this no-column path; the column path
                // leaves them at their baseline values.
                m_isKoltseghelyEnabled = false;
                m_isUTKEnabled = false;
                m_isUzemEnabled = false;
                m_isUserGroupEnabled = false;
                m_isKifizetohelyEnabled = false;
                m_isEvEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = true;
                m_isAdottNapigKilepettekEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                m_isOtosBontasKeresoEnabled = true;
                m_isSzemelyreKeresoEnabled = true;
                m_isBoolSzemelyreKeresoEnabled = true;
                m_isMunkaszamEnabled = false;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                m_isCorrectionListEnabled = false;
                m_isTransmittedEnabled = true;
                m_isFirstLevelEnabled = false;
                m_isLeadersEnabled = false;
                m_isAbsenceEnabled = false;
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = false;
                m_isDelegationEnabled = false;
                m_isDifferenceEnabled = false;
            }
            else
            {
                // Column-driven flags, matched by the enum member name. OtosBontasKereso and
                // BoolSzemelyreKereso hold the true values set above the branch. Koltseghely, UTK,
                // Uzem and Kifizetohely keep their baseline values.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKereso.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.UserGroup.ToString());
                // The Ev flag reads YearUserGroupSearch rather than a column of its own name.
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.YearUserGroupSearch.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());

                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIg.ToString());

                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNapigKilepettek.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletJelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());

                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKereso.ToString());
                // The Munkaszam flag reads SajatMunkaszam. The five person-search sub-fields each
                // need their own SzemelyreKereso-prefixed name in the list.
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SajatMunkaszam.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoNev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoTaj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoTorzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoSzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKeresoBelepesDatuma.ToString());

                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CorrectionList.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Transmitted.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                // Leaders, Absence, Difference and Delegation all start true from the baseline. An
                // empty column list turns every one of them off here.
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());

                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIg.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
            }
        }
    }
    #endregion
}
