/*
 * Decides which search filter fields are switched on for five screen modes by writing a shared set
 * of boolean m_is...Enabled fields on the partial SearchRights class. Each private method first
 * forces m_isOtosBontasKeresoEnabled, and in some modes a few other flags, to fixed values that
 * ignore configuration. It then branches on m_mySearchColumns. When that is null, the method
 * writes a fixed default profile for its mode. Otherwise each flag becomes the result of
 * m_mySearchColumns.Contains on the name of the matching UserGroupSearchColumnEnum member. The
 * methods only write fields and return nothing, and flags a method does not assign keep whatever
 * value they held before it ran.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;

namespace VTPortal.BLL.Rights
{
    public partial class SearchRights
    {
        /// <summary>
        /// Profile for the work time frame balance mode. Three flags are forced on before the
        /// branch. This is the only method in the file that assigns m_isKoltseghelyEnabled,
        /// m_isUTKEnabled, m_isUzemEnabled, m_isKifizetohelyEnabled, m_isCorrectionListEnabled and
        /// m_isTransmittedEnabled, though the first four are assigned only when no column list
        /// exists.
        /// </summary>
        private void SetRightsByWorkTimeFrameBalance()
        {
            // The null branch writes m_isOtosBontasKeresoEnabled and
            // m_isBoolSzemelyreKeresoEnabled again, and the else branch does not touch them, so
            // both end true in this mode. m_isSzemelyreKeresoEnabled, set alongside them, is
            // reassigned in both branches below, which decide its final value.
            this.m_isOtosBontasKeresoEnabled = true;
            this.m_isBoolSzemelyreKeresoEnabled = true;
            this.m_isSzemelyreKeresoEnabled = true;
            // Only a null m_mySearchColumns selects the defaults. An empty but non-null collection
            // takes the else branch, where every Contains test is false, so null and empty give
            // very different results.
            if (m_mySearchColumns == null)
            {
                // m_isSzemelyreKeresoEnabled is set false here and true again later in this block.
                // The later assignment decides, so the default leaves it true.
                m_isSzemelyreKeresoEnabled = false;
                m_isSzervezetiEgysegEnabled = true;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                // These four flags (Koltseghely, UTK, Uzem, Kifizetohely) appear only in this
                // default branch. When a column list is present they keep the value they held
                // before the call, because the else branch has no line for them.
                m_isKoltseghelyEnabled = false;
                m_isUTKEnabled = false;
                m_isUzemEnabled = false;
                m_isUserGroupEnabled = false;
                m_isKifizetohelyEnabled = false;
                m_isEvEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                // Both date-range flags are written again near the end of this block. After those
                // later writes, m_isDatumtolEnabled stays true and m_isDatumigEnabled ends false.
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
                // m_isCorrectionListEnabled defaults off and m_isTransmittedEnabled defaults on.
                // With a list present they follow the CorrectionStatement and Transmitted names.
                m_isCorrectionListEnabled = false;
                m_isTransmittedEnabled = true;
                m_isFirstLevelEnabled = false;
                m_isLeadersEnabled = false;
                m_isAbsenceEnabled = false;
                // These repeated date-range writes are the ones that take effect in the default
                // profile, giving m_isDatumtolEnabled true and m_isDatumigEnabled false.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = false;
                m_isDelegationEnabled = false;
                m_isDifferenceEnabled = false;
            }
            else
            {
                // Each flag is the result of Contains on the enum member's name as returned by
                // Enum.ToString(). A flag turns on only when the stored columns hold that exact
                // name text, under whatever matching rules the collection's own Contains applies.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szemelyreszuro.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
                // Field names and enum names do not always pair up. m_isKompetenciaEnabled reads
                // KompetenciaMezo. Below, m_isMunkaviszonyAllapotEnabled reads Foglalkoztatasi,
                // m_isUserGroupEnabled reads Felhasznalocsoport, m_isAdottNapigKilepettekEnabled
                // reads FeldolgozottIdoIntervallum, m_isCorrectionListEnabled reads
                // CorrectionStatement and m_isAbsenceEnabled reads Mozgathato.
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.KompetenciaMezo.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Foglalkoztatasi.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Datum_tol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Datum_ig.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.FeldolgozottIdoIntervallum.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Tavolletjellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
                // This repeats the Szemelyreszuro test from the top of this branch, so it writes
                // the same value.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szemelyreszuro.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains( VTPortal.Enums.UserGroupSearchColumnEnum.NEV.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TAJ.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains( VTPortal.Enums.UserGroupSearchColumnEnum.TORZSSZAM.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SZULETESIDATUM.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.BELEPESDATUMA.ToString());
                m_isCorrectionListEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.CorrectionStatement.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Transmitted.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Leaders.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Mozgathato.ToString());
                // These repeat the Datum_tol and Datum_ig tests made earlier in this branch. In
                // the configured case the date flags therefore simply reflect whether those two
                // names are present.
                m_isDatumtolEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Datum_tol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Datum_ig.ToString());
                // Difference and Delegation are both off in the defaults, but here either can be
                // switched on through the list.
                m_isDifferenceEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Delegation.ToString());
            }
        }
        /// <summary>
        /// Profile for the assignment closing mode. Only m_isOtosBontasKeresoEnabled is forced, to
        /// true. m_isBoolSzemelyreKeresoEnabled, m_isTavolletJellegEnabled,
        /// m_isCorrectionListEnabled and m_isTransmittedEnabled are assigned in neither branch, so
        /// they carry over from earlier state.
        /// </summary>
        private void SetRightsByAssignmentClosingMode()
        {
            this.m_isOtosBontasKeresoEnabled = true;
            // Example: with a list holding only the names Datum_tol and Datum_ig, the else branch
            // leaves both date-range flags true and sets every other flag it assigns to false,
            // including m_isSzemelyreKeresoEnabled and the name and identifier flags.
            if (m_mySearchColumns == null)
            {
                this.m_isSzemelyreKeresoEnabled = true;
                this.m_isNevEnabled = true;
                this.m_isTajEnabled = true;
                this.m_isTorzsSzamEnabled = true;
                this.m_isSzuletesiIdoEnabled = true;
                this.m_isBelepesDatumaEnabled = true;
                this.m_isEvEnabled = false;
                this.m_isAdottNapigKilepettekEnabled = false;
                this.m_isSzabadsagEnabled = false;
                this.m_isTargyhonaptolEnabled = false;
                this.m_isTargyhonapigEnabled = false;
                // In this profile m_isSzervezetiEgysegEnabled defaults on. In the person admin,
                // holiday history and new generated user defaults it defaults off.
                this.m_isSzervezetiEgysegEnabled  = true;
                this.m_isMunkakorEnabled = false;
                this.m_isKompetenciaEnabled = false;
                this.m_isMunkaviszonyAllapotEnabled = false;
                this.m_isLetoltetlenEnabled = false;
                this.m_isJovahagyasEnabled = false;
                this.m_isSignedEnabled = false;
                this.m_isKitoltesEnabled = false;
                this.m_isUserGroupEnabled = false;
                this.m_isMunkaszamEnabled = false;
                this.m_isFirstLevelEnabled = false;
                this.m_isLeadersEnabled = false;
                // This is the only default profile in the file that ends with both
                // m_isDatumtolEnabled and m_isDatumigEnabled true.
                this.m_isDatumtolEnabled = true;
                this.m_isDatumigEnabled = true;
                this.m_isDifferenceEnabled = false;
                this.m_isDelegationEnabled = false;
                this.m_isAbsenceEnabled = false;
            }
            else
            {               
                // Configured case: every flag written by the default branch is recomputed here
                // from the list, 28 in each branch, so both paths assign the same set of fields in
                // this method.
                this.m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szemelyreszuro.ToString());
                this.m_isNevEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.NEV.ToString());
                this.m_isTajEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TAJ.ToString());
                this.m_isTorzsSzamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TORZSSZAM.ToString());
                this.m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SZULETESIDATUM.ToString());
                this.m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.BELEPESDATUMA.ToString());
                this.m_isEvEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Ev.ToString());
                this.m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.FeldolgozottIdoIntervallum.ToString());
                this.m_isSzabadsagEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
                this.m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                this.m_isTargyhonapigEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
                this.m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                this.m_isMunkakorEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
                this.m_isKompetenciaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.KompetenciaMezo.ToString());
                this.m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Foglalkoztatasi.ToString());
                this.m_isLetoltetlenEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
                this.m_isJovahagyasEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Jovahagyas.ToString());
                this.m_isSignedEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Signed.ToString());
                this.m_isKitoltesEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
                this.m_isUserGroupEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                this.m_isMunkaszamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
                this.m_isFirstLevelEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
                this.m_isLeadersEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Leaders.ToString());
                this.m_isDatumtolEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Datum_tol.ToString());
                this.m_isDatumigEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Datum_ig.ToString());
                this.m_isDifferenceEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Difference.ToString());
                this.m_isDelegationEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Delegation.ToString());
                // m_isAbsenceEnabled depends on the Mozgathato column name, as it does in the
                // other modes that assign it.
                this.m_isAbsenceEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Mozgathato.ToString());
            }
        }
        /// <summary>
        /// Profile for the create new generated user mode. The defaults match
        /// SetRightsByPersonAdminMode: the six flags from m_isSzemelyreKeresoEnabled to
        /// m_isBelepesDatumaEnabled are on, m_isFirstLevelEnabled is on, and the rest are off. The
        /// differences are that this method assigns m_isAbsenceEnabled instead of
        /// m_isDifferenceEnabled and m_isDelegationEnabled, and that it forces
        /// m_isOtosBontasKeresoEnabled off.
        /// </summary>
        private void SetRightsByCreateNewGeneratedUserMode()
        {
            // Both flags are set outside the branch, so the column list never affects them in this
            // mode. They end false whether or not m_mySearchColumns is null.
            this.m_isOtosBontasKeresoEnabled = false;
            this.m_isBoolSzemelyreKeresoEnabled = false;
            // A null list gives the defaults below. An empty list gives all-false for every flag
            // in the else branch.
            if (m_mySearchColumns == null)
            {
                this.m_isSzemelyreKeresoEnabled = true;
                this.m_isNevEnabled = true;
                this.m_isTajEnabled = true;
                this.m_isTorzsSzamEnabled = true;
                this.m_isSzuletesiIdoEnabled = true;
                this.m_isBelepesDatumaEnabled = true;
                this.m_isEvEnabled = false;
                this.m_isTargyhonaptolEnabled = false;
                this.m_isTargyhonapigEnabled = false;
                this.m_isTavolletJellegEnabled = false;
                this.m_isSzabadsagEnabled = false;
                this.m_isSzervezetiEgysegEnabled = false;
                this.m_isMunkakorEnabled = false;
                this.m_isKompetenciaEnabled = false;
                this.m_isMunkaviszonyAllapotEnabled = false;
                this.m_isLetoltetlenEnabled = false;
                this.m_isJovahagyasEnabled = false;
                this.m_isSignedEnabled = false;
                this.m_isKitoltesEnabled = false;
                this.m_isUserGroupEnabled = false;
                this.m_isMunkaszamEnabled = false;
                // In this profile m_isFirstLevelEnabled defaults on while m_isLeadersEnabled
                // defaults off. Neither date-range flag is assigned in either branch.
                this.m_isFirstLevelEnabled = true;
                this.m_isLeadersEnabled = false;
                this.m_isAbsenceEnabled = false;
            }
            else
            {            
                // Each flag mirrors whether its enum name is present. For example, a list holding
                // only the NEV and TAJ names gives m_isNevEnabled and m_isTajEnabled true and
                // every other flag in this block false, including m_isSzemelyreKeresoEnabled and
                // m_isFirstLevelEnabled.
                this.m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szemelyreszuro.ToString());
                this.m_isNevEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.NEV.ToString());
                this.m_isTajEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TAJ.ToString());
                this.m_isTorzsSzamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TORZSSZAM.ToString());
                this.m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SZULETESIDATUM.ToString());
                this.m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.BELEPESDATUMA.ToString());
                this.m_isMunkaszamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
                this.m_isEvEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Ev.ToString());
                this.m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                this.m_isTargyhonapigEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
                this.m_isTavolletJellegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Tavolletjellege.ToString());
                this.m_isSzabadsagEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
                this.m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                this.m_isMunkakorEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
                this.m_isKompetenciaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.KompetenciaMezo.ToString());
                // m_isMunkaszamEnabled was already computed from the same name a few lines above,
                // so this second write gives the same result.
                this.m_isMunkaszamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
                this.m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Foglalkoztatasi.ToString());
                this.m_isLetoltetlenEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
                this.m_isJovahagyasEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Jovahagyas.ToString());
                this.m_isSignedEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Signed.ToString());
                this.m_isKitoltesEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
                this.m_isUserGroupEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                this.m_isFirstLevelEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
                this.m_isLeadersEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Leaders.ToString());
                this.m_isAbsenceEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Mozgathato.ToString());
            }
        }

        /// <summary>
        /// Profile for the person admin mode. m_isOtosBontasKeresoEnabled is forced on and
        /// m_isBoolSzemelyreKeresoEnabled is forced off before the branch. m_isAbsenceEnabled and
        /// both date-range flags are assigned in neither branch, so they keep their earlier values.
        /// </summary>
        private void SetRightsByPersonAdminMode()
        {
            this.m_isOtosBontasKeresoEnabled = true;
            this.m_isBoolSzemelyreKeresoEnabled = false;
            // The default profile turns on the six flags from m_isSzemelyreKeresoEnabled to
            // m_isBelepesDatumaEnabled, plus m_isFirstLevelEnabled. Every other flag assigned here
            // goes false.
            if (m_mySearchColumns == null)
            {
                this.m_isSzemelyreKeresoEnabled = true;
                this.m_isNevEnabled = true;
                this.m_isTajEnabled = true;
                this.m_isTorzsSzamEnabled = true;
                this.m_isSzuletesiIdoEnabled = true;
                this.m_isBelepesDatumaEnabled = true;
                this.m_isEvEnabled = false;
                this.m_isTargyhonaptolEnabled = false;
                this.m_isTargyhonapigEnabled = false;
                this.m_isTavolletJellegEnabled = false;
                this.m_isSzabadsagEnabled = false;
                this.m_isSzervezetiEgysegEnabled = false;
                this.m_isMunkakorEnabled = false;
                this.m_isKompetenciaEnabled = false;
                this.m_isMunkaviszonyAllapotEnabled = false;
                this.m_isLetoltetlenEnabled = false;
                this.m_isJovahagyasEnabled = false;
                this.m_isSignedEnabled = false;
                this.m_isKitoltesEnabled = false;
                this.m_isUserGroupEnabled = false;
                this.m_isMunkaszamEnabled = false;
                this.m_isFirstLevelEnabled = true;
                this.m_isLeadersEnabled = false;
                // Difference and Delegation start off in this mode. The else branch lets the list
                // enable them through the Difference and Delegation names.
                this.m_isDifferenceEnabled = false;
                this.m_isDelegationEnabled = false;
            }
            else
            {
                this.m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szemelyreszuro.ToString());
                this.m_isNevEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.NEV.ToString());
                this.m_isTajEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TAJ.ToString());
                this.m_isTorzsSzamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TORZSSZAM.ToString());
                this.m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SZULETESIDATUM.ToString());
                this.m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.BELEPESDATUMA.ToString());
                // Munkaszam is tested here and again a few lines down with the same name, so both
                // writes agree.
                this.m_isMunkaszamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
                this.m_isEvEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Ev.ToString());
                this.m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                this.m_isTargyhonapigEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
                this.m_isTavolletJellegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Tavolletjellege.ToString());
                this.m_isSzabadsagEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
                this.m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                this.m_isMunkakorEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
                this.m_isKompetenciaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.KompetenciaMezo.ToString());
                this.m_isMunkaszamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
                this.m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Foglalkoztatasi.ToString());
                this.m_isLetoltetlenEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
                this.m_isJovahagyasEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Jovahagyas.ToString());
                this.m_isSignedEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Signed.ToString());
                this.m_isKitoltesEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
                this.m_isUserGroupEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                this.m_isFirstLevelEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
                this.m_isLeadersEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Leaders.ToString());
                this.m_isDifferenceEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Difference.ToString());
                this.m_isDelegationEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Delegation.ToString());
            }
        }
        /// <summary>
        /// Profile for the holiday history mode. It forces and assigns the same flags as
        /// SetRightsByPersonAdminMode. The only difference in the default branch is that
        /// m_isEvEnabled starts true, and the configured branch is the same list lookup.
        /// </summary>
        private void SetRightsByHolidayHistoryMode()
        {
            this.m_isOtosBontasKeresoEnabled = true;
            this.m_isBoolSzemelyreKeresoEnabled = false;
            if (m_mySearchColumns == null)
            {
                this.m_isSzemelyreKeresoEnabled = true;
                this.m_isNevEnabled = true;
                this.m_isTajEnabled = true;
                this.m_isTorzsSzamEnabled = true;
                this.m_isSzuletesiIdoEnabled = true;
                this.m_isBelepesDatumaEnabled = true;
                // m_isEvEnabled defaults on here, unlike the person admin and new generated user
                // defaults. This is the only default flag that differs between this mode and the
                // person admin mode.
                this.m_isEvEnabled = true;
                this.m_isTargyhonaptolEnabled = false;
                this.m_isTargyhonapigEnabled = false;
                this.m_isTavolletJellegEnabled = false;
                this.m_isSzabadsagEnabled = false;
                this.m_isSzervezetiEgysegEnabled = false;
                this.m_isMunkakorEnabled = false;
                this.m_isKompetenciaEnabled = false;
                this.m_isMunkaviszonyAllapotEnabled = false;
                this.m_isLetoltetlenEnabled = false;
                this.m_isJovahagyasEnabled = false;
                this.m_isSignedEnabled = false;
                this.m_isKitoltesEnabled = false;
                this.m_isUserGroupEnabled = false;
                this.m_isMunkaszamEnabled = false;
                this.m_isFirstLevelEnabled = true;
                this.m_isLeadersEnabled = false;
                this.m_isDifferenceEnabled = false;
                this.m_isDelegationEnabled = false;
            }
            else
            {
                // With a list present, the mode's defaults no longer apply. For example, a list
                // containing only the Ev name turns m_isEvEnabled on and every other flag in this
                // block off, including m_isFirstLevelEnabled and m_isSzemelyreKeresoEnabled, which
                // are on by default.
                this.m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szemelyreszuro.ToString());
                this.m_isNevEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.NEV.ToString());
                this.m_isTajEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TAJ.ToString());
                this.m_isTorzsSzamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.TORZSSZAM.ToString());
                this.m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SZULETESIDATUM.ToString());
                this.m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.BELEPESDATUMA.ToString());
                this.m_isEvEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Ev.ToString());
                this.m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                this.m_isTargyhonapigEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
                this.m_isTavolletJellegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Tavolletjellege.ToString());
                this.m_isSzabadsagEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
                this.m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                this.m_isMunkakorEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
                this.m_isKompetenciaEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.KompetenciaMezo.ToString());
                this.m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Foglalkoztatasi.ToString());
                this.m_isLetoltetlenEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
                this.m_isJovahagyasEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Jovahagyas.ToString());
                this.m_isSignedEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Signed.ToString());
                this.m_isKitoltesEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
                this.m_isUserGroupEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                this.m_isMunkaszamEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
                this.m_isFirstLevelEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
                this.m_isLeadersEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Leaders.ToString());
                this.m_isDifferenceEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Difference.ToString());
                // As in the other modes, flags this method does not name, such as
                // m_isAbsenceEnabled, the date-range flags and m_isTransmittedEnabled, keep their
                // prior values after the call.
                this.m_isDelegationEnabled = m_mySearchColumns.Contains(VTPortal.Enums.UserGroupSearchColumnEnum.Delegation.ToString());
            }
        }

    }
}
