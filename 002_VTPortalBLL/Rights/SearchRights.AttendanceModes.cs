/*
 * Sets the SearchRights instance's boolean enable flags to one preset per screen mode, with one
 * private method per mode. Each method first sets the mode-wide flags. It then branches on
 * m_mySearchColumns: when that is null it writes a hardcoded default per flag, and otherwise each
 * flag mirrors whether the column list contains the name of its UserGroupSearchColumnEnum member.
 * The methods share all these instance fields, and some methods skip certain flags. A flag that a
 * method does not assign keeps whatever value it already held, so the final state can depend on
 * the methods called before. m_mySearchColumns must therefore be set before any of these methods
 * runs.
 */
using System;
using System.Linq;
using VTPortal.Enums;

namespace VTPortal.BLL.Rights
{
    public partial class SearchRights
    {
        /// <summary>
        /// SetRightsByHolidayPassMode
        /// </summary>
        private void SetRightsByHolidayPassMode()
        {
            // Both mode-wide flags are set before the column check, so they hold whatever
            // m_mySearchColumns contains. m_isBoolSzemelyreKeresoEnabled is true here and in the
            // message-history mode and false in both attendance modes. The user-list and messages
            // modes never assign it.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = true;

            // Null and empty mean different things here. Null selects the hardcoded preset below.
            // A non-null list with no entries sends control to the else branch, where every
            // Contains check fails and all flags it assigns become false, including FirstLevel.
            if (m_mySearchColumns == null)
            {
                // With no column list, holiday pass enables the person-search block:
                // Szemelyre_kereso, Nev, Taj, TorzsSzam, SzuletesiIdo, BelepesDatuma and Ev. Apart
                // from FirstLevel further down, it turns off every later flag it assigns.
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                m_isEvEnabled = true;
                // Unlike both attendance presets, holiday pass leaves Targyhonaptol off. Only the
                // message-history preset turns on both Targyhonaptol and Targyhonapig.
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
                // FirstLevel is true in every null-column preset in this file. With an explicit
                // column list it becomes false unless the list names FirstLevel.
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                // Neither branch of this method assigns m_isAbsenceEnabled or
                // m_isAdottNapigKilepettekEnabled, so both keep their previous values after a
                // holiday-pass setup.
                m_isDelegationEnabled = false;
            }
            else
            {
                // Each flag is the result of Contains on the enum member's ToString(), which is
                // the member's declared name. Stored column entries must therefore carry those
                // exact names, and renaming an enum member changes which entries match. For
                // example, a list holding only "Nev" and "Taj" yields m_isNevEnabled and
                // m_isTajEnabled true, and false for every other flag assigned in this branch.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonapig.ToString());
                // The name checked for m_isTavolletJellegEnabled is HianyzasJellege, not a name
                // matching the field. Searching by field name alone will miss this mapping.
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.HianyzasJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                // m_isUserGroupEnabled is driven by the CsoportOrszag column name. The same
                // pairing is used in every method in this file.
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CsoportOrszag.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                // In this branch FirstLevel follows the list like every other flag, so the
                // always-on default of the null preset does not carry over.
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
            }
        }

        /// <summary>
        /// SetRightsByAttendanceMode
        /// </summary>
        private void SetRightsByAttendanceMode()
        {
            // The attendance mode turns off m_isBoolSzemelyreKeresoEnabled unconditionally,
            // whatever the column list holds.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = false;

            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                m_isEvEnabled = true;
                // This preset differs from holiday pass in Targyhonaptol, Leaders and Delegation,
                // which are all true here. It also assigns m_isAbsenceEnabled explicitly.
                m_isTargyhonaptolEnabled = true;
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
                m_isFirstLevelEnabled = true;
                // Among the null-column presets in this file, only this attendance preset turns
                // Leaders on.
                m_isLeadersEnabled = true;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = true;
                // The preset switches Absence off. Because it is assigned here, an earlier
                // method's value for it is overwritten in both branches.
                m_isAbsenceEnabled = false;
            }
            else
            {
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonapig.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.HianyzasJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CsoportOrszag.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                // m_isAdottNapigKilepettekEnabled is assigned only here, in the column branch of
                // the attendance mode. With a null column list this method leaves it at its
                // previous value, and every other mode in this file leaves it untouched.
                m_isAdottNapigKilepettekEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.AdottNapigKilepettek.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                // The Absence column controls m_isAbsenceEnabled. Lists without that entry turn it
                // off.
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
            }
        }

        /// <summary>
        /// SetRightsByAttendanceListMultiPrintMode
        /// </summary>
        private void SetRightsByAttendanceListMultiPrintMode()
        {
            // The multi-print mode sets the same mode-wide flags as the attendance mode:
            // OtosBontas on and BoolSzemelyre off.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = false;

            if (m_mySearchColumns == null)
            {
                // This preset matches the attendance preset flag for flag, except that Leaders
                // stays off.
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                m_isEvEnabled = true;
                m_isTargyhonaptolEnabled = true;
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
                m_isFirstLevelEnabled = true;
                // Leaders is off here, while the attendance preset turns it on. This is the only
                // difference between the two presets.
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = true;
                m_isAbsenceEnabled = false;
            }
            else
            {
                // The column branch mirrors the attendance mode's branch, but it never reads
                // AdottNapigKilepettek. That flag keeps whatever an earlier call set.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonapig.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.HianyzasJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CsoportOrszag.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
            }
        }

