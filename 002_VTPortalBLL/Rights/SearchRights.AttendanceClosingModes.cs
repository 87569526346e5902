/*
 * Sets, per list mode, the m_is...Enabled flags that decide which search filters a list offers,
 * with one private method per mode, all writing the shared fields of SearchRights. Each method
 * first turns m_isOtosBontasKeresoEnabled on, then branches on m_mySearchColumns: when it is null
 * a fixed per-mode default is written, otherwise each flag becomes the result of a Contains test
 * for the name of its UserGroupSearchColumnEnum member. Some modes force flags to false even when
 * the matching column is listed. Fields a method does not assign keep the value left by earlier
 * code, so the outcome can depend on what ran before.
 */
using System;
using System.Linq;
using VTPortal.Enums;

namespace VTPortal.BLL.Rights
{
    /// <summary>
    /// Keresések jogosultságait tartalmazó osztály.
    /// </summary>
    public partial class SearchRights 
    {
        #region Methods

        #region SetRightsBy... methods
        /// <summary>
        /// A BD zárás listához szükséges keresések jogosultságainak beállítása
        /// </summary>
        private void SetRightsByAttendanceClosingMode()
        {
            // Set before the branch, so this flag is on in this mode whatever m_mySearchColumns
            // holds.
            m_isOtosBontasKeresoEnabled = true;

            // A null column set falls back to the fixed defaults below. A non-null but empty set
            // goes to the else branch instead, where every Contains test fails and all flags
            // assigned there become false, including Datumtol and Datumig, which the default turns
            // on.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                #region módosított filterek false kezdőértékal
                //Keresési lehetőségek maradók
                m_isEvEnabled = false;
                // Adott_napig_kilepettek, Szabadsag and the Targy_honap range are off by default
                // here, but the else branch can still turn them on through the column set.
                m_isAdottNapigKilepettekEnabled = false;
                m_isSzabadsagEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;

                //Keresési lehetőségek végtelenek
                m_isSzervezetiEgysegEnabled = true;
                // Among the remaining filters the default keeps only Szervezeti_egyseg (set just
                // above) and, further down, the Datumtol/Datumig pair on.
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                m_isUserGroupEnabled = false;
                m_isMunkaszamEnabled = false;
                m_isFirstLevelEnabled = false;
                m_isLeadersEnabled = false;

                // This default offers the date range but not the Ev filter; the holiday matrix
                // default does the reverse.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = true;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
                #endregion
            }
            else
            {
                // Each flag mirrors whether the group's column set contains the enum member's name
                // as returned by ToString. For example, a set holding "Nev" and "Datum_tol"
                // enables only m_isNevEnabled and m_isDatumtolEnabled here. Renaming an enum
                // member changes the string looked up, so the names in the set must match the
                // member names. m_isBoolSzemelyreKeresoEnabled and m_isTavolletJellegEnabled are
                // not touched in either branch of this method.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TAJ.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szuletesi_ido.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Belepes_datuma.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Adott_napig_kilepettek.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targy_honap_tol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targy_honap_ig.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szervezeti_egyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaviszony_allapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.User_Group_id.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam_id.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Elso_szint.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Vezetok.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Datum_tol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Datum_ig.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Differencia.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
            }
        }

