/*
 * Sets the search-filter enablement flags of the SearchRights partial class, with one private
 * method per search mode. Each method first switches on m_isOtosBontasKeresoEnabled. When
 * m_mySearchColumns is null it then applies a fixed default pattern for its mode; otherwise it
 * turns each flag on only if the name of the matching UserGroupSearchColumnEnum member is in
 * m_mySearchColumns. The methods read only m_mySearchColumns and write only the m_is…Enabled
 * fields, so m_mySearchColumns must be assigned before one of them runs. A flag that a method does
 * not assign keeps whatever value it already held, so the set of fields each mode touches matters.
 */
using System;

namespace VTPortal.BLL.Rights
{
	public partial class SearchRights
	{
		#region Private methods

		/// <summary>
		/// Holiday-register mode assigns the flags below in both branches. It does not assign
		/// m_isTargyhonaptolEnabled, m_isTargyhonapigEnabled, m_isDatumtolEnabled or
		/// m_isDatumigEnabled, so in this mode those keep their prior values.
		/// </summary>
		private void SetRightsByHolidayRegisterMode()
		{
			// This is set before and independently of the null check, so the flag is on in this
			// mode whatever m_mySearchColumns holds; the column list never drives it.
			this.m_isOtosBontasKeresoEnabled = true;

			// A null m_mySearchColumns selects the fixed defaults below. Any non-null value is
			// read strictly: every assigned flag whose name is not listed comes out false, even
			// when its default is true.
			if (this.m_mySearchColumns == null)
			{
				// With no column list, the defaults enable SzemelyreKereso, Nev, Taj, TorzsSzam,
				// SzuletesiIdo, BelepesDatuma, Ev and AdottNapigKilepettek.
				this.m_isSzemelyreKeresoEnabled = true;
				this.m_isNevEnabled = true;
				this.m_isTajEnabled = true;
				this.m_isTorzsSzamEnabled = true;
				this.m_isSzuletesiIdoEnabled = true;
				this.m_isBelepesDatumaEnabled = true;
				this.m_isEvEnabled = true;
				this.m_isAdottNapigKilepettekEnabled = true;
				// TavolletJelleg and Szabadsag default off in every mode here that assigns them.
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
				// Among the flags from TavolletJelleg to Absence, FirstLevel is the only one that
				// defaults to true in this mode.
				this.m_isFirstLevelEnabled = true;
				this.m_isLeadersEnabled = false;
				this.m_isDifferenceEnabled = false;
				this.m_isDelegationEnabled = false;
				this.m_isAbsenceEnabled = false;
			}
			else
			{
				// Each flag becomes the result of Contains on the enum member's ToString name, so
				// a match depends on the exact member spelling, such as TavolletLletJellege or
				// SzerveztiEgyseg. Renaming an enum member would stop names already held in
				// m_mySearchColumns from matching. The assignments are independent of one another,
				// so their order does not matter.
				this.m_isSzemelyreKeresoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szemelyreszures.ToString());
				this.m_isNevEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Nev.ToString());
				this.m_isTajEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TajSzam.ToString());
				this.m_isTorzsSzamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TorzsSzam.ToString());
				this.m_isSzuletesiIdoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
				this.m_isBelepesDatumaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.BelepesDatuma.ToString());
				// For example, if m_mySearchColumns holds just "Nev" and "EV", only m_isNevEnabled
				// and m_isEvEnabled come out true in this branch. FirstLevel, which is on by
				// default, becomes false.
				this.m_isEvEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.EV.ToString());
				// The field and enum names differ here: m_isAdottNapigKilepettekEnabled is keyed
				// by the member AdottNaptolIg.
				this.m_isAdottNapigKilepettekEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.AdottNaptolIg.ToString());
				this.m_isTavolletJellegEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TavolletLletJellege.ToString());
				this.m_isSzabadsagEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
				this.m_isSzervezetiEgysegEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzerveztiEgyseg.ToString());
				this.m_isMunkakorEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
				this.m_isKompetenciaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kompetencia.ToString());
				this.m_isMunkaviszonyAllapotEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
				this.m_isLetoltetlenEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
				// m_isJovahagyasEnabled is keyed by the member Jovahagyott.
				this.m_isJovahagyasEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Jovahagyott.ToString());
				// m_isSignedEnabled is keyed by the member Alairt, not by a member named Signed.
				this.m_isSignedEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Alairt.ToString());
				this.m_isKitoltesEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
				this.m_isUserGroupEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Usergroups.ToString());
				this.m_isMunkaszamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
				this.m_isFirstLevelEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
				this.m_isLeadersEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Leaders.ToString());
				this.m_isDifferenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Difference.ToString());
				this.m_isDelegationEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Delegation.ToString());
				this.m_isAbsenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Absence.ToString());
			}
		}

		/// <summary>
		/// Holiday-diagram mode uses the same defaults and lookups as holiday-register mode. It
		/// also assigns m_isTargyhonaptolEnabled and m_isTargyhonapigEnabled, which default to
		/// false. It does not assign m_isDatumtolEnabled or m_isDatumigEnabled.
		/// </summary>
		private void SetRightsByHolidayDiagramMode()
		{
			// As in every mode in this file, this flag is switched on unconditionally before the
			// column list is consulted.
			this.m_isOtosBontasKeresoEnabled = true;

			// Null selects the fixed defaults; any non-null value is matched strictly, name by
			// name.
			if (this.m_mySearchColumns == null)
			{
				this.m_isSzemelyreKeresoEnabled = true;
				this.m_isNevEnabled = true;
				this.m_isTajEnabled = true;
				this.m_isTorzsSzamEnabled = true;
				this.m_isSzuletesiIdoEnabled = true;
				this.m_isBelepesDatumaEnabled = true;
				this.m_isEvEnabled = true;
				this.m_isAdottNapigKilepettekEnabled = true;
				this.m_isTavolletJellegEnabled = false;
				this.m_isSzabadsagEnabled = false;
				// Unlike holiday-list mode, this mode defaults the Targyhonaptol and Targyhonapig
				// flags off, and they come on only when the column list names them.
				this.m_isTargyhonaptolEnabled = false;
				this.m_isTargyhonapigEnabled = false;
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
				// FirstLevel is again the one default-on flag after the first eight.
				this.m_isFirstLevelEnabled = true;
				this.m_isLeadersEnabled = false;
				this.m_isDifferenceEnabled = false;
				this.m_isDelegationEnabled = false;
				this.m_isAbsenceEnabled = false;
			}
			else
			{
				// This is the same name lookup as in register mode. A listed name switches its
				// flag on regardless of the defaults above: for example, "Targyhonaptol" enables
				// m_isTargyhonaptolEnabled even though that flag is off by default.
				this.m_isSzemelyreKeresoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szemelyreszures.ToString());
				this.m_isNevEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Nev.ToString());
				this.m_isTajEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TajSzam.ToString());
				this.m_isTorzsSzamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TorzsSzam.ToString());
				this.m_isSzuletesiIdoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
				this.m_isBelepesDatumaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.BelepesDatuma.ToString());
				this.m_isEvEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.EV.ToString());
				this.m_isAdottNapigKilepettekEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.AdottNaptolIg.ToString());
				this.m_isTavolletJellegEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TavolletLletJellege.ToString());
				this.m_isSzabadsagEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
				this.m_isTargyhonaptolEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
				this.m_isTargyhonapigEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
				this.m_isSzervezetiEgysegEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzerveztiEgyseg.ToString());
				this.m_isMunkakorEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
				this.m_isKompetenciaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kompetencia.ToString());
				this.m_isMunkaviszonyAllapotEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
				this.m_isLetoltetlenEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
				this.m_isJovahagyasEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Jovahagyott.ToString());
				this.m_isSignedEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Alairt.ToString());
				this.m_isKitoltesEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
				this.m_isUserGroupEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Usergroups.ToString());
				this.m_isMunkaszamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
				this.m_isFirstLevelEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
				this.m_isLeadersEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Leaders.ToString());
				this.m_isDifferenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Difference.ToString());
				this.m_isDelegationEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Delegation.ToString());
				this.m_isAbsenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Absence.ToString());
			}
		}

		/// <summary>
		/// Holiday-list mode is the only holiday mode that assigns m_isDatumtolEnabled and
		/// m_isDatumigEnabled. By default it turns them on, together with the Targyhonaptol and
		/// Targyhonapig flags.
		/// </summary>
		private void SetRightsByHolidayListMode()
		{
			this.m_isOtosBontasKeresoEnabled = true;

			// Null picks the defaults; otherwise each assigned flag reflects the column list
			// alone.
			if (this.m_mySearchColumns == null)
			{
				this.m_isSzemelyreKeresoEnabled = true;
				this.m_isNevEnabled = true;
				this.m_isTajEnabled = true;
				this.m_isTorzsSzamEnabled = true;
				this.m_isSzuletesiIdoEnabled = true;
				this.m_isBelepesDatumaEnabled = true;
				this.m_isEvEnabled = true;
				this.m_isAdottNapigKilepettekEnabled = true;
				this.m_isTavolletJellegEnabled = false;
				this.m_isSzabadsagEnabled = false;
				// Targyhonaptol and Targyhonapig both default to true here, whereas diagram mode
				// defaults them to false.
				this.m_isTargyhonaptolEnabled = true;
				this.m_isTargyhonapigEnabled = true;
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
				// Datumtol and Datumig default on together. With a column list they are looked up
				// separately and can end up differing.
				this.m_isDatumtolEnabled = true;
				this.m_isDatumigEnabled = true;
				this.m_isAbsenceEnabled = false;
			}
			else
			{
				// Each flag is on only when its enum member name is in m_mySearchColumns. For
				// example, a list holding "Datumtol" but not "Datumig" sets m_isDatumtolEnabled
				// true and m_isDatumigEnabled false.
				this.m_isSzemelyreKeresoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szemelyreszures.ToString());
				this.m_isNevEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Nev.ToString());
				this.m_isTajEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TajSzam.ToString());
				this.m_isTorzsSzamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TorzsSzam.ToString());
				this.m_isSzuletesiIdoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
				this.m_isBelepesDatumaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.BelepesDatuma.ToString());
				this.m_isEvEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.EV.ToString());
				this.m_isAdottNapigKilepettekEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.AdottNaptolIg.ToString());
				this.m_isTavolletJellegEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TavolletLletJellege.ToString());
				this.m_isSzabadsagEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
				this.m_isTargyhonaptolEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
				this.m_isTargyhonapigEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
				this.m_isLetoltetlenEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
				this.m_isJovahagyasEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Jovahagyott.ToString());
				this.m_isSignedEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Alairt.ToString());
				this.m_isKitoltesEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
				this.m_isUserGroupEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Usergroups.ToString());
				this.m_isMunkaszamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
				this.m_isMunkaviszonyAllapotEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
				this.m_isSzervezetiEgysegEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzerveztiEgyseg.ToString());
				this.m_isMunkakorEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
				this.m_isKompetenciaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kompetencia.ToString());
				this.m_isFirstLevelEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
				this.m_isLeadersEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Leaders.ToString());
				this.m_isDifferenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Difference.ToString());
				this.m_isDelegationEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Delegation.ToString());
				this.m_isDatumtolEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Datumtol.ToString());
				this.m_isDatumigEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Datumig.ToString());
				this.m_isAbsenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Absence.ToString());
			}
		}

		/// <summary>
		/// Attendance-list mode assigns m_isTavolletJellegEnabled in neither branch, so that flag
		/// keeps its earlier value. By default it turns on Jovahagyas, Kitoltes, FirstLevel,
		/// Absence and both the Targyhonap and Datum pairs, and turns AdottNapigKilepettek off.
		/// </summary>
		private void SetRightsByAttendanceListMode()
		{
			this.m_isOtosBontasKeresoEnabled = true;

			// Null picks the defaults below; otherwise the column list alone decides every
			// assigned flag.
			if (this.m_mySearchColumns == null)
			{
				this.m_isSzemelyreKeresoEnabled = true;
				this.m_isNevEnabled = true;
				this.m_isTajEnabled = true;
				this.m_isTorzsSzamEnabled = true;
				this.m_isSzuletesiIdoEnabled = true;
				this.m_isBelepesDatumaEnabled = true;
				this.m_isEvEnabled = true;
				// AdottNapigKilepettek defaults off in this mode, unlike the three holiday modes,
				// which all default it on.
				this.m_isAdottNapigKilepettekEnabled = false;
				this.m_isSzabadsagEnabled = false;
				this.m_isTargyhonaptolEnabled = true;
				this.m_isTargyhonapigEnabled = true;
				this.m_isSzervezetiEgysegEnabled = false;
				this.m_isMunkakorEnabled = false;
				this.m_isKompetenciaEnabled = false;
				this.m_isMunkaviszonyAllapotEnabled = false;
				this.m_isLetoltetlenEnabled = false;
				// Jovahagyas and Kitoltes default on here, as in difference mode; the holiday
				// modes default both off.
				this.m_isJovahagyasEnabled = true;
				this.m_isSignedEnabled = false;
				this.m_isKitoltesEnabled = true;
				this.m_isUserGroupEnabled = false;
				this.m_isMunkaszamEnabled = false;
				this.m_isFirstLevelEnabled = true;
				this.m_isDatumtolEnabled = true;
				this.m_isDatumigEnabled = true;
				this.m_isLeadersEnabled = false;
				this.m_isDifferenceEnabled = false;
				this.m_isDelegationEnabled = false;
				// Of the five modes, only this one defaults Absence on.
				this.m_isAbsenceEnabled = true;
			}
			else
			{
				// This uses the same strict lookup. For instance, with a list holding only
				// "Absence", m_isAbsenceEnabled stays true, but every other assigned flag turns
				// false, including Jovahagyas and Kitoltes, which are on by default.
				this.m_isSzemelyreKeresoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szemelyreszures.ToString());
				this.m_isNevEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Nev.ToString());
				this.m_isTajEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TajSzam.ToString());
				this.m_isTorzsSzamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TorzsSzam.ToString());
				this.m_isSzuletesiIdoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
				this.m_isBelepesDatumaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.BelepesDatuma.ToString());
				this.m_isEvEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.EV.ToString());
				// This flag is still read from the list, so naming AdottNaptolIg enables it
				// despite its off default.
				this.m_isAdottNapigKilepettekEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.AdottNaptolIg.ToString());
				this.m_isSzabadsagEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
				this.m_isTargyhonaptolEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
				this.m_isTargyhonapigEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
				this.m_isSzervezetiEgysegEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzerveztiEgyseg.ToString());
				this.m_isMunkakorEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
				this.m_isKompetenciaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kompetencia.ToString());
				this.m_isMunkaviszonyAllapotEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
				this.m_isLetoltetlenEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
				this.m_isJovahagyasEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Jovahagyott.ToString());
				this.m_isSignedEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Alairt.ToString());
				this.m_isKitoltesEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
				this.m_isUserGroupEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Usergroups.ToString());
				this.m_isMunkaszamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
				this.m_isFirstLevelEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
				this.m_isLeadersEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Leaders.ToString());
				this.m_isDatumtolEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Datumtol.ToString());
				this.m_isDatumigEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Datumig.ToString());
				this.m_isDifferenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Difference.ToString());
				this.m_isDelegationEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Delegation.ToString());
				this.m_isAbsenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Absence.ToString());
			}
		}

		/// <summary>
		/// Difference mode, like attendance-list mode, leaves m_isTavolletJellegEnabled unassigned.
		/// It defaults Datumtol and Datumig on but Targyhonaptol and Targyhonapig off, and it is
		/// the only mode whose defaults enable m_isDifferenceEnabled.
		/// </summary>
		private void SetRightsByDifferenceMode()
		{
			this.m_isOtosBontasKeresoEnabled = true;

			// Null picks the defaults; a non-null list overrides every flag assigned below.
			if (this.m_mySearchColumns == null)
			{
				this.m_isSzemelyreKeresoEnabled = true;
				this.m_isNevEnabled = true;
				this.m_isTajEnabled = true;
				this.m_isTorzsSzamEnabled = true;
				this.m_isSzuletesiIdoEnabled = true;
				this.m_isBelepesDatumaEnabled = true;
				this.m_isEvEnabled = true;
				this.m_isAdottNapigKilepettekEnabled = false;
				this.m_isSzabadsagEnabled = false;
				// Unlike attendance-list mode, this mode defaults the Targyhonaptol and
				// Targyhonapig flags off while defaulting Datumtol and Datumig on.
				this.m_isTargyhonaptolEnabled = false;
				this.m_isTargyhonapigEnabled = false;
				this.m_isSzervezetiEgysegEnabled = false;
				this.m_isMunkakorEnabled = false;
				this.m_isKompetenciaEnabled = false;
				this.m_isMunkaviszonyAllapotEnabled = false;
				this.m_isLetoltetlenEnabled = false;
				this.m_isJovahagyasEnabled = true;
				this.m_isSignedEnabled = false;
				this.m_isKitoltesEnabled = true;
				this.m_isUserGroupEnabled = false;
				this.m_isMunkaszamEnabled = false;
				this.m_isFirstLevelEnabled = true;
				this.m_isLeadersEnabled = false;
				this.m_isDatumtolEnabled = true;
				this.m_isDatumigEnabled = true;
				// Difference defaults on only in this mode; the other four modes default it off.
				this.m_isDifferenceEnabled = true;
				this.m_isDelegationEnabled = false;
				// Absence defaults off here, whereas attendance-list mode defaults it on.
				this.m_isAbsenceEnabled = false;
			}
			else
			{
				// This uses the same strict lookup, so a list without "Difference" turns
				// m_isDifferenceEnabled off even in this mode. For example, a list of "Nev" and
				// "Datumtol" leaves only m_isNevEnabled and m_isDatumtolEnabled on among the flags
				// read from the list.
				this.m_isSzemelyreKeresoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szemelyreszures.ToString());
				this.m_isNevEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Nev.ToString());
				this.m_isTajEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TajSzam.ToString());
				this.m_isTorzsSzamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.TorzsSzam.ToString());
				this.m_isSzuletesiIdoEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzuletesiIdo.ToString());
				this.m_isBelepesDatumaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.BelepesDatuma.ToString());
				this.m_isEvEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.EV.ToString());
				this.m_isAdottNapigKilepettekEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.AdottNaptolIg.ToString());
				this.m_isSzabadsagEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Szabadsag.ToString());
				this.m_isTargyhonaptolEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Targyhonaptol.ToString());
				this.m_isTargyhonapigEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Targyhonapig.ToString());
				this.m_isSzervezetiEgysegEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.SzerveztiEgyseg.ToString());
				this.m_isMunkakorEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkakor.ToString());
				this.m_isKompetenciaEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kompetencia.ToString());
				this.m_isMunkaviszonyAllapotEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.MunkaviszonyAllapot.ToString());
				this.m_isLetoltetlenEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Letoltetlen.ToString());
				this.m_isJovahagyasEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Jovahagyott.ToString());
				this.m_isSignedEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Alairt.ToString());
				this.m_isKitoltesEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Kitoltes.ToString());
				this.m_isUserGroupEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Usergroups.ToString());
				this.m_isMunkaszamEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Munkaszam.ToString());
				this.m_isFirstLevelEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.FirstLevel.ToString());
				this.m_isLeadersEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Leaders.ToString());
				this.m_isDatumtolEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Datumtol.ToString());
				this.m_isDatumigEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Datumig.ToString());
				this.m_isDifferenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Difference.ToString());
				this.m_isDelegationEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Delegation.ToString());
				this.m_isAbsenceEnabled = this.m_mySearchColumns.Contains(Enums.UserGroupSearchColumnEnum.Absence.ToString());
			}
		}

		#endregion
	}
}