        /// <summary>
        /// SetRightsByUserListMode
        /// </summary>
        private void SetRightsByUserListMode()
        {
            // The user-list mode never assigns m_isBoolSzemelyreKeresoEnabled in either branch.
            // Its value is whatever a previous method or the field's initial value left.
            m_isOtosBontasKeresoEnabled = true;

            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                m_isOtosBontasKeresoEnabled = true;
                // Among the null-column presets in this file, only the user-list preset sets Ev to
                // false. The other presets set it true or leave it alone.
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
                // This is the only null-column preset in this file that turns UserGroup on.
                m_isUserGroupEnabled = true;
                m_isMunkaszamEnabled = false;
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
            }
            else
            {
                // The column branch reads the same set of names as the other modes, except
                // AdottNapigKilepettek. Munkaszam is read earlier than in the other methods, but
                // each assignment is an independent lookup, so the order does not change the
                // result.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonapig.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.HianyzasJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CsoportOrszag.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
            }
        }

        /// <summary>
        /// SetRightsByMessagesMode
        /// </summary>
        private void SetRightsByMessagesMode()
        {
            // Like the user-list mode, the messages mode never touches
            // m_isBoolSzemelyreKeresoEnabled.
            m_isOtosBontasKeresoEnabled = true;

            if (m_mySearchColumns == null)
            {
                // Both branches of the messages mode skip Ev, Targyhonaptol, Targyhonapig,
                // TavolletJelleg, Szabadsag, SzervezetiEgyseg, Munkakor, Kompetencia and
                // MunkaviszonyAllapot. Those flags keep earlier values. For example, if
                // SetRightsByMessageHistoryMode ran first with null columns, Ev, Targyhonaptol and
                // Targyhonapig stay true after this method.
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                m_isLetoltetlenEnabled = false;
                m_isJovahagyasEnabled = false;
                m_isSignedEnabled = false;
                m_isKitoltesEnabled = false;
                m_isUserGroupEnabled = false;
                m_isMunkaszamEnabled = false;
                // FirstLevel is on in this preset, and Leaders, Difference, Delegation and Absence
                // are off. This matches the message-history preset for those five flags.
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
            }
            else
            {
                // The column branch assigns exactly the flags the null preset assigns. Switching
                // between the two branches therefore never changes which flags are left untouched.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CsoportOrszag.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
            }
        }

        /// <summary>
        /// SetRightsByMessageHistoryMode
        /// </summary>
        private void SetRightsByMessageHistoryMode()
        {
            // The message-history mode turns on both mode-wide flags, like holiday pass.
            m_isOtosBontasKeresoEnabled = true;
            m_isBoolSzemelyreKeresoEnabled = true;

            if (m_mySearchColumns == null)
            {
                m_isSzemelyreKeresoEnabled = true;
                m_isNevEnabled = true;
                m_isTajEnabled = true;
                m_isTorzsSzamEnabled = true;
                m_isSzuletesiIdoEnabled = true;
                m_isBelepesDatumaEnabled = true;
                // This is the only null-column preset in this file that enables all three of Ev,
                // Targyhonaptol and Targyhonapig.
                m_isEvEnabled = true;
                m_isTargyhonaptolEnabled = true;
                m_isTargyhonapigEnabled = true;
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
                // FirstLevel is on, while Leaders, Difference, Delegation and Absence are
                // explicitly off in this preset.
                m_isFirstLevelEnabled = true;
                m_isLeadersEnabled = false;
                m_isDifferenceEnabled = false;
                m_isDelegationEnabled = false;
                m_isAbsenceEnabled = false;
            }
            else
            {
                // The column branch reads the same names as holiday pass, plus Absence. Unlike
                // holiday pass, every flag this method touches is therefore reset in both
                // branches.
                m_isSzemelyreKeresoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szemelyre_kereso.ToString());
                m_isNevEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Nev.ToString());
                m_isTajEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Taj.ToString());
                m_isTorzsSzamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Torzsszam.ToString());
                m_isSzuletesiIdoEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
                m_isBelepesDatumaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.BelepesDatuma.ToString());
                m_isEvEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Ev.ToString());
                m_isTargyhonaptolEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonaptol.ToString());
                m_isTargyhonapigEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Targyhonapig.ToString());
                m_isTavolletJellegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.HianyzasJellege.ToString());
                m_isSzabadsagEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Szabadsag.ToString());
                m_isSzervezetiEgysegEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.SzervezetiEgyseg.ToString());
                m_isMunkakorEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkakor.ToString());
                m_isKompetenciaEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kompetencia.ToString());
                m_isMunkaviszonyAllapotEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
                m_isLetoltetlenEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Letoltetlen.ToString());
                m_isJovahagyasEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Jovahagyas.ToString());
                m_isSignedEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Signed.ToString());
                m_isKitoltesEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Kitoltes.ToString());
                m_isUserGroupEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.CsoportOrszag.ToString());
                m_isMunkaszamEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Munkaszam.ToString());
                m_isFirstLevelEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.FirstLevel.ToString());
                m_isLeadersEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Leaders.ToString());
                m_isDifferenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Difference.ToString());
                m_isDelegationEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Delegation.ToString());
                // Absence is the last flag read. AdottNapigKilepettek is not read in this mode, so
                // it keeps its previous value.
                m_isAbsenceEnabled = m_mySearchColumns.Contains(UserGroupSearchColumnEnum.Absence.ToString());
            }
        }
    }
}
