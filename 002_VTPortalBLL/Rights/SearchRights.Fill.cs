/*
 * Sets the per-column on/off flags for a search, builds the option dictionaries its drop-downs
 * read, and decides which leave-request states a given role may move to from the current one.
 * SetRightsByLotteryShop and Reset write the many m_is...Enabled fields that the Is...Enabled
 * properties later return. Each Fill method replaces one dictionary field with a new instance
 * keyed by an integer value or code as text, and a read-only property hands that field out.
 * FillKoltseghelyList and FillUTKList build only when their flag is already on and can switch it
 * off, so they only do work after the flags are set. GetVisibleStateListByActualState and
 * GetHolidayStateListByRole pick per-role rules; their state numbers share one integer-as-text
 * format.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using VTPortal.DAL.DAO;
using VTPortal.BLL;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using System.Web.UI.WebControls;
using VTPortal.BLL.Entities;
using NHibernate;
using System.Web.UI;

namespace VTPortal.BLL.Rights
{
    public partial class SearchRights
    {
        /// <summary>
        /// Sets every column flag either to a fixed preset, when no column list is present, or from
        /// which column names the list contains.
        /// </summary>
        private void SetRightsByLotteryShop()
        {
            // Set before the branch because the else branch never assigns this flag, so it ends
            // true on both paths.
            m_isOtosBontasKeresoEnabled = true;
            // With no configured columns the branch applies a fixed preset in which the date,
            // name, social security, registry number, birth date, entry date, transmitted and
            // organisational-unit columns are on.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = false;
                m_isSzervezetiEgysegEnabled = true;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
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
                m_isBoolSzemelyreKeresoEnabled = false;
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
                // DatumTol is set true twice on this branch, while DatumIg was set true above and
                // is set false on the next line; the last assignment wins, so this path ends with
                // DatumTol on and DatumIg off.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = false;
                m_isDelegationEnabled = false;
                m_isDifferenceEnabled = false;
            }
            else
            {
                // A flag is true only when m_mySearchColumns contains the enum member's name
                // exactly as ToString yields it, so renaming an enum member stops it matching any
                // name already stored in the list.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKereso.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                // Some flags take a column of a different name: Signed is keyed by Alairva,
                // SzuletesiIdo by SzuletesiDatum and Absence by NemJelenlet.
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Alairva.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                // Koltseghely, UTK, Uzem and Kifizetohely are not assigned on this branch, so they
                // keep whatever value they had before the call.
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.UserGroup.ToString());

                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIg.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNapigKilepettek.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletJelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());

                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKereso.ToString());
                // One SzemelyreKereso column drives both person-search flags, so on this path they
                // always end equal.
                m_isBoolSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzemelyreKereso.ToString());

                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiDatum.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());

                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CorrectionList.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Transmitted.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.NemJelenlet.ToString());

                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIg.ToString());

                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
            }
        }

        /// <summary>
        /// Turns every column flag off except BoolSzemelyreKereso, which becomes true;
        /// m_isTransmittedEnabled is not touched and keeps its previous value.
        /// </summary>
        private void Reset()
        {
            m_isSzervezetiEgysegEnabled = false;
            m_isMunkakorEnabled = false;
            m_isKompetenciaEnabled = false;
            m_isMunkaviszonyAllapotEnabled = false;
            m_isMunkaszamEnabled = false;
            m_isLetoltetlenEnabled = false;
            m_isJovahagyasEnabled = false;
            m_isSignedEnabled = false;
            m_isKitoltesEnabled = false;
            m_isKoltseghelyEnabled = false;
            m_isUTKEnabled = false;
            m_isUzemEnabled = false;
            m_isUserGroupEnabled = false;
            m_isKifizetohelyEnabled = false;
            m_isEvEnabled = false;
            m_isTargyhonaptolEnabled = false;
            m_isTargyhonapigEnabled = false;
            m_isDatumtolEnabled = false;
            m_isDatumigEnabled = false;
            m_isAdottNapigKilepettekEnabled = false;
            m_isTavolletJellegEnabled = false;
            m_isSzabadsagEnabled = false;
            m_isOtosBontasKeresoEnabled = false;
            m_isSzemelyreKeresoEnabled = false;
            // The one flag Reset sets to true; SetRightsByLotteryShop later overwrites it on
            // either of its paths.
            m_isBoolSzemelyreKeresoEnabled = true;
            m_isNevEnabled = false;
            m_isTajEnabled = false;
            m_isTorzsSzamEnabled = false;
            m_isSzuletesiIdoEnabled = false;
            m_isBelepesDatumaEnabled = false;
            m_isCorrectionListEnabled = false;
            m_isFirstLevelEnabled = false;
            m_isLeadersEnabled = false;
            m_isDifferenceEnabled = false;
            m_isDelegationEnabled = false;
            m_isAbsenceEnabled = false;
        }

        /// <summary>
        /// Replaces m_szabadsag with a new dictionary holding a blank choice followed by three
        /// leave-balance options, each keyed by its enum value as text and labelled with the member
        /// name.
        /// </summary>
        private void FillSzabadsag()
        {
            m_szabadsag = new Dictionary<string, string>();
            // Added first so the blank choice is the first entry a bound list shows; this is the
            // only hard-coded blank entry among the enum-based fills.
            m_szabadsag.Add("", "");
            // Dictionary.Add throws ArgumentException on a repeated key, so two of these members
            // sharing one underlying value would make this method fail.
            m_szabadsag.Add(((int)SzabadsagEnum.MindIgen).ToString(), SzabadsagEnum.MindIgen.ToString());
            m_szabadsag.Add(((int)SzabadsagEnum.NemMindIgen).ToString(), SzabadsagEnum.NemMindIgen.ToString());
            m_szabadsag.Add(((int)SzabadsagEnum.Nincs).ToString(), SzabadsagEnum.Nincs.ToString());
        }

        /// <summary>
        /// Same key/value shape as FillSzabadsag but without the blank entry; the None member
        /// stands in as an ordinary option.
        /// </summary>
        private void FillMunkaviszonyAllapot()
        {
            m_munkaviszony_allapot = new Dictionary<string, string>();
            m_munkaviszony_allapot.Add(((int)MunkaviszonyAllapotEnum.None).ToString(), MunkaviszonyAllapotEnum.None.ToString());
            m_munkaviszony_allapot.Add(((int)MunkaviszonyAllapotEnum.Aktiv).ToString(), MunkaviszonyAllapotEnum.Aktiv.ToString());
            m_munkaviszony_allapot.Add(((int)MunkaviszonyAllapotEnum.Passziv).ToString(), MunkaviszonyAllapotEnum.Passziv.ToString());
        }

        /// <summary>
        /// Lists every member of DocumentsDownloadedStatusEnum, keyed by numeric value as text and
        /// labelled with the member name.
        /// </summary>
        private void FillDocumentsDownloadStatus()
        {
            m_DocumentsDownloadStatus = new Dictionary<string, string>();

            // GetNames returns the names ordered by underlying value, so entries are added in that
            // order.
            string[] enums = Enum.GetNames(typeof(DocumentsDownloadedStatusEnum));
            for (int i = 0; i <= (enums.Length - 1); i++)
            {
                // Each name is parsed back to its member to get the number; for a member Foo = 2
                // the entry becomes "2" to "Foo".
                DocumentsDownloadedStatusEnum enumType = (DocumentsDownloadedStatusEnum)Enum.Parse(typeof(DocumentsDownloadedStatusEnum), enums[i]);
                // An enum with two names for the same value would repeat a key here, and Add would
                // throw.
                m_DocumentsDownloadStatus.Add(((int)enumType).ToString(), enums[i]);
            }
        }

        /// <summary>
        /// Same enumerate-parse-add pattern as FillDocumentsDownloadStatus, applied to
        /// ApprovalEnum.
        /// </summary>
        private void FillApprovalStatus()
        {
            m_approval = new Dictionary<string, string>();

            string[] enums = Enum.GetNames(typeof(ApprovalEnum));
            for (int i = 0; i <= (enums.Length - 1); i++)
            {
                ApprovalEnum enumType = (ApprovalEnum)Enum.Parse(typeof(ApprovalEnum), enums[i]);
                m_approval.Add(((int)enumType).ToString(), enums[i]);
            }
        }

        /// <summary>
        /// Same pattern applied to SignedEnum; the dictionary backs the Signed property.
        /// </summary>
        private void FillSignedStatus()
        {
            m_signed = new Dictionary<string, string>();

            string[] enums = Enum.GetNames(typeof(SignedEnum));
            for (int i = 0; i <= (enums.Length - 1); i++)
            {
                SignedEnum enumType = (SignedEnum)Enum.Parse(typeof(SignedEnum), enums[i]);
                m_signed.Add(((int)enumType).ToString(), enums[i]);
            }
        }

        /// <summary>
        /// Same pattern applied to FillEnum; the dictionary is stored in m_fill.
        /// </summary>
        private void FillFilledStatus()
        {
            m_fill = new Dictionary<string, string>();

            string[] enums = Enum.GetNames(typeof(FillEnum));
            for (int i = 0; i <= (enums.Length - 1); i++)
            {
                FillEnum enumType = (FillEnum)Enum.Parse(typeof(FillEnum), enums[i]);
                m_fill.Add(((int)enumType).ToString(), enums[i]);
            }
        }

        private void FillMunkakorList(VtpUser userData)
        {
            m_isMunkakorEnabled = m_isMunkakorEnabled;
        }

        /// <summary>
        /// Builds the cost-centre choices from the user's VtpJogMunkaszamList, but only when the
        /// flag is already on; otherwise m_koltseghelyList keeps its previous value.
        /// </summary>
        private void FillKoltseghelyList(VtpUser userData)
        {
            if (m_isKoltseghelyEnabled)
            {
                m_koltseghelyList = new Dictionary<string, string>();
                // The cast is direct, so a list object that does not implement IList throws
                // InvalidCastException here.
                IList koltseghelyek = (IList)userData.VtpJogMunkaszamList;

                // Entries are added only when Helper.CheckListExists accepts the list; otherwise
                // the dictionary stays empty.
                if (Helper.CheckListExists(koltseghelyek))
                {
                    // A blank first entry, added only when the check passes, so a passing check
                    // always leaves at least one entry.
                    m_koltseghelyList.Add("", "");
                    foreach (VtpJogMunkaszam koltseghely in koltseghelyek)
                    {
                        // Keyed by MunkaszamName, labelled with Nev; two rights on the same
                        // MunkaszamName would repeat a key and Add would throw.
                        m_koltseghelyList.Add(koltseghely.OpusMunkaszam.MunkaszamName, koltseghely.OpusMunkaszam.Nev);
                    }
                }

                // The dictionary can only be empty when the check rejected the list, because any
                // passing check adds the blank entry; in that case the column is switched off.
                if (m_koltseghelyList.Count <= 0)
                {
                    m_isKoltseghelyEnabled = false;
                }
            }
        }

        /// <summary>
        /// Same shape as FillKoltseghelyList, using the user's VtpJogUtkList and keying each entry
        /// by UtkKod with Nev as label.
        /// </summary>
        private void FillUTKList(VtpUser userData)
        {
            if (m_isUTKEnabled)
            {
                m_UTKList = new Dictionary<string, string>();
                IList UTKs = (IList)userData.VtpJogUtkList;


                // When the check fails nothing is added, the count stays at zero, and the flag is
                // cleared further down.
                if (Helper.CheckListExists(UTKs))
                {
                    m_UTKList.Add("", "");
                    foreach (VtpJogUtk utk in UTKs)
                    {
                        // Two rights with the same UtkKod would repeat a key, and Add would throw.
                        m_UTKList.Add(utk.OpusUtk.UtkKod, utk.OpusUtk.Nev);
                    }
                }

                if (m_UTKList.Count <= 0)
                {
                    m_isUTKEnabled = false;
                }
            }
        }

        /// <summary>
        /// Lists the twelve months, keyed by plain number and labelled with a two-digit number.
        /// </summary>
        private void FillHonapok()
        {
            m_honapok = new Dictionary<string, string>();
            for (int i = 1; i <= 12; i++)
            {
                // The "00" format pads to two digits: i = 3 gives key "3" and label "03", i = 12
                // gives "12" and "12".
                m_honapok.Add(i.ToString(), i.ToString("00"));
            }
        }

        /// <summary>
        /// Lists CorrectionEnum members except the last name GetNames returns, labelling each with
        /// a resource key rather than display text.
        /// </summary>
        private void FillCorrectionStatuses()
        {
            m_correction = new Dictionary<string, string>();

            string[] enums = Enum.GetNames(typeof(CorrectionEnum));
            // The bound is Length - 2, so the last name is skipped: with four names, indices 0, 1
            // and 2 are added and index 3 is left out.
            for (int i = 0; i <= (enums.Length - 2); i++)
            {
                CorrectionEnum enumType = (CorrectionEnum)Enum.Parse(typeof(CorrectionEnum), enums[i]);
                // The label is a resource key built from a fixed prefix plus the member name;
                // whoever binds this list has to look the key up to show text.
                m_correction.Add(((int)enumType).ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION_" + enums[i]);
            }
        }

        /// <summary>
        /// Lists DifferenceEnum members, labelled with text found in the VTPortal resources for
        /// m_culture under the member's name.
        /// </summary>
        private void FillDifference()
        {
            m_difference = new Dictionary<string, string>();

            string[] enums = Enum.GetNames(typeof(DifferenceEnum));
            for (int i = 0; i <= (enums.Length - 1); i++)
            {
                DifferenceEnum enumType = (DifferenceEnum)Enum.Parse(typeof(DifferenceEnum), enums[i]);
                // ResourceManager.GetString returns null when no resource carries that name, so a
                // member without a resource entry gets a null label.
                m_difference.Add(((int)enumType).ToString(), Resources.VTPortal.ResourceManager.GetString(enums[i], m_culture));
            }
        }

        /// <summary>
        /// Same as FillDifference but over DelegationEnum, also resolving each label through the
        /// resources for m_culture.
        /// </summary>
        private void FillDelegation()
        {
            m_delegation = new Dictionary<string, string>();

            string[] enums = Enum.GetNames(typeof(DelegationEnum));
            for (int i = 0; i <= (enums.Length - 1); i++)
            {
                DelegationEnum enumType = (DelegationEnum)Enum.Parse(typeof(DelegationEnum), enums[i]);
                m_delegation.Add(((int)enumType).ToString(), Resources.VTPortal.ResourceManager.GetString(enums[i], m_culture));
            }
        }

        /// <summary>
        /// Returns a user-id-to-display-name map for choosing a leader, always starting with a "-1"
        /// placeholder entry.
        /// </summary>
        public Dictionary<string, string> FillLeadersList(User loggedUser, ISession session, VTPCultureInfo culture)
        {
            Dictionary<string, string> returnList = new Dictionary<string, string>();
            // The placeholder key "-1" is always present, so callers never receive an empty map.
            returnList.Add("-1", "-");

            // A SuperAdmin sees every leader from the manager–employee data; any other role sees
            // only those of its own direct reports who have direct reports themselves.
            if (loggedUser.UserRights.RoleType == RoleTypeEnum.SuperAdmin)
            {
                // Reads the manager–employee pairs through the given NHibernate session; each pair
                // is one OhVezetoDolgozo, and a leader with several reports appears several times.
                IList vezetLista = PortalUserManager.GetVezetoList(session);
                List<User> vezetokLista = new List<User>();
                foreach (OhVezetoDolgozo od in vezetLista)
                {
                    // Each leader is wrapped in a new User built with the same session and
                    // culture.
                    User currentUser = new User(od.VezetoUser, session, culture);
                    // Whether this skips a repeated leader depends on how User defines equality;
                    // the ContainsKey check further down keeps user ids unique in any case.
                    if (!vezetokLista.Contains(currentUser))
                        vezetokLista.Add(currentUser);
                }
                // Sorting happens before the dictionary is filled, so entries are inserted in
                // UserComparer order after the placeholder.
                vezetokLista.Sort(new UserComparer());

                foreach (User current in vezetokLista)
                {
                    // Keying by UserId means a leader reached through several User instances is
                    // added once.
                    if (!returnList.ContainsKey(current.UserId.ToString()))
                    {
                        returnList.Add(current.UserId.ToString(), current.DisplayNev);
                    }
                }
            }
            else
            {
                // Walks only the logged user's direct reports, one level down.
                foreach (User current in loggedUser.BeosztottList)
                {
                    // A report counts as a leader only when its own BeosztottList is non-null and
                    // non-empty.
                    if (current.BeosztottList != null)
                    {
                        if (current.BeosztottList.Count > 0)
                        {
                            // This branch has no ContainsKey check, so a UserId repeated in
                            // BeosztottList, or equal to -1, makes Add throw.
                            returnList.Add(current.UserId.ToString(), current.DisplayNev);
                        }
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Returns the comma-separated numeric values of the states a role may move a leave request
        /// to from actState, or an empty string when none apply.
        /// </summary>
        public string GetVisibleStateListByActualState(RoleTypeEnum roleType, SzabadsagAllapotokEnum actState, bool isTransmitted)
        {
            string visibleStates = "";

            // Manager, Admin and SuperAdmin share the leader rules; any role not listed leaves the
            // result empty.
            switch (roleType)
            {
                case RoleTypeEnum.Manager:
                    visibleStates = GetVisibleStateListForLeader(actState, isTransmitted);
                    break;
                case RoleTypeEnum.Admin:
                    visibleStates = GetVisibleStateListForLeader(actState, isTransmitted);
                    break;
                case RoleTypeEnum.User:
                    visibleStates = GetVisibleStateListForWorker(actState);
                    break;
                case RoleTypeEnum.UnitAdmin:
                    visibleStates = GetVisibleStateListForUnitAdmin(actState, isTransmitted);
                    break;
                case RoleTypeEnum.SuperAdmin:
                    visibleStates = GetVisibleStateListForLeader(actState, isTransmitted);
                    break;
            }

            return visibleStates;
        }

        /// <summary>
        /// Rules for leader-type roles, with separate tables for whether the request was
        /// transmitted.
        /// </summary>
        private string GetVisibleStateListForLeader(SzabadsagAllapotokEnum actState, bool isTransmitted)
        {
            string returnStr = "";

            // The same state can give different results by transmission: Rogzitett yields
            // JovahagyasAlatt and Modositott when transmitted, but JovahagyasAlatt, Modosithato
            // and Modositott when not.
            if (isTransmitted)
            {
                switch (actState)
                {
                    case SzabadsagAllapotokEnum.Torolt:
                    case SzabadsagAllapotokEnum.Jovahagyott:
                    case SzabadsagAllapotokEnum.Modositott:
                    case SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT:
                        // Values are joined without spaces; for Torolt this gives the numeric
                        // value of JovahagyasAlatt, a comma, then that of
                        // JOVAHAGYOTTA_VALTOZTATOTT.
                        returnStr = ((int)SzabadsagAllapotokEnum.JovahagyasAlatt).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Rogzitett:
                    case SzabadsagAllapotokEnum.Modosithato:
                        returnStr = ((int)SzabadsagAllapotokEnum.JovahagyasAlatt).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.JovahagyasAlatt:
                    case SzabadsagAllapotokEnum.SikeresenJovahagyott:
                        returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Torles:
                        returnStr = ((int)SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT).ToString();
                        break;
                    case SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT:
                    case SzabadsagAllapotokEnum.FOELVETELRE_TOVABBITOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT).ToString();
                        break;
                    case SzabadsagAllapotokEnum.ROGZITETT_FEVETELRE_ELUTASITOTT:
                        // ROGZITETT_FEVETELRE_ELUTASITOTT, like any state not named in this
                        // switch, returns the empty string.
                        break;
                }
            }
            else
            {
                // For a request that has not been transmitted, Jovahagyott no longer groups with
                // Torolt and gives no next states.
                switch (actState)
                {
                    case SzabadsagAllapotokEnum.Torolt:
                    case SzabadsagAllapotokEnum.Modositott:
                    case SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.Rogzitett).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Torles).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Rogzitett:
                        returnStr = ((int)SzabadsagAllapotokEnum.JovahagyasAlatt).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Modosithato).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.JovahagyasAlatt:
                        returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Modosithato:
                        returnStr = ((int)SzabadsagAllapotokEnum.JovahagyasAlatt).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    // Approved states give nothing here, unlike the transmitted table where
                    // Jovahagyott gives two next states.
                    case SzabadsagAllapotokEnum.SikeresenJovahagyott:
                    case SzabadsagAllapotokEnum.Jovahagyott:
                        break;
                    case SzabadsagAllapotokEnum.Torles:
                        returnStr = ((int)SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT).ToString();
                        break;
                    case SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT).ToString();
                        break;
                    case SzabadsagAllapotokEnum.ROGZITETT_FEVETELRE_ELUTASITOTT:
                    case SzabadsagAllapotokEnum.FOELVETELRE_TOVABBITOTT:
                        break;
                }
            }

            return returnStr;
        }

        /// <summary>
        /// Rules for the User role; transmission plays no part, and only Torolt, Rogzitett,
        /// ELUTASITOTTRA_VALTOZTATOTT and Modositott yield a next state.
        /// </summary>
        private string GetVisibleStateListForWorker(SzabadsagAllapotokEnum actState)
        {
            string returnStr = "";

            switch (actState)
            {
                case SzabadsagAllapotokEnum.Torolt:
                    // Torolt, ELUTASITOTTRA_VALTOZTATOTT and Modositott all lead back to Rogzitett
                    // alone.
                    returnStr = ((int)SzabadsagAllapotokEnum.Rogzitett).ToString();
                    break;
                case SzabadsagAllapotokEnum.Rogzitett:
                    // From Rogzitett a worker can only reach Modositott.
                    returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                    break;
                case SzabadsagAllapotokEnum.JovahagyasAlatt:
                    break;
                case SzabadsagAllapotokEnum.Modosithato:
                    break;
                case SzabadsagAllapotokEnum.SikeresenJovahagyott:
                    break;
                case SzabadsagAllapotokEnum.Jovahagyott:
                    break;
                case SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT:
                    returnStr = ((int)SzabadsagAllapotokEnum.Rogzitett).ToString();
                    break;
                case SzabadsagAllapotokEnum.Modositott:
                    returnStr = ((int)SzabadsagAllapotokEnum.Rogzitett).ToString();
                    break;
            }

            return returnStr;
        }

        /// <summary>
        /// Rules for UnitAdmin; the tables differ from the leader ones, so the same state and flag
        /// can yield different next states here.
        /// </summary>
        private string GetVisibleStateListForUnitAdmin(SzabadsagAllapotokEnum actState, bool isTransmitted)
        {
            string returnStr = "";
            
            if (isTransmitted)
            {
                switch (actState)
                {
                    case SzabadsagAllapotokEnum.Torolt:
                    case SzabadsagAllapotokEnum.Jovahagyott:
                    case SzabadsagAllapotokEnum.Modositott:
                    // Here ROGZITETT_FEVETELRE_ELUTASITOTT joins the Torolt group, while the
                    // leader rules give it an empty result.
                    case SzabadsagAllapotokEnum.ROGZITETT_FEVETELRE_ELUTASITOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.JovahagyasAlatt).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Rogzitett:
                        // Rogzitett, JovahagyasAlatt and Modosithato all yield only Modositott,
                        // whether or not the request was transmitted.
                        returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.JovahagyasAlatt:
                        returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Modosithato:
                        returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.SikeresenJovahagyott:
                    case SzabadsagAllapotokEnum.FOELVETELRE_TOVABBITOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Torles:
                    case SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT).ToString();
                        break;
                    // From ELUTASITOTTRA_VALTOZTATOTT the result is Rogzitett and Torles, the same
                    // as for Modositott in the untransmitted table.
                    case SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.Rogzitett).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Torles).ToString();
                        break;
                }
            }
            else
            {
                switch (actState)
                {
                    // Untransmitted Torolt, Modositott and ELUTASITOTTRA_VALTOZTATOTT all yield
                    // Rogzitett and Torles.
                    case SzabadsagAllapotokEnum.Torolt:
                        returnStr = ((int)SzabadsagAllapotokEnum.Rogzitett).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Torles).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Rogzitett:
                        returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.JovahagyasAlatt:
                        returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Modosithato:
                        returnStr = ((int)SzabadsagAllapotokEnum.Modositott).ToString();
                        break;
                    case SzabadsagAllapotokEnum.SikeresenJovahagyott:
                    case SzabadsagAllapotokEnum.Jovahagyott:
                        break;
                    case SzabadsagAllapotokEnum.Modositott:
                    case SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.Rogzitett).ToString() + "," +
                                    ((int)SzabadsagAllapotokEnum.Torles).ToString();
                        break;
                    case SzabadsagAllapotokEnum.Torles:
                    case SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT:
                        returnStr = ((int)SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT).ToString();
                        break;
                    case SzabadsagAllapotokEnum.FOELVETELRE_TOVABBITOTT:
                    case SzabadsagAllapotokEnum.ROGZITETT_FEVETELRE_ELUTASITOTT:
                        break;
                }
            }

            return returnStr;
        }

        /// <summary>
        /// Returns the drop-down items for leave states a role may filter on; the default branch
        /// means the result is never null.
        /// </summary>
        public ListItem[] GetHolidayStateListByRole(RoleTypeEnum roleType)
        {
            ListItem[] holidayStateList = null;

            switch (roleType)
            {
                case RoleTypeEnum.Manager:
                    holidayStateList = GetHolidayStateListForLeader();
                    break;
                case RoleTypeEnum.Admin:
                    holidayStateList = GetHolidayStateListForLeader();
                    break;
                case RoleTypeEnum.User:
                    holidayStateList = GetHolidayStateListForWorker();
                    break;
                case RoleTypeEnum.UnitAdmin:
                    holidayStateList = GetHolidayStateListUnitAdmin();
                    break;
                // Any role not listed, SuperAdmin included, gets the UnitAdmin list here, while
                // GetVisibleStateListByActualState sends SuperAdmin to the leader rules.
                default:
                    holidayStateList = GetHolidayStateListUnitAdmin();
                    break;
            }

            return holidayStateList;

        }

        /// <summary>
        /// Seven states in a fixed order; GetHolidayStateListUnitAdmin returns the same seven in
        /// the same order.
        /// </summary>
        private ListItem[] GetHolidayStateListForLeader()
        {
            // ArrayList.ToArray(typeof(ListItem)) creates a ListItem[] array, so the as cast does
            // not yield null here.
            return new ArrayList(){ 
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Rogzitett),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.JovahagyasAlatt),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Modosithato),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Modositott),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Torles),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT)
            }.ToArray(typeof(ListItem)) as ListItem[];
        }

        /// <summary>
        /// Only Rogzitett and Modositott, matching the states a worker can reach in
        /// GetVisibleStateListForWorker.
        /// </summary>
        private ListItem[] GetHolidayStateListForWorker()
        {
            return new ArrayList()
            {
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Rogzitett), 
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Modositott)
            }.ToArray(typeof(ListItem)) as ListItem[];
        }

        /// <summary>
        /// Same content as the leader list; changing one does not change the other, so keep them
        /// aligned by hand if they must match.
        /// </summary>
        private ListItem[] GetHolidayStateListUnitAdmin()
        {
            return new ArrayList(){ 
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Rogzitett),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.JovahagyasAlatt),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Modosithato),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Modositott),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.Torles),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.JOVAHAGYOTTA_VALTOZTATOTT),
                GetListItemByHolidayState(SzabadsagAllapotokEnum.ELUTASITOTTRA_VALTOZTATOTT)
            }.ToArray(typeof(ListItem)) as ListItem[];

        }

        /// <summary>
        /// Shows the member name as text and uses the numeric value as text for the item value, the
        /// same format as the comma lists above, so item values can be matched against them.
        /// </summary>
        private ListItem GetListItemByHolidayState(SzabadsagAllapotokEnum holidaystate)
        {
            return new ListItem(holidaystate.ToString(), ((int)holidaystate).ToString());
        }

        #region Properties

        //szervezetiEgyseg
        public bool IsSzervezetiEgysegEnabled
        {
            // Returns the flag last written by SetRightsByLotteryShop or Reset.
            get
            {
                return m_isSzervezetiEgysegEnabled;
            }
        }

        /// <summary>
        /// Exposes the field directly, so callers get the same dictionary instance and can change
        /// its contents.
        /// </summary>
        public Dictionary<string, string> SzervezetiEgysegList
        {
            get
            {
                return m_szervezetiEgysegList;
            }
        }

        //munkakor
        public bool IsMunkakorEnabled
        {
            get
            {
                return m_isMunkakorEnabled;
            }
        }
        public Dictionary<string, string> MunkakorList
        {
            get
            {
                return m_munkakorList;
            }
        }

        //kompetencia
        public bool IsKompetenciaEnabled
        {
            get
            {
                return m_isKompetenciaEnabled;
            }
        }
        public Dictionary<string, string> KompetenciaList
        {
            get
            {
                return m_kompetenciaList;
            }
        }

        //koltseghely
        public bool IsKoltseghelyEnabled
        {
            get
            {
                return m_isKoltseghelyEnabled;
            }
        }
        /// <summary>
        /// Stays at its previous value, possibly null, unless FillKoltseghelyList ran with the
        /// Koltseghely flag on.
        /// </summary>
        public Dictionary<string, string> KoltseghelyList
        {
            get
            {
                // Each FillKoltseghelyList run assigns a new dictionary, so a reference taken
                // earlier does not see later fills.
                return m_koltseghelyList;
            }
        }

        //munkaszam
        public bool IsMunkaszamEnabled
        {
            get
            {
                return m_isMunkaszamEnabled;
            }
        }

        public Dictionary<string, string> MunkaszamList
        {
            get
            {
                return m_munkaszamList;
            }
        }

        //UTK
        public bool IsUTKEnabled
        {
            get
            {
                return m_isUTKEnabled;
            }
        }
        /// <summary>
        /// Like KoltseghelyList, built only by FillUTKList and only while the UTK flag is on.
        /// </summary>
        public Dictionary<string, string> UTKList
        {
            get
            {
                return m_UTKList;
            }
        }

        //uzem
        public bool IsUzemEnabled
        {
            get
            {
                return m_isUzemEnabled;
            }
        }

        /// <summary>
        /// Set from the UserGroup column by SetRightsByLotteryShop; its preset value when no
        /// columns are configured is false.
        /// </summary>
        public bool IsUserGroupEnabled
        {
            get
            {
                return m_isUserGroupEnabled;
            }
        }

        public Dictionary<string, string> UserGroupList
        {
            get
            {
                return m_UserGroupList;
            }
        }

        public bool IsKifizetohelyEnabled
        {
            get
            {
                return m_isKifizetohelyEnabled;
            }
        }

        public bool IsEvEnabled
        {
            get
            {
                return m_isEvEnabled;
            }
        }

        public bool IsDifferenceEnabled
        {
            get
            {
                return m_isDifferenceEnabled;
            }
        }

        public bool IsDelegationEnabled
        {
            get
            {
                return m_isDelegationEnabled;
            }
        }

        #endregion Properties
        /// <summary>
        /// Returns the month dictionary from the latest FillHonapok call: keys "1" to "12", labels
        /// "01" to "12".
        /// </summary>
        public Dictionary<string, string> Honapok
        {
            get
            {
                return m_honapok;
            }
        }

        /// <summary>
        /// Returns the dictionary from FillSzabadsag, whose first entry is the blank choice.
        /// </summary>
        public Dictionary<string, string> Szabadsag
        {
            get
            {
                return m_szabadsag;
            }
        }

        /// <summary>
        /// Returns the dictionary from FillMunkaviszonyAllapot, which has no blank entry.
        /// </summary>
        public Dictionary<string, string> MunkaviszonyAllapot
        {
            get
            {
                return m_munkaviszony_allapot;
            }
        }

        /// <summary>
        /// Returns the dictionary built by FillDocumentsDownloadStatus, ordered by enum value.
        /// </summary>
        public Dictionary<string, string> DocumentsDownloadStatus
        {
            get
            {
                return m_DocumentsDownloadStatus;
            }
        }

        /// <summary>
        /// Returns the dictionary built by FillApprovalStatus; each call to that method replaces
        /// it.
        /// </summary>
        public Dictionary<string, string> Approval
        {
            get
            {
                return m_approval;
            }
        }
        /// <summary>
        /// Returns the dictionary built by FillSignedStatus, keyed by SignedEnum value as text.
        /// </summary>
        public Dictionary<string, string> Signed
        {
            get
            {
                return m_signed;
            }
        }
    }
}
