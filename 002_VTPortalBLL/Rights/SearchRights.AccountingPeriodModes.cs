/*
 * Sets which search filters are enabled for four different modes by writing boolean flags that the
 * SearchRights methods share. Each method first sets three flags and then branches on
 * m_mySearchColumns. When that value is null, the method applies a fixed preset for its mode.
 * Otherwise each covered flag becomes true exactly when the collection holds the name of the
 * matching UserGroupSearchColumnEnum member. That list-driven branch is the same in all four
 * methods, so with a list the modes differ only in m_isBoolSzemelyreKeresoEnabled. Flags a method
 * does not assign keep their earlier values, so the result also depends on what ran before.
 */
using System.Linq;
using System.Web;
using VTPortal.Enums;

namespace VTPortal.BLL.Rights
{
    public partial class SearchRights
    {
        /// <summary>
        /// Elszámolási időszak
        /// </summary>
        private void SetRightsByAccountingPeriodReportMode()
        {
            // These three flags are set before the branch. The list-driven branch overwrites only
            // m_isSzemelyreKeresoEnabled, so m_isOtosBontasKeresoEnabled stays true and
            // m_isBoolSzemelyreKeresoEnabled stays false whatever the list holds. This is the only
            // one of the four methods that leaves the boolean person-search flag false.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = false;
            // This false is provisional. The preset branch sets the same flag to true further
            // down, and the list branch replaces it with the Dolgozo membership test.
            m_isSzemelyreKeresoEnabled = false;

            // Only a null collection selects the preset. A non-null but empty collection takes the
            // list branch and turns every flag it covers to false. For example, an empty list
            // disables organisational unit and name search, while null enables both.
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
                // Both date bounds are assigned again further down this branch, and the later
                // assignment wins. m_isDatumtolEnabled stays true, but m_isDatumigEnabled ends
                // false, so the preset offers only the start date.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = true;
                m_isAdottNapigKilepettekEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                // Re-setting the five-way breakdown flag repeats the value from before the branch.
                // The person-search flag turns true here, overriding the false set above, so the
                // preset ends with person search enabled.
                m_isOtosBontasKeresoEnabled = true;
                m_isSzemelyreKeresoEnabled = true;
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
                // These are the effective date-bound values for this preset: start enabled, end
                // disabled.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = false;
                m_isDelegationEnabled = false;
                m_isDifferenceEnabled = false;
            }
            else
            {
                // Each flag tests whether the collection holds the exact member name that
                // Enum.ToString returns. Renaming an enum member therefore changes which stored
                // entries match, without any compile error. For example, a collection holding only
                // "SzervezetiEgyseg" and "Nev" leaves just those two flags true.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Dolgozo.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyJellege.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.LetoltetlenKotottadatok.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                // The member name contains accented letters, so a stored entry must use the same
                // accented spelling to match.
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Aláirás.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                // This branch never assigns m_isKoltseghelyEnabled, m_isUTKEnabled,
                // m_isUzemEnabled or m_isKifizetohelyEnabled. With a list, those four keep
                // whatever value they held before this call.
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTolIdoszak.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIgIdoszak.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNaptolIgTavozottak.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletsegJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzabadsagJellege.ToString());
                // This repeats the Dolgozo test already made at the start of the branch and gives
                // the same result.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Dolgozo.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Korrekciok.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TovabbitottCsak.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.ElsoSzintu.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leadersajat.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavollevoDolgozo.ToString());
                // The date-bound tests repeat the earlier ones with identical expressions, so they
                // do not change the outcome.
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTolIdoszak.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIgIdoszak.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Eltérésvan.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Meghatalmazottkénthelyettesítettek.ToString());
            }
        }

        /// <summary>
        /// Jelenlét adatlap másolása
        /// </summary>
        private void SetRightsByAttendanceCopyMode()
        {
            // All three pre-branch flags are true here. The list branch leaves the five-way and
            // boolean person-search flags true regardless of the list's contents.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = true;
            m_isSzemelyreKeresoEnabled = true;
            
            // Traced to the end of the branch, the preset enables these flags: person search,
            // organisational unit, Uzem, user group, Munkaszam, name, Taj, TorzsSzam and birth
            // date. It enables no date bound.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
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
                // Among the four presets, only this one enables m_isUzemEnabled and
                // m_isUserGroupEnabled. With a list, the user-group flag follows
                // Felhasznalocsoport, but the Uzem flag is not reassigned.
                m_isUzemEnabled = true;
                m_isUserGroupEnabled = true;
                m_isKifizetohelyEnabled = false;
                m_isEvEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                // These true values do not survive: both date bounds are set to false again before
                // the branch ends.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = true;
                m_isAdottNapigKilepettekEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                m_isOtosBontasKeresoEnabled = true;
                m_isSzemelyreKeresoEnabled = true;
                // Among the four presets, only this one enables m_isMunkaszamEnabled.
                m_isMunkaszamEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                // Unlike the other three presets, this one disables both the entry-date flag and
                // the transmitted-only flag.
                m_isBelepesDatumaEnabled = false;
                m_isCorrectionListEnabled = false;
                m_isTransmittedEnabled = false;
                m_isFirstLevelEnabled = false;
                m_isLeadersEnabled = false;
                m_isAbsenceEnabled = false;
                // These final assignments decide the date bounds for this preset: both disabled.
                m_isDatumtolEnabled = false;
                m_isDatumigEnabled = false;
                m_isDelegationEnabled = false;
                m_isDifferenceEnabled = false;
            }
            else
            {
                // The mapping is the same as in the other modes. Each flag is true only if the
                // collection contains the enum member's name.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Dolgozo.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyJellege.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.LetoltetlenKotottadatok.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Aláirás.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTolIdoszak.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIgIdoszak.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNaptolIgTavozottak.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletsegJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzabadsagJellege.ToString());
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Dolgozo.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Korrekciok.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TovabbitottCsak.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.ElsoSzintu.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leadersajat.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavollevoDolgozo.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTolIdoszak.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIgIdoszak.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Eltérésvan.ToString());
                // The delegation and difference flags are assigned in the opposite order from the
                // preset branch. The two assignments are independent, so their order does not
                // matter.
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Meghatalmazottkénthelyettesítettek.ToString());
            }
        }

        /// <summary>
        /// Uses the same three-flag start and null-versus-list branching as the other modes. Its
        /// preset selects period by year and start subject month instead of by date range.
        /// </summary>
        private void SetRightsByTimebankMode()
        {
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = true;
            m_isSzemelyreKeresoEnabled = true;

            // Traced to the end of the branch, the preset enables these flags: person search,
            // organisational unit, year, start subject month, name, Taj, TorzsSzam, birth date,
            // entry date and transmitted-only.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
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
                // Among the four presets, only this one enables m_isTargyhonaptolEnabled. It
                // leaves the end subject month disabled.
                m_isEvEnabled = true;
                m_isTargyhonaptolEnabled = true;
                m_isTargyhonapigEnabled = false;
                // The date bounds are set false here and again further down, so the duplicates
                // agree and neither bound is offered.
                m_isDatumtolEnabled = false;
                m_isDatumigEnabled = false;
                m_isAdottNapigKilepettekEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                m_isOtosBontasKeresoEnabled = true;
                m_isSzemelyreKeresoEnabled = true;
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
                m_isDatumtolEnabled = false;
                m_isDatumigEnabled = false;
                m_isDelegationEnabled = false;
                m_isDifferenceEnabled = false;
            }
            else
            {
                // Flags set in the preset branch that are also tested here depend only on list
                // membership. Earlier values matter only for the four flags this branch skips.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Dolgozo.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyJellege.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.LetoltetlenKotottadatok.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Aláirás.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                // As in the other modes, the cost centre, UTK, Uzem and Kifizetohely flags are
                // absent here. Switching between two modes that both take this branch leaves them
                // unchanged.
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTolIdoszak.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIgIdoszak.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNaptolIgTavozottak.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletsegJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzabadsagJellege.ToString());
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Dolgozo.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Korrekciok.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TovabbitottCsak.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.ElsoSzintu.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leadersajat.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavollevoDolgozo.ToString());
                // These repeat the date-bound tests from earlier in the branch with the same
                // expressions.
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTolIdoszak.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIgIdoszak.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Eltérésvan.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Meghatalmazottkénthelyettesítettek.ToString());
            }
        }

        /// <summary>
        /// Elszámolási időszak
        /// </summary>
        private void SetRightsByAccountingPeriodCompkMode()
        {
            // Unlike the first accounting-period method, this one sets
            // m_isBoolSzemelyreKeresoEnabled to true. With a list, that flag is the only
            // difference between the two.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = true;
            m_isSzemelyreKeresoEnabled = true;

            // The effective preset matches the first accounting-period preset with two additions:
            // m_isEvEnabled and the boolean person-search flag are both true.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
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
                // The year filter is enabled here. The subject-month bounds stay disabled.
                m_isEvEnabled = true;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                // The start date is set false here but true further down, so the preset ends with
                // the start date enabled and the end date disabled.
                m_isDatumtolEnabled = false;
                m_isDatumigEnabled = false;
                m_isAdottNapigKilepettekEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                m_isOtosBontasKeresoEnabled = true;
                m_isSzemelyreKeresoEnabled = true;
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
                // This later assignment overrides the earlier false and decides the start-date
                // flag.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = false;
                m_isDelegationEnabled = false;
                m_isDifferenceEnabled = false;
            }
            else
            {
                // This list branch is the same as in the other three methods. It reads
                // m_mySearchColumns as it stands when the method runs.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Dolgozo.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyJellege.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.LetoltetlenKotottadatok.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Aláirás.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Felhasznalocsoport.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTolIdoszak.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIgIdoszak.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNaptolIgTavozottak.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletsegJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzabadsagJellege.ToString());
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Dolgozo.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Korrekciok.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TovabbitottCsak.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.ElsoSzintu.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leadersajat.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavollevoDolgozo.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumTolIdoszak.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.DatumIgIdoszak.ToString());
                // Both remaining member names contain accented letters. Stored column entries must
                // match them exactly for these flags to turn on.
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Eltérésvan.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Meghatalmazottkénthelyettesítettek.ToString());
            }
        }
    }
}
