using System;
using VTPortal.Enums;

// Namespace VTPortal (like VTPortal.Helper): the one namespace that every caller
// sees without a using line, the DAL's VTPortal.DAL.DAO as well as the BLL's
// VTPortal.BLL.Management / VTPortal.BLL.Entities.
namespace VTPortal
{
    /// <summary>
    /// Search criteria of the portal's user, attendance, holiday and document searches
    /// (filled from the search panel, read by PortalUserManager's criteria builders and
    /// by the BLL managers). Strings are the selected values of the panel's lists:
    /// empty string means "not selected".
    /// </summary>
    [Serializable]
    public class SearchFilterParams
    {
        /// <summary>
        /// Every filter starts switched off. Text criteria start as empty strings, and the rest
        /// take their "no filter" values.
        /// </summary>
        public SearchFilterParams()
        {
            SelectedEv = string.Empty;
            SelectedTargyhonaptol = string.Empty;
            SelectedTargyhonapig = string.Empty;
            SelectedDatumtol = string.Empty;
            SelectedDatumig = string.Empty;

            SelectedUTK = string.Empty;
            SelectedSzervezetiEgyseg = string.Empty;
            SelectedMunkakor = string.Empty;
            SelectedKompetencia = string.Empty;
            SelectedKompetenciaDatum = string.Empty;
            SelectedMunkaszam = string.Empty;
            SelectedUzem = string.Empty;
            SelectedUserGroup = string.Empty;
            SelectedDelegation = string.Empty;

            PersonNev = string.Empty;
            PersonSzulIdo = string.Empty;
            PersonTaj = string.Empty;
            PersonTorzsszam = string.Empty;
            PersonBelepesDatuma = string.Empty;

            // "0" switches the filter on: empty leaves it off
            SelectedApproval = string.Empty;
            SelectedSigned = string.Empty;
            SelectedFill = string.Empty;

            // -1: every absence / no difference filter / no correction filter / no download filter
            SelectedAbsence = "-1";
            SelectedDifference = "-1";
            // This filter is an int, unlike the string filters. Here -1 means no filter, while 0
            // and 1 are the AttendanceCorrectionEnum values.
            SelectedAttendanceCorrection = -1;
            SelectedDocumentsDownloadStatus = DocumentsDownloadStatus.Undefined;

            // ALL, together with DONTCARE for the deleted and generated flags, leaves those
            // criteria open.
            SelectedMunkaviszonyAllapot = MunkaviszonyAllapotEnum.ALL;
            UserDeleted = UserDeleted.DONTCARE;
            UserGenerated = UserGenerated.DONTCARE;
            // ReturnLevel 0 means every level of the subordinate tree is searched.
            ReturnLevel = 0;
        }

        #region period
        /// <summary>Year (yyyy)</summary>
        public string SelectedEv { get; set; }

        /// <summary>First month of the period (1..12, may be zero-padded)</summary>
        public string SelectedTargyhonaptol { get; set; }

        /// <summary>Last month of the period (1..12, may be zero-padded)</summary>
        public string SelectedTargyhonapig { get; set; }

        /// <summary>First day (yyyyMMdd)</summary>
        public string SelectedDatumtol { get; set; }

        /// <summary>Last day (yyyyMMdd)</summary>
        public string SelectedDatumig { get; set; }
        #endregion

        #region user search
        /// <summary>
        /// Not set in the constructor, so it starts at the enum's zero value.
        /// </summary>
        public SearchModeEnum SearchMode { get; set; }

        /// <summary>Depth of the subordinate tree searched (0: every level)</summary>
        public int ReturnLevel { get; set; }

        /// <summary>
        /// The property has the same name as its type, so inside this class UserDeleted.DONTCARE
        /// still resolves to the enum member.
        /// </summary>
        public UserDeleted UserDeleted { get; set; }

        public UserGenerated UserGenerated { get; set; }

        public MunkaviszonyAllapotEnum SelectedMunkaviszonyAllapot { get; set; }

        public string SelectedUTK { get; set; }

        public string SelectedSzervezetiEgyseg { get; set; }

        public string SelectedMunkakor { get; set; }

        public string SelectedKompetencia { get; set; }

        /// <summary>Day (yyyyMMdd) on which the competence must be valid</summary>
        public string SelectedKompetenciaDatum { get; set; }

        public string SelectedMunkaszam { get; set; }

        public string SelectedUzem { get; set; }

        public string SelectedUserGroup { get; set; }

        /// <summary>DelegationType value as string; other values: delegations of this month</summary>
        public string SelectedDelegation { get; set; }

        public string PersonNev { get; set; }

        public string PersonSzulIdo { get; set; }

        public string PersonTaj { get; set; }

        public string PersonTorzsszam { get; set; }

        public string PersonBelepesDatuma { get; set; }
        #endregion

        #region attendance, documents
        public string SelectedApproval { get; set; }

        public string SelectedSigned { get; set; }

        public string SelectedFill { get; set; }

        /// <summary>HW_ATTENDANCE correction flag searched (-1: no filter)</summary>
        public int SelectedAttendanceCorrection { get; set; }

        public DocumentsDownloadStatus SelectedDocumentsDownloadStatus { get; set; }

        /// <summary>DifferenceEnum value as string</summary>
        public string SelectedDifference { get; set; }

        /// <summary>Absence code ("-1": every absence)</summary>
        public string SelectedAbsence { get; set; }
        #endregion
    }
}
