/*
 * Sets the search-screen visibility flags of SearchRights for five screen modes: document upload,
 * assignments, extended daily attendance, delegation and attendance correction list. Each method
 * reads the shared m_mySearchColumns field and writes the same family of m_is...Enabled fields, so
 * whichever method runs last decides the state. When m_mySearchColumns is null, a method applies
 * its own hard-coded defaults and returns. Otherwise each flag becomes true only if the collection
 * contains the name of the matching UserGroupSearchColumnEnum member, as given by ToString. Flags
 * a method never assigns keep whatever value they already had.
 */
using System;
using System.Collections.Generic;
using VTPortal.Enums;

namespace VTPortal.BLL.Rights
{
    /// <summary>
    /// Keresők megjelenési jogosultságainak objektuma
    /// </summary>
    public partial class SearchRights
    {
        /// <summary>
        /// Flags for document upload mode. Unlike the other four methods here, it never assigns
        /// m_isBoolSzemelyreKeresoEnabled or m_isTavolletJellegEnabled in either branch, so those
        /// two keep their earlier values when this mode is applied. By default it turns on the
        /// Letoltetlen filter, which the other null-branch defaults leave off.
        /// </summary>
        private void SetRightsByDocumentUploadMode()
        {
            #region --- Otosbontás kereső ---
            // Assigned before the branch, so the Otosbontás searcher ends up enabled whether or
            // not a column list exists.
            m_isOtosBontasKeresoEnabled = true;
            #endregion

            #region --- Egyéb keresők ---
            // A null list and an empty list give different results. Null selects the defaults
            // below, while an empty list reaches the else branch, where every Contains check fails
            // and every column-driven flag becomes false.
            if (m_mySearchColumns == null)
            {
                // Default set: the person fields (name, TAJ, Törzsszám, birth date, entry date)
                // and the year and Tárgyhónap range are on. Organisational, job, competence and
                // approval-style filters are off.
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                m_isEvEnabled = true;
                // In this mode the AdottNapigKilepettek and Szabadsag filters are off by default.
                // The configured branch still lets a column list switch them on.
                m_isAdottNapigKilepettekEnabled = false;
                m_isSzabadsagEnabled = false;
                // m_isEvEnabled is also assigned a few lines above with the same value, so the
                // result is unchanged.
                m_isEvEnabled = true;
                m_isTargyhonaptolEnabled = true;
                m_isTargyhonapigEnabled = true;

                m_isSzervezetiEgysegEnabled = false;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                // Letoltetlen and FirstLevel are the only two filters in the second group that
                // default to on in this mode.
                m_isLetoltetlenEnabled = true;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                m_isUserGroupEnabled = false;
                m_isMunkaszamEnabled = false;
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
                return;
            }
            else
            {
                // Each flag is a membership test on one enum name. For example, a list holding
                // only "Nev" and "Ev" enables the name field and the year filter and sets every
                // other flag in this branch to false. The person searcher flag follows the
                // BoolSzemelyreKereso column name, not a name of its own.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BoolSzemelyreKereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                // The entry-date flag is driven by the FelveteliIdo column name, so that is the
                // string a configured list must contain to show it.
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FelveteliIdo.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNapigKilepettekSzurok.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());

                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgysegSzuro.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkakorSzuro.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KompetenciaSzuro.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyasok.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KitoltesSzuro.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.UserGroup.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszamok.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                // The leaders flag is driven by the Xml column name. A list must contain "Xml" to
                // enable it.
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Xml.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
                // The early returns in both branches mean nothing after the if/else runs. The
                // method's effect is exactly the assignments of the branch taken.
                return;
            }
            #endregion
        }

