/*
 * Exposes the search-filter part of SearchRights as read-only views over the class's m_ fields:
 * one boolean per filter saying whether it is enabled, and string-to-string dictionaries holding
 * option lists such as fill, correction statuses, leaders, absence types, differences and
 * delegations. Readers see whatever the fields hold when they are read. LeaderList alone can also
 * be replaced from outside.
 */
using System.Collections.Generic;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Rights
{
    public partial class SearchRights
    {
        #region Filters

        /// <summary>
        /// The dictionaries come back as the field references themselves, so a caller that adds or
        /// removes entries changes what every other reader of this instance sees.
        /// </summary>
        public Dictionary<string, string> Fill
        {
            get { return m_fill; }
        }

        public bool IsTargyhonaptolEnabled
        {
            get { return m_isTargyhonaptolEnabled; }
        }

        public bool IsTargyhonapigEnabled
        {
            get { return m_isTargyhonapigEnabled; }
        }

        public bool IsDatumtolEnabled
        {
            get { return m_isDatumtolEnabled; }
        }

        public bool IsDatumigEnabled
        {
            get { return m_isDatumigEnabled; }
        }

        public bool IsAdottNapigKilepettekEnabled
        {
            get { return m_isAdottNapigKilepettekEnabled; }
        }

        /// <summary>
        /// Unlike the other flags, this one is not backed by a field and returns false whatever the
        /// rights hold.
        /// </summary>
        public bool IsTavolletJellegEnabled
        {
            get { return false; }
        }

        public bool IsSzabadsagEnabled
        {
            get { return m_isSzabadsagEnabled; }
        }

        public bool IsMunkaviszonyAllapotEnabled
        {
            get { return m_isMunkaviszonyAllapotEnabled; }
        }

        public bool IsLetoltetlenEnabled
        {
            get { return m_isLetoltetlenEnabled; }
        }

        public bool IsJovahagyasEnabled
        {
            get { return m_isJovahagyasEnabled; }
        }

        public bool IsLeadersEnabled
        {
            get { return m_isLeadersEnabled; }
        }

        public bool IsAbsenceEnabled
        {
            get { return m_isAbsenceEnabled; }
        }

        public bool IsSignedEnabled
        {
            get { return m_isSignedEnabled; }
        }

        public bool IsKitoltesEnabled
        {
            get { return m_isKitoltesEnabled; }
        }

        public bool IsOtosBontasKeresoEnabled
        {
            get { return m_isOtosBontasKeresoEnabled; }
        }

        public bool IsSzemelyreKeresoEnabled
        {
            get { return m_isSzemelyreKeresoEnabled; }
        }

        /// <summary>
        /// Reads its own field, m_isBoolSzemelyreKeresoEnabled, independently of
        /// IsSzemelyreKeresoEnabled, so the two flags can differ.
        /// </summary>
        public bool IsBoolSzemelyreKeresoEnabled
        {
            get { return m_isBoolSzemelyreKeresoEnabled; }
        }

        public bool IsNevEnabled
        {
            get { return m_isNevEnabled; }
        }

        public bool IsTajEnabled
        {
            get { return m_isTajEnabled; }
        }

        public bool IsTorzsSzamEnabled
        {
            get { return m_isTorzsSzamEnabled; }
        }

        public bool IsSzuletesiIdoEnabled
        {
            get { return m_isSzuletesiIdoEnabled; }
        }

        public bool IsBelepesDatumaEnabled
        {
            get { return m_isBelepesDatumaEnabled; }
        }

        public bool IsCorrectionListEnabledEnabled
        {
            get { return m_isCorrectionListEnabled; }
        }

        public bool IsFirstLevelEnabled
        {
            get { return m_isFirstLevelEnabled; }

        }

        /// <summary>
        /// These getters return the field as it is, with no empty-dictionary fallback, so a null
        /// field reaches the caller as null.
        /// </summary>
        public Dictionary<string, string> CorrectionStatuses
        {
            get { return m_correction; }
        }

        /// <summary>
        /// This is the only member in this file with a setter; assigning replaces the whole
        /// dictionary reference, so anyone still holding the old dictionary keeps seeing the old
        /// entries.
        /// </summary>
        public Dictionary<string, string> LeaderList
        {
            get { return m_leaders;}
            set { m_leaders = value; }
        }

        public Dictionary<string, string> AbsenceTypeList
        {
            get { return m_absenceTypeList; }
        }

        public Dictionary<string, string> DifferenceList
        {
            get { return m_difference; }
        }

        public Dictionary<string, string> DelegationList
        {
            get { return m_delegation; }
        }

        #endregion
    }
}