        /// <summary>
        /// A Szabadságok és pótszabadságok lista keresések jogosultságainak beállítása
        /// </summary>
        private void SetRightsByHolidayMatrixMode()
        {
            // As in the closing mode, this flag is on regardless of the column set.
            m_isOtosBontasKeresoEnabled = true;

            // Holiday matrix default: the Ev filter is on and the date range flags further down
            // are off. m_isTavolletJellegEnabled is not assigned in this branch, so it keeps its
            // earlier value when the set is null but is forced false when it is not.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                #region módosított filterek false kezdőértékal
                //Keresési lehetőségek maradók
                m_isEvEnabled = true;
                // Adott_napig_kilepettek is off by default but still follows the column set below,
                // unlike Szabadsag and the Targy_honap range, which stay off in both branches.
                m_isAdottNapigKilepettekEnabled = false;
                m_isSzabadsagEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                //Keresési lehetőségek végtelenek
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
                m_isFirstLevelEnabled = false;
                m_isLeadersEnabled = false;

                // The date range is off in this mode in both branches.
                m_isDatumtolEnabled = false;
                m_isDatumigEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
                #endregion
            }
            else
            {
                // Only some of the flags follow the column set in this mode; the rest are fixed to
                // false below whatever the set holds.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TAJ.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szuletesi_ido.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Belepes_datuma.ToString());
                // Ev follows the set here even though its default is on, so a group whose set
                // lacks "Ev" loses the year filter.
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Adott_napig_kilepettek.ToString());
                // Forced false even when Szabadsag, Tavollet_jelleg or the Targy_honap columns are
                // in the set, so granting those columns to a group has no effect on this list.
                m_isSzabadsagEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szervezeti_egyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaviszony_allapot.ToString());
                // Likewise fixed to false: Letoltetlen, Jovahagyas, Signed and Kitoltes are
                // ignored in this mode.
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.User_Group_id.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam_id.ToString());
                // Elso_szint is ignored here, while Vezetok on the next line is still read from
                // the set.
                m_isFirstLevelEnabled = false;
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Vezetok.ToString());
                // Date range, Differencia and Absence stay off for every group; Delegation is the
                // only flag in this last group taken from the set.
                m_isDatumtolEnabled = false;
                m_isDatumigEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = false;
            }
        }

        /// <summary>
        /// Hatékonyságcsökkentés bevitele lista keresések jogosultságainak beállítása
        /// </summary>
        private void SetRightsByEfficiencyControlMode()
        {
            // Both flags are set before the branch; m_isBoolSzemelyreKeresoEnabled stays false in
            // either branch of this method.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = false;

            // Neither branch here assigns m_isAdottNapigKilepettekEnabled, m_isDatumtolEnabled or
            // m_isDatumigEnabled, so those keep whatever values earlier code left in them.
            if (m_mySearchColumns == null)
            {
                // Unlike the other defaults in this file, the Szemelyre_kereso filter is off in
                // this mode when no column set exists.
                m_isSzemelyreKeresoEnabled = false;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                #region módosított filterek false kezdőértékal
                //Keresési lehetőségek maradók
                m_isEvEnabled = true;
                // Only the start of the Targy_honap range is on by default; the end is off.
                m_isTargyhonaptolEnabled = true;
                m_isTargyhonapigEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                //Keresési lehetőségek végtelenek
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
                // The default enables Elso_szint and Delegation while leaving Szervezeti_egyseg
                // off, the opposite of the closing and holiday matrix defaults for these flags.
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;   
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = true;
                m_isAbsenceEnabled = false;
                #endregion
            }
            else
            {
                // With a column set, every flag assigned here is read from it, so Szemelyre_kereso
                // can be on even though the default turns it off.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TAJ.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szuletesi_ido.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Belepes_datuma.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targy_honap_tol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targy_honap_ig.ToString());
                // Tavollet_jelleg is read from the set here, while the holiday matrix mode forces
                // it off.
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Tavollet_jelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szervezeti_egyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaviszony_allapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.User_Group_id.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam_id.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Elso_szint.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Vezetok.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Differencia.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
            }
        }

        

        /// <summary>
        /// Beosztás feltöltés keresések jogosultságainak beállítása
        /// </summary>
        private void SetRightsByAssignmentUploadMode()
        {
            // Same opening as the efficiency control mode: the flag is on and
            // m_isBoolSzemelyreKeresoEnabled is off in both branches.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = false;

            // Default: like the efficiency control default except that Szemelyre_kereso is on, the
            // Targy_honap start is off and, after the region, the date range flags are on.
            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                #region módosított filterek false kezdőértékal
                //Keresési lehetőségek maradók
                m_isEvEnabled = true;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                //Keresési lehetőségek végtelenek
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
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = true;
                m_isAbsenceEnabled = false;
                #endregion
                // Unlike the efficiency control mode, this mode assigns the date range flags in
                // both branches.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = true;
            }
            else
            {
                // m_isAdottNapigKilepettekEnabled is not assigned anywhere in this method, so it
                // keeps the value left by earlier code.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TAJ.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szuletesi_ido.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Belepes_datuma.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targy_honap_tol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targy_honap_ig.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Tavollet_jelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szervezeti_egyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaviszony_allapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.User_Group_id.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam_id.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Elso_szint.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Vezetok.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Differencia.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
                // Read from the set like the rest; an empty set turns them off even though the
                // default turns them on.
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Datum_tol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Datum_ig.ToString());
            }
        }

        /// <summary>
        /// Hiányzó jelenlét listához javasolt keresések jogait állítja be
        /// </summary>
        private void SetRightsByAttendanceMissingListMode()
        {
            m_isOtosBontasKeresoEnabled = true;
            // This false holds only when a column set exists; the null branch sets the flag to
            // true later, and that later assignment is the one that stays.
            m_isBoolSzemelyreKeresoEnabled = false;

            // Missing attendance list default: Szervezeti_egyseg, Jovahagyas, Kitoltes,
            // Transmitted and the date range are on, Szemelyre_kereso is off. Koltseghely, UTK,
            // Uzem and Kifizetohely are set only in this branch; the else branch leaves them at
            // their earlier values.
            if (null == m_mySearchColumns)
            {
                m_isSzervezetiEgysegEnabled = true;
                m_isMunkakorEnabled = false;
                m_isKompetenciaEnabled = false;
                m_isMunkaviszonyAllapotEnabled = false;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = true;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = true;
                m_isKoltseghelyEnabled = false;
                m_isUTKEnabled = false;
                m_isUzemEnabled = false;
                m_isUserGroupEnabled = false;
                m_isKifizetohelyEnabled = false;
                m_isEvEnabled = false;
                m_isTargyhonaptolEnabled = false;
                m_isTargyhonapigEnabled = false;
                // Datumtol and Datumig are written again near the end of this branch, and that
                // later pair is what remains, so changing only this pair has no effect.
                m_isDatumtolEnabled = true;
                m_isDatumigEnabled = true;
                m_isAdottNapigKilepettekEnabled = false;    // Mindig false
                m_isTavolletJellegEnabled = false;
                m_isSzabadsagEnabled = false;
                m_isOtosBontasKeresoEnabled = true;
                m_isSzemelyreKeresoEnabled = false;
                // Overrides the false set before the if, so with no column set this flag ends up
                // true.
                m_isBoolSzemelyreKeresoEnabled = true;
                m_isMunkaszamEnabled = false;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;

                // Jelenlét import továbbfejlesztése
                m_isCorrectionListEnabled = false;          // 21
                // m_isCorrectionListEnabled and m_isTransmittedEnabled are assigned only in this
                // method among those in this file.
                m_isTransmittedEnabled = true;              // 22

                m_isFirstLevelEnabled = false;              // 23
                m_isLeadersEnabled = false;                 // 24
                m_isAbsenceEnabled = false;                 // 29
                m_isDatumtolEnabled = true;                 // 25
                m_isDatumigEnabled = true;                  // 26
                m_isDifferenceEnabled = false;              // differencia
                m_isDelegationEnabled = false;              // delegálás
            }
            else
            {
                // With a column set, every flag assigned here follows it, including
                // Adott_napig_kilepettek, which the default keeps off.
                // m_isBoolSzemelyreKeresoEnabled keeps the false set before the branch.
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szervezeti_egyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaviszony_allapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.User_Group_id.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targy_honap_tol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targy_honap_ig.ToString());
                m_isDatumtolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Datum_tol.ToString());
                m_isDatumigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Datum_ig.ToString());
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Adott_napig_kilepettek.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Tavollet_jelleg.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam_id.ToString());
				
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.TAJ.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szuletesi_ido.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Belepes_datuma.ToString());

                // Jelenlét import továbbfejlesztése
                m_isCorrectionListEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Correction_list.ToString());
                // The Correction_list and Transmitted columns only matter for this list, since no
                // other method in this file reads them.
                m_isTransmittedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Transmitted.ToString());

                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Elso_szint.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Vezetok.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Differencia.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());

            }
        }
        #endregion
        #endregion
    }
}