        /// <summary>
        /// Flags for assignments mode. It follows the same structure as document upload mode, but
        /// also assigns m_isBoolSzemelyreKeresoEnabled and m_isTavolletJellegEnabled. It never
        /// touches m_isAdottNapigKilepettekEnabled, so that flag keeps its earlier value here.
        /// </summary>
        private void SetRightsByAssignmentsMode()
        {
            #region --- Otosbontás kereső ---
            m_isOtosBontasKeresoEnabled = true;
            #endregion

            // Set unconditionally, independent of the column list. In the configured branch only
            // m_isSzemelyreKeresoEnabled depends on the BoolSzemelyreKereso column, so the two
            // flags can differ: with a list lacking that name, this one is true and the other is
            // false.
            m_isBoolSzemelyreKeresoEnabled = true;

            #region --- Egyéb szűrők ---
            // Null column list: apply this mode's defaults and return without reading any columns.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                // Unlike document upload mode, the year and Tárgyhónap range filters default to
                // off here, while all person fields default to on.
                m_isEvEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                // The absence-type and holiday filters default to off. Only a configured list
                // containing TavolletJelleg or Szabadsag can turn them on in this mode.
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;

                m_isSzervezetiEgysegEnabled = false;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                m_isUserGroupEnabled = false;
                m_isMunkaszamEnabled = false;
                // FirstLevel defaults to on, as in document upload mode.
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                // Among the null-branch defaults in these methods, delegation is on only in
                // assignments mode.
                m_isDelegationEnabled = true;
                m_isAbsenceEnabled = false;
                return;
            }
            else
            {
                // Configured branch: the same name-to-flag mapping as document upload mode, minus
                // AdottNapigKilepettek and plus TavolletJelleg. A list naming only "Delegation"
                // enables the delegation filter and clears every other flag assigned in this
                // branch.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BoolSzemelyreKereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FelveteliIdo.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                // The absence-type filter follows the TavolletJelleg column name.
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletJelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());

                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgysegSzuro.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkakorSzuro.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KompetenciaSzuro.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyasok.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KitoltesSzuro.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.UserGroup.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszamok.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                // As elsewhere, the leaders flag is tied to the Xml column name.
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Xml.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());

                return;
            }
            #endregion
        }

        /// <summary>
        /// Flags for extended daily attendance mode. Its configured branch maps exactly the same
        /// columns as assignments mode. Only two null-branch defaults differ: leaders is on and
        /// delegation is off.
        /// </summary>
        private void SetRightsByExtendedDailyAttendanceMode()
        {
            #region --- Otosbontás kereső ---
            m_isOtosBontasKeresoEnabled = true;
            #endregion

            // Always on in this mode, whatever the column list holds.
            m_isBoolSzemelyreKeresoEnabled = true;

            #region --- Egyéb szűrők ---
            // Null column list: apply fixed defaults and return.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                // Year and Tárgyhónap range filters default to off here, as in assignments mode.
                m_isEvEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;

                m_isSzervezetiEgysegEnabled = false;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                m_isUserGroupEnabled = false;
                m_isMunkaszamEnabled = false;
                // FirstLevel defaults to on.
                m_isFirstLevelEnabled = true;
                // Leaders is on by default only in this mode among these methods. A configured
                // list enables it only if it contains "Xml".
                m_isLeadersEnabled = true;
                m_isDifferenceEnabled = false;
                // Delegation defaults to off here, which is the other difference from assignments
                // mode.
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
                return;
            }
            else
            {
                // Configured branch: each flag is set from the presence of its enum name, with
                // BoolSzemelyreKereso driving the person searcher and FelveteliIdo driving the
                // entry date.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BoolSzemelyreKereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FelveteliIdo.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletJelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());

                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgysegSzuro.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkakorSzuro.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KompetenciaSzuro.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyasok.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KitoltesSzuro.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.UserGroup.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszamok.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                // Leaders follows the Xml column name.
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Xml.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());

                return;
            }
            #endregion
        }

        /// <summary>
        /// Flags for delegation mode. It follows the same pattern as assignments mode, but the bool
        /// person-search flag is off and the organisational-unit filter is on by default.
        /// </summary>
        private void SetRightsByDelegationMode()
        {
            #region --- Otosbontás kereső ---
            m_isOtosBontasKeresoEnabled = true;
            #endregion

            // Set off unconditionally, so in this mode it stays false even if the column list
            // contains BoolSzemelyreKereso. That name only drives m_isSzemelyreKeresoEnabled.
            m_isBoolSzemelyreKeresoEnabled = false;

            #region --- Egyéb szűrők ---
            // Null column list: apply fixed defaults and return.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                // Year, Tárgyhónap, absence-type and holiday filters all default to off in this
                // mode.
                m_isEvEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;

                // The organisational-unit filter defaults to on here. It is the only null-branch
                // default among these methods that enables it.
                m_isSzervezetiEgysegEnabled = true;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                m_isUserGroupEnabled = false;
                m_isMunkaszamEnabled = false;
                // FirstLevel defaults to on, while leaders, difference, delegation and absence
                // default to off.
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
                return;
            }
            else
            {
                // Configured branch: the same mapping as the assignments and extended daily
                // attendance modes. An empty list turns off every flag here, including the
                // organisational unit that the defaults would enable.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BoolSzemelyreKereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FelveteliIdo.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletJelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());

                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgysegSzuro.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkakorSzuro.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KompetenciaSzuro.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyasok.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KitoltesSzuro.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.UserGroup.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszamok.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                // Leaders follows the Xml column name.
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Xml.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());

                return;
            }
            #endregion
        }

        /// <summary>
        /// Flags for attendance correction list mode. This method covers a wider set of fields than
        /// the others. It alone here assigns the correction list and transmitted flags. In its null
        /// branch it also assigns cost centre, UTK, Uzem, Kifizetohely and the Dátum range flags.
        /// </summary>
        private void SetRightsByAttendanceCorrectionListMode()
        {
            #region --- Otosbontás kereső ---
            // Only the configured branch keeps this value. The null branch below overwrites it
            // with false, so with no column list the Otosbontás searcher ends disabled, and with
            // any list it stays enabled.
            m_isOtosBontasKeresoEnabled = true;
            #endregion

            // Set on before the branch. The null branch assigns it true again, so it ends true
            // either way.
            m_isBoolSzemelyreKeresoEnabled = true;

            #region --- Egyéb szűrők ---
            // Null column list: every flag below gets a fixed value and the method returns.
            if (m_mySearchColumns == null)
            {
                m_isSzervezetiEgysegEnabled = false;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                // The cost centre, UTK, Uzem and Kifizetohely flags are assigned only in this null
                // branch. The configured branch leaves them at their earlier values.
                m_isKoltseghelyEnabled = false;
                m_isUTKEnabled = false;
                m_isUzemEnabled = false;
                m_isUserGroupEnabled = false;
                m_isKifizetohelyEnabled = false;
                // The year and Tárgyhónap range filters default to on here, while the Dátum range
                // filters default to off.
                m_isEvEnabled = true;
                m_isTargyhonaptolEnabled = true;
                m_isTargyhonapigEnabled = true;
                // Datumtol and Datumig are likewise assigned only in this null branch.
                m_isDatumtolEnabled = false;
                m_isDatumigEnabled = false;
                m_isAdottNapigKilepettekEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                // This overrides the true set at the top of the method, which is why this mode's
                // default differs from the other four.
                m_isOtosBontasKeresoEnabled = false;
                // Default person handling: the person searcher is off and the bool person search
                // is on. The individual person fields (name, TAJ, Törzsszám, birth date, entry
                // date) are on.
                m_isSzemelyreKeresoEnabled = false;
                m_isBoolSzemelyreKeresoEnabled = true;
                m_isMunkaszamEnabled = false;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                // The correction list and transmitted filters default to on. Among these methods,
                // only this mode assigns them.
                m_isCorrectionListEnabled = true;
                m_isTransmittedEnabled = true;
                // FirstLevel defaults to off here, unlike the other four modes, and leaders,
                // difference, delegation and absence are off too.
                m_isFirstLevelEnabled = false;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
                return;
            }
            else
            {
                // Configured branch: each flag is the presence of its enum name in the list. The
                // Otosbontás searcher keeps the true set at the top, because this branch does not
                // assign it.
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgysegSzuro.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkakorSzuro.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KompetenciaSzuro.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyasok.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.KitoltesSzuro.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.UserGroup.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapTol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TargyhonapIg.ToString());
                // The AdottNapigKilepettek filter is column-driven here, as in document upload
                // mode. The other three modes never assign it.
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNapigKilepettekSzurok.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TavolletJelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                // The person searcher again follows the BoolSzemelyreKereso column name. The
                // separate bool flag stays true from above.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BoolSzemelyreKereso.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszamok.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TorzsSzam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FelveteliIdo.ToString());
                // CorrectionList and Transmitted are column-driven in this branch. For example, a
                // list containing "CorrectionList" but not "Transmitted" shows only the correction
                // list filter.
                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CorrectionList.ToString());
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Transmitted.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                // Leaders follows the Xml column name, consistent with the other modes.
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Xml.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
                return;
            }
            #endregion
        }

    }
}
