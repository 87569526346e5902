/*
 * Wraps one persisted user-group record for the business layer. It exposes the group's scalar
 * settings, localized names, assigned modules and its per-list and per-search column
 * configuration. The module, list-column and search-column collections are built lazily from the
 * DAL collections and created with this object as listener, so adds and removes made through them
 * are replayed onto the DAL record by the explicit interface members at the end. Column queries
 * resolve a list title or search type to column names, taken from the group's saved rows or else
 * from built-in defaults. Positions are then numbered over the displayed names first, followed by
 * the default names not displayed. List lookups are memoized in per-instance dictionaries, while
 * search lookups are recomputed on every call; Save and Delete go through the user-group manager
 * with the inherited session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using VTPortal.BLL.Localization;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Business wrapper around a single VtpUserGroup. It acts as the listener for its own three
    /// VtpList collections, so it is the point where changes to those wrapper lists reach the
    /// underlying DAL collections.
    /// </summary>
    [Serializable]
    public class UserGroup : Localizable
        , IAddRemoveListener<UserGroupHasModule>
        , IAddRemoveListener<UserGroupListColumn>
        , IAddRemoveListener<UserGroupSearchColumn>
    {
        #region Private instance variables
        /// <summary>
        /// The wrapped DAL record that every property reads and writes directly. It is null after
        /// the parameterless constructor and after a confirmed Delete, and in that state any member
        /// that touches it throws NullReferenceException.
        /// </summary>
        private VtpUserGroup m_userGroup;
        /// <summary>
        /// Cache of wrappers over the DAL text rows. The UserGroupTexts getter fills it only when
        /// DAL rows exist, so it can stay null, whereas AddUserGroupText always creates it.
        /// </summary>
        private List<UserGroupText> m_userGroupTexts;
        /// <summary>
        /// Each wrapper list stays null until its property is first read and is then reused. Once
        /// built, it is not rebuilt from the DAL collection.
        /// </summary>
        private VtpList<UserGroupHasModule> m_moduleList;
        private VtpList<UserGroupListColumn> m_listColumnList;
        private VtpList<UserGroupSearchColumn> m_searchColumnList;
        #endregion

        #region Proprerties

        /// <summary>
        /// The properties below pass straight through to the DAL record and store values as given,
        /// with no checks. The time fields hold raw strings, and the Display* properties further
        /// down format them.
        /// </summary>
        public string Description
        {
            get { return m_userGroup.Description; }
            set { m_userGroup.Description = value; }
        }

        public string StartTime
        {
            get { return m_userGroup.StartTime; }
            set { m_userGroup.StartTime = value; }
        }

        public string EndTime
        {
            get { return m_userGroup.EndTime; }
            set { m_userGroup.EndTime = value; }
        }

        public int Role
        {
            get { return m_userGroup.Role; }
            set { m_userGroup.Role = value; }
        }

        public int WorkTimeBreak
        {
            get { return m_userGroup.WorkTimeBreak; }
            set { m_userGroup.WorkTimeBreak = value; }
        }

        public string ArrivePlanned
        {
            get { return m_userGroup.ArrivePlanned; }
            set { m_userGroup.ArrivePlanned = value; }
        }

        public string LeavePlanned
        {
            get { return m_userGroup.LeavePlanned; }
            set { m_userGroup.LeavePlanned = value; }
        }

        public int Shift
        {
            get { return m_userGroup.Shift; }
            set { m_userGroup.Shift = value; }
        }

        public int Approval
        {
            get { return m_userGroup.Approval; }
            set { m_userGroup.Approval = value; }
        }

        public int ApprovalOwn
        {
            get { return m_userGroup.ApprovalOwn; }
            set { m_userGroup.ApprovalOwn = value; }
        }

        public int CorrectionAttendance
        {
            get { return m_userGroup.CorrectionAttendance; }
            set { m_userGroup.CorrectionAttendance = value; }
        }

        public int CorrectionHoliday
        {
            get { return m_userGroup.CorrectionHoliday; }
            set { m_userGroup.CorrectionHoliday = value; }
        }

        public int UserGroupId
        {
            // There is no setter; the id is whatever the DAL record holds.
            get { return m_userGroup.UserGroupId; }
        }

        /// <summary>
        /// Csoporthoz tartozó felhasználószám
        /// </summary>
        public int UserGroupCount
        {
            get
            {
                // Not cached: every read calls PortalUserManager with the inherited session and
                // this group's id.
                return PortalUserManager.GetUserUserGroupCount(m_session, UserGroupId);
            }
        }

        #endregion

        #region Oszlopok

        /// <summary>
        /// Memo of visibility answers, keyed by the list title name concatenated with the column
        /// name with no separator; for example, Attendance and a column X give "AttendanceX".
        /// Nothing in this class removes entries, so the first answer stays for the object's
        /// lifetime.
        /// </summary>
        private IDictionary<string, bool> m_columnVisiblelist = new Dictionary<string, bool>();
        /// <summary>
        /// Memo of the answers from GetColumnIndexInList, using the same key scheme as the
        /// visibility memo above.
        /// </summary>
        private IDictionary<string, int> m_columnIndexLidtlist = new Dictionary<string, int>();
        /// <summary>
        /// Column-name collections per list title name, as resolved by GetColumnsForList. A
        /// fallback is stored as the default dictionary's key collection itself.
        /// </summary>
        private IDictionary<string, ICollection<string>> m_columnsForList = new Dictionary<string, ICollection<string>>();
        /// <summary>
        /// The first index found for each column, keyed by column only and shared across all list
        /// titles. GetColumnIndexInList re-checks a hit against the current lists before returning
        /// it.
        /// </summary>
        private IDictionary<UserGroupListColumnEnum, int> m_columnByIndex = new Dictionary<UserGroupListColumnEnum, int>();

        #endregion

        #region Collections

        public VtpList<UserGroupListColumn> ListColumnList
        {
            get
            {
                if (m_listColumnList == null)
                {
                    // The list's listener is this object, whose Add appends to
                    // m_userGroup.VtpUserGroupListColumns, the collection enumerated just below.
                    // For that reason the existing rows are wrapped between Suspend and Resume.
                    m_listColumnList = new VtpList<UserGroupListColumn>(this);
                    IList<VtpUserGroupListColumn> dalUserGroupListColumnList = m_userGroup.VtpUserGroupListColumns;
                    // A null DAL collection leaves an empty wrapper list, which is still cached
                    // and returned from then on.
                    if (dalUserGroupListColumnList != null)
                    {
                        m_listColumnList.Suspend();
                        foreach (var dalUserGroupListColumn in dalUserGroupListColumnList)
                        {
                            m_listColumnList.Add(new UserGroupListColumn(m_session, dalUserGroupListColumn, m_culture));
                        }
                        m_listColumnList.Resume();
                    }
                }
                return m_listColumnList;

            }
        }

        public VtpList<UserGroupSearchColumn> SearchColumnList
        {
            get
            {
                if (m_searchColumnList == null)
                {
                    // Same lazy pattern as ListColumnList: this object is the listener, and the
                    // existing rows are wrapped between Suspend and Resume.
                    m_searchColumnList = new VtpList<UserGroupSearchColumn>(this);
                    IList<VtpUserGroupSearchColumn> dalUserGroupSearchColumnList = m_userGroup.VtpUserGroupSearchColumns;
                    if (dalUserGroupSearchColumnList != null)
                    {
                        m_searchColumnList.Suspend();
                        foreach (var dalUserGroupSearchColumn in dalUserGroupSearchColumnList)
                        {
                            m_searchColumnList.Add(new UserGroupSearchColumn(m_session, dalUserGroupSearchColumn, m_culture));
                        }
                        m_searchColumnList.Resume();
                    }
                }
                return m_searchColumnList;
            }
        }

        #endregion

        #region Metods

        /// <summary>
        /// Visszaadja a megadott listaához megadott oszlop láthatóságát. 
        /// Mivel ezt gyakran hívják két lépésben gyorsítottam, hogy tárolom a keresett értékeket
        /// </summary>
        public bool GetColumnVisibleInList(ListTitleEnum listTitle, UserGroupListColumnEnum column)
        {
            // Two-level lookup: the memo answers repeat questions, and a miss goes to the
            // collection-based overload.
            string fullColumnName = listTitle.ToString() + column.ToString();
            bool visible = false;
            if (m_columnVisiblelist.TryGetValue(fullColumnName, out visible))
            {
                return visible;
            }
            else
            {
                // On a miss, it resolves the list's column names (which are themselves cached) and
                // stores the answer before returning it.
                visible = GetColumnVisibleInList(column, GetColumnsForList(listTitle));
                m_columnVisiblelist.Add(fullColumnName, visible);
                return visible;
            }
        }

        /// <summary>
        /// Visszaadja a megadott listaához megadott oszlop láthatóságát.
        /// </summary>
        public bool GetColumnVisibleInList(UserGroupListColumnEnum column, ICollection<string> columns)
        {
            // Tests by the enum member's name, so a stored column string has to equal that name.
            return columns.Contains(column.ToString());
        }

        /// <summary>
        /// A szűrőben található oszlop sorszáma
        /// </summary>
        public int GetColumnIndexInList(ListTitleEnum listTitle, UserGroupListColumnEnum column)
        {
            // Uses the same concatenated key as the visibility memo but keeps a separate
            // dictionary for indexes.
            string fullColumnName = listTitle.ToString() + column.ToString();
            int columnIndex = 0;
            if (m_columnIndexLidtlist.TryGetValue(fullColumnName, out columnIndex))
            {
                return columnIndex;
            }
            else
            {
                ICollection<string> columnListStr = GetColumnsForList(listTitle);
                // Index space: the displayed columns are numbered from 0, and the default columns
                // that are not displayed continue after them.
                columnIndex = GetColumnIndexInList(column, columnListStr, GetColumnsNotDisplayedForList(listTitle, columnListStr));
                m_columnIndexLidtlist.Add(fullColumnName, columnIndex);
                return columnIndex;
            }
        }

        public int GetColumnIndexInList(UserGroupListColumnEnum column, ICollection<string> columns, ICollection<string> columnsNotDisplayed)
        {
            int index = 0;

            // Shortcut through m_columnByIndex. It is used only if the name at the remembered
            // index in the current lists is this column. For example, with 2 remembered for C,
            // displayed [A,B] and hidden [C], the field at 2 is "C", so it returns 2; otherwise it
            // falls through to a full scan.
            if (m_columnByIndex.ContainsKey(column) && GetColumnFieldInList(m_columnByIndex[column], columns, columnsNotDisplayed) == column.ToString())
                return m_columnByIndex[column];

            foreach (string str in columns)
            {
                if (str == column.ToString())
                {
                    // Only the first index found for a column is stored. A different index found
                    // later for another list is returned but not stored, so the shortcut fails
                    // there and the scan repeats each time.
                    if (!m_columnByIndex.ContainsKey(column)) m_columnByIndex.Add(column, index);
                    return index;
                }
                index++;
            }


            // The index carries on from the count of displayed columns. With displayed [A,B] and
            // hidden [C,D], D gets 3.
            foreach (string str in columnsNotDisplayed)
            {
                if (str == column.ToString())
                {
                    if (!m_columnByIndex.ContainsKey(column)) m_columnByIndex.Add(column, index);
                    return index;
                }

                index++;
            }

            // Returns -1 when neither collection holds the column's name.
            return -1;
        }

        /// <summary>
        /// Inverse of GetColumnIndexInList. It is not memoized, so it recomputes the hidden columns
        /// on every call.
        /// </summary>
        public string GetColumnFieldInList(ListTitleEnum listTitle, int index)
        {
            ICollection<string> columnListStr = GetColumnsForList(listTitle);
            return GetColumnFieldInList(index, columnListStr, GetColumnsNotDisplayedForList(listTitle, columnListStr));
        }

        /// <summary>
        /// Walks the same combined order as the index lookup: displayed first, then not displayed.
        /// </summary>
        public string GetColumnFieldInList(int index, ICollection<string> columns, ICollection<string> columnsNotDisplayed)
        {
            int i = 0;
            foreach (string str in columns)
            {
                if (index == i)
                {
                    return str;
                }
                i++;
            }
            foreach (string str in columnsNotDisplayed)
            {
                if (index == i)
                {
                    return str;
                }
                i++;
            }
            // An index that is negative or past the end yields an empty string. With two displayed
            // columns and one hidden, index 3 gives "".
            return "";
        }

        /// <summary>
        /// Resolution order: the memo first, then the saved ListColumnList row whose ListTitle
        /// equals the enum name, then the built-in defaults for Attendance and Correction, and
        /// otherwise an empty list.
        /// </summary>
        public ICollection<string> GetColumnsForList(ListTitleEnum listTitle)
        {
            string strListTitle = listTitle.ToString();
            ICollection<string> retVal = null;
            if (m_columnsForList.TryGetValue(strListTitle, out retVal))
            {
                return retVal;
            }
            foreach (UserGroupListColumn userGroupListColumn in ListColumnList)
            {
                // The loop does not stop at a match, so if several rows share a title, the last
                // one wins.
                if (userGroupListColumn.ListTitle == listTitle.ToString())
                {
                    retVal = userGroupListColumn.Columns;
                }
            }
            // Falls back when no row matched, and also when a matching row's Columns is null.
            if (retVal == null)
            {
                switch (listTitle)
                {
                    case ListTitleEnum.Attendance:
                        retVal = UserGroupListColumn.DefaultAttendanceListColumns.Keys;
                        break;
                    case ListTitleEnum.Correction:
                        retVal = UserGroupListColumn.DefaultAttendanceCorrectionListColumns.Keys;
                        break;
                    default:
                        retVal = new List<string>();
                        break;
                }
            }
            // The result is cached for this title, including an empty fallback. Later changes to
            // ListColumnList therefore do not change what this method returns for that title.
            m_columnsForList.Add(strListTitle, retVal);
            return retVal;
        }

        public ICollection<string> GetColumnsNotDisplayedForList(ListTitleEnum listTitle, ICollection<string> displayedColumns)
        {
            // Returns the title's default column names that are absent from displayedColumns, in
            // the defaults' order. Defaults A,B,C with B displayed give A,C; titles without
            // defaults give an empty list.
            ICollection<string> columnsNotDisplayed = new List<string>();
            ICollection<string> columns = null;
            switch (listTitle)
            {
                case ListTitleEnum.Attendance:
                    columns = UserGroupListColumn.DefaultAttendanceListColumns.Keys;
                    break;
                case ListTitleEnum.Correction:
                    columns = UserGroupListColumn.DefaultAttendanceCorrectionListColumns.Keys;
                    break;
                default:
                    columns = new List<string>();
                    break;
            }
            foreach (string column in columns)
            {
                if (!displayedColumns.Contains(column))
                {
                    columnsNotDisplayed.Add(column);
                }
            }
            return columnsNotDisplayed;
        }


        /// <summary>
        /// Visszaadja a megadott listaához megadott oszlop láthatóságát.
        /// </summary>
        public bool GetColumnVisibleInSearch(SearchTypeEnum listTitle, UserGroupSearchColumnEnum column)
        {
            // Unlike the list variants, the search helpers keep no memo; each call rescans
            // SearchColumnList.
            return GetColumnVisibleInSearch(column, GetColumnsForSearch(listTitle));

        }

        /// <summary>
        /// Visszaadja a megadott listaához megadott oszlop láthatóságát.
        /// </summary>
        public bool GetColumnVisibleInSearch(UserGroupSearchColumnEnum column, ICollection<string> columns)
        {
            return columns.Contains(column.ToString());
        }

        /// <summary>
        /// A szűrőben található oszlop sorszáma
        /// </summary>
        public int GetColumnIndexInSearch(SearchTypeEnum listTitle, UserGroupSearchColumnEnum column)
        {
            // Uses the same numbering as the list index: displayed search columns first, then the
            // search type's unused default columns.
            ICollection<string> columnListStr = GetColumnsForSearch(listTitle);
            return GetColumnIndexInSearch(column, columnListStr, GetColumnsNotDisplayedForSearch(listTitle, columnListStr));
        }

        public int GetColumnIndexInSearch(UserGroupSearchColumnEnum column, ICollection<string> columns, ICollection<string> columnsNotDisplayed)
        {
            // A plain scan with no shortcut. A name found in both collections gets its displayed
            // position, because the displayed collection is scanned first.
            int index = 0;
            foreach (string str in columns)
            {
                if (str == column.ToString())
                {
                    return index;
                }
                index++;
            }
            foreach (string str in columnsNotDisplayed)
            {
                if (str == column.ToString())
                {
                    return index;
                }
                index++;
            }
            // Returns -1 when the column appears in neither collection.
            return -1;
        }

        public string GetColumnFieldInSearch(SearchTypeEnum listTitle, int index)
        {
            // Inverse of GetColumnIndexInSearch, built from the same two collections.
            ICollection<string> columnListStr = GetColumnsForSearch(listTitle);
            return GetColumnFieldInSearch(index, columnListStr, GetColumnsNotDisplayedForSearch(listTitle, columnListStr));
        }

        public string GetColumnFieldInSearch(int index, ICollection<string> columns, ICollection<string> columnsNotDisplayed)
        {
            // Out-of-range indexes return "", as in GetColumnFieldInList.
            int i = 0;
            foreach (string str in columns)
            {
                if (index == i)
                {
                    return str;
                }
                i++;
            }
            foreach (string str in columnsNotDisplayed)
            {
                if (index == i)
                {
                    return str;
                }
                i++;
            }
            return "";
        }

        public ICollection<string> GetColumnsForSearch(SearchTypeEnum listTitle)
        {
            // Resolution: the last SearchColumnList row whose SearchTitle equals the enum name. If
            // none matched, or the match has null Columns, it uses the type's startup default
            // keys.
            ICollection<string> columnsForSearch = null;
            foreach (UserGroupSearchColumn userGroupListColumn in SearchColumnList)
            {
                if (userGroupListColumn.SearchTitle == listTitle.ToString())
                {
                    columnsForSearch = userGroupListColumn.Columns;
                }
            }
            if (columnsForSearch == null)
            {
                // Search types with no case here get an empty collection, so visibility checks for
                // them always return false.
                switch (listTitle)
                {
                    case SearchTypeEnum.CreateNewGeneratedUserStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupCreateNewGeneratedUserSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.UserListStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupUserListSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.HolidayRegisterStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupHolidayRegisterSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.HolidayHistoryStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupHolidayHistorySearchColumns.Keys;
                        break;
                    case SearchTypeEnum.HolidayListStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupHolidayListSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.HolidayDiagramStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupHolidayDiagramSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AttendanceStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAttendanceSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AttendanceListStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAttendanceListSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.MessagesStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupMessagesSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.MessageHistoryStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupMessageHistorySearchColumns.Keys;
                        break;
                    case SearchTypeEnum.HolidayPassStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupHolidayPassSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.DocumentUploaderStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupDocumentUploaderSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AttendanceMultiPrintStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAttendanceMultiPrintSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AssignmentListStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAssignmentsSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AttendanceCorrectionListStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAttendanceCorrectionListColumns.Keys;
                        break;
                    case SearchTypeEnum.ExtendedDailyAttendanceStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupExtendedDailyAttendanceSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.DelegatedListStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupDelegationSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.DifferenceListStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupDifferenceSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AttendanceClosingStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAttendanceClosingSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AssignmentClosingStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAssignmentClosingSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.HolidayMatrixStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupHolidayMatrixSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AccountingPeriodReportStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAccountingPeriodReportSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.TimebankListStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupTimebankSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AttendanceCopyStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAttendanceCopySearchColumns.Keys;
                        break;
                    case SearchTypeEnum.OpenAccountingReportStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupOpenAccountingReportSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.WorkTimeFrameBalanceStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupWorkTimeFrameBalanceSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.AccountingPeriodCompStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupAccopuntingPeriodCompSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.PlannedHourSalesPlanningSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupPlannedHourSalesPlannerSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.EfficiencyControlStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupEfficiencyControlSearchColumns.Keys;
                        break;
                    case SearchTypeEnum.LotteryShopStartupSearch:
                        columnsForSearch = UserGroupSearchColumn.StartupLotteryShopSearchColumns.Keys;
                        break;
                    default:
                        columnsForSearch = new List<string>();
                        break;
                }
            }
            return columnsForSearch;
        }

        public ICollection<string> GetColumnsNotDisplayedForSearch(SearchTypeEnum listTitle, ICollection<string> displayedColumns)
        {
            // Same pattern as GetColumnsNotDisplayedForList, over the startup search defaults.
            // This switch is separate from the one in GetColumnsForSearch, so a search type's
            // defaults have to be listed in both for the fallback and hidden columns to line up.
            ICollection<string> columnsNotDisplayed = new List<string>();
            ICollection<string> columns = null;
            switch (listTitle)
            {
                case SearchTypeEnum.CreateNewGeneratedUserStartupSearch:
                    columns = UserGroupSearchColumn.StartupCreateNewGeneratedUserSearchColumns.Keys;
                    break;
                case SearchTypeEnum.UserListStartupSearch:
                    columns = UserGroupSearchColumn.StartupUserListSearchColumns.Keys;
                    break;
                case SearchTypeEnum.HolidayRegisterStartupSearch:
                    columns = UserGroupSearchColumn.StartupHolidayRegisterSearchColumns.Keys;
                    break;
                case SearchTypeEnum.HolidayHistoryStartupSearch:
                    columns = UserGroupSearchColumn.StartupHolidayHistorySearchColumns.Keys;
                    break;
                case SearchTypeEnum.HolidayListStartupSearch:
                    columns = UserGroupSearchColumn.StartupHolidayListSearchColumns.Keys;
                    break;
                case SearchTypeEnum.HolidayDiagramStartupSearch:
                    columns = UserGroupSearchColumn.StartupHolidayDiagramSearchColumns.Keys;
                    break;
                case SearchTypeEnum.AttendanceStartupSearch:
                    columns = UserGroupSearchColumn.StartupAttendanceSearchColumns.Keys;
                    break;
                case SearchTypeEnum.AttendanceListStartupSearch:
                    columns = UserGroupSearchColumn.StartupAttendanceListSearchColumns.Keys;
                    break;
                case SearchTypeEnum.MessagesStartupSearch:
                    columns = UserGroupSearchColumn.StartupMessagesSearchColumns.Keys;
                    break;
                case SearchTypeEnum.MessageHistoryStartupSearch:
                    columns = UserGroupSearchColumn.StartupMessageHistorySearchColumns.Keys;
                    break;
                case SearchTypeEnum.HolidayPassStartupSearch:
                    columns = UserGroupSearchColumn.StartupHolidayPassSearchColumns.Keys;
                    break;
                case SearchTypeEnum.DocumentUploaderStartupSearch:
                    columns = UserGroupSearchColumn.StartupDocumentUploaderSearchColumns.Keys;
                    break;
                case SearchTypeEnum.AttendanceMultiPrintStartupSearch:
                    columns = UserGroupSearchColumn.StartupAttendanceMultiPrintSearchColumns.Keys;
                    break;
                case SearchTypeEnum.AssignmentListStartupSearch:
                    columns = UserGroupSearchColumn.StartupAssignmentsSearchColumns.Keys;
                    break;
                case SearchTypeEnum.AttendanceCorrectionListStartupSearch:
                    columns = UserGroupSearchColumn.StartupAttendanceCorrectionListColumns.Keys;
                    break;
                case SearchTypeEnum.CommissionOrganisationStartupSearch:
                    columns = UserGroupSearchColumn.StartupPersonAdminSearchColumns.Keys;
                    break;
                case SearchTypeEnum.ExtendedDailyAttendanceStartupSearch:
                    columns = UserGroupSearchColumn.StartupExtendedDailyAttendanceSearchColumns.Keys;
                    break;
                case SearchTypeEnum.DelegatedListStartupSearch:
                    columns = UserGroupSearchColumn.StartupDelegationSearchColumns.Keys;
                    break;
                case SearchTypeEnum.DifferenceListStartupSearch:
                    columns = UserGroupSearchColumn.StartupDifferenceSearchColumns.Keys;
                    break;
                case SearchTypeEnum.HolidayMatrixStartupSearch:
                    columns = UserGroupSearchColumn.StartupHolidayMatrixSearchColumns.Keys;
                    break;
                case SearchTypeEnum.AccountingPeriodReportStartupSearch:
                    columns = UserGroupSearchColumn.StartupAccountingPeriodReportSearchColumns.Keys;
                    break;
                case SearchTypeEnum.TimebankListStartupSearch:
                    columns = UserGroupSearchColumn.StartupTimebankSearchColumns.Keys;
                    break;
                case SearchTypeEnum.AttendanceCopyStartupSearch:
                    columns = UserGroupSearchColumn.StartupAttendanceCopySearchColumns.Keys;
                    break;
                case SearchTypeEnum.OpenAccountingReportStartupSearch:
                    columns = UserGroupSearchColumn.StartupOpenAccountingReportSearchColumns.Keys;
                    break;
                case SearchTypeEnum.WorkTimeFrameBalanceStartupSearch:
                    columns = UserGroupSearchColumn.StartupWorkTimeFrameBalanceSearchColumns.Keys;
                    break;
                case SearchTypeEnum.AccountingPeriodCompStartupSearch:
                    columns = UserGroupSearchColumn.StartupAccopuntingPeriodCompSearchColumns.Keys;
                    break;
                case SearchTypeEnum.PlannedHourSalesPlanningSearch:
                    columns = UserGroupSearchColumn.StartupPlannedHourSalesPlannerSearchColumns.Keys;
                    break;
                case SearchTypeEnum.EfficiencyControlStartupSearch:
                    columns = UserGroupSearchColumn.StartupEfficiencyControlSearchColumns.Keys;
                    break;
                case SearchTypeEnum.LotteryShopStartupSearch:
                    columns = UserGroupSearchColumn.StartupLotteryShopSearchColumns.Keys;
                    break;
                default:
                    columns = new List<string>();
                    break;
            }
            // Keeps the defaults' order and drops the names already displayed. For example,
            // defaults P,Q,R with R displayed give P,Q, which then take the indexes after the
            // displayed ones.
            foreach (string column in columns)
            {
                if (!displayedColumns.Contains(column))
                {
                    columnsNotDisplayed.Add(column);
                }
            }
            return columnsNotDisplayed;
        }

        /// <summary>
        /// Visszadja az összes módsosítható DAL objektumot.
        /// </summary>
        public VtpUserGroup GetDalUserGroup()
        {
            // Returns the live DAL object rather than a copy, so edits through it act on the same
            // record that Save hands to the manager.
            return this.m_userGroup;
        }

        /// <summary>
        /// Hozzárendelhető module-ok.
        /// </summary> 
        public VtpList<UserGroupHasModule> ModuleList
        {
            get
            {
                if (m_moduleList == null)
                {
                    // This object is the listener, and its Add appends to the
                    // VtpUserGroupHasModules collection enumerated below, which is why loading
                    // runs between Suspend and Resume.
                    m_moduleList = new VtpList<UserGroupHasModule>(this);
                    IList<VtpUserGroupHasModule> dalUserGroupHasModuleList = m_userGroup.VtpUserGroupHasModules;
                    if (dalUserGroupHasModuleList != null)
                    {
                        m_moduleList.Suspend();
                        foreach (var dalUserGroupHasModule in dalUserGroupHasModuleList)
                        {
                            m_moduleList.Add(new UserGroupHasModule(m_session, dalUserGroupHasModule, m_culture));
                        }
                        m_moduleList.Resume();
                    }
                }
                return m_moduleList;
            }
        }

        public void AddUserGroupText(UserGroupText userGroupText)
        {
            // The existing DAL texts are wrapped first, even when there are none, so the cache is
            // complete before the new text is appended.
            if (m_userGroupTexts == null)
            {
                m_userGroupTexts = new List<UserGroupText>();
                IList<VtpUserGroupText> dalUserGroupTextList = m_userGroup.VtpUserGroupTexts;
                if (dalUserGroupTextList != null && dalUserGroupTextList.Count > 0)
                {
                    foreach (var dal in dalUserGroupTextList)
                    {
                        m_userGroupTexts.Add(new UserGroupText(dal));
                    }
                }
            }
            m_userGroupTexts.Add(userGroupText);
            // Both the wrapper cache and the DAL collection receive the text, keeping them in
            // step. VtpUserGroupTexts must not be null here.
            m_userGroup.VtpUserGroupTexts.Add(userGroupText.GetDalUserGroupText());
        }

        public List<UserGroupText> UserGroupTexts
        {
            get
            {
                // Returns null rather than an empty list when the record has no texts and none
                // were added, so callers must check for null.
                if (m_userGroupTexts == null)
                {
                    IList<VtpUserGroupText> dalUserGroupTextList = m_userGroup.VtpUserGroupTexts;
                    if (dalUserGroupTextList != null && dalUserGroupTextList.Count > 0)
                    {
                        m_userGroupTexts = new List<UserGroupText>();
                        foreach (var dal in dalUserGroupTextList)
                        {
                            m_userGroupTexts.Add(new UserGroupText(dal));
                        }
                    }
                }
                return m_userGroupTexts;
            }
        }

        /// <summary>
        /// visszaadja észrvatevétlenül az aktuális nyelvhez tartozó Description-t.
        /// </summary>
        public override string Text
        {
            get
            {
                // Starts with an empty string, takes the first text as a fallback when it is
                // non-empty, then looks for a text whose culture matches the current language.
                string retVal = string.Empty;

                // Index 0 exists whenever the list is non-null: the getter creates it only with
                // rows, and AddUserGroupText always adds one.
                if (UserGroupTexts != null && !string.IsNullOrEmpty(UserGroupTexts[0].Text))
                {
                    retVal = UserGroupTexts[0].Text;
                }

                if (UserGroupTexts == null)
                    return retVal;

                foreach (UserGroupText serGroupText in UserGroupTexts)
                {
                    // A text with an empty culture name, or a missing culture, never matches. The
                    // first match wins even if its Text is empty. Texts ("hu","A") and ("en","B")
                    // give "B" for language "en" and "A" for "de".
                    if (!string.IsNullOrEmpty(serGroupText.CultureName) && m_culture != null
                        && serGroupText.CultureName.Trim().Equals(m_culture.TwoLetterISOLanguageName.Trim()))
                    {
                        retVal = serGroupText.Text;
                        break;
                    }
                }
                return retVal;
            }
        }
        #endregion

        #region DB metodok

        public bool Save(string loggedUserId)
        {

            // Passes the logged-in user id, the inherited session and the DAL record to the
            // manager, and reports true once the call returns; there is no path that returns
            // false.
            PortalUserGroupManager.SaveUserGroup(loggedUserId, m_session, m_userGroup);
            return true;
        }

        public void Delete(string loggedUserId, bool AreYouSure)
        {
            // Nothing happens unless AreYouSure is true.
            if (AreYouSure)
            {
                PortalUserGroupManager.DeleteUserGroup(loggedUserId, m_session, m_userGroup);
                // After deletion the wrapper is emptied. With m_userGroup null, later property
                // reads, ToString and the listener members throw, so the object is not usable
                // afterwards.
                m_userGroup = null;
                m_userGroupTexts = null;
                m_moduleList = null;
                m_listColumnList = null;
                m_culture = null;
            }
        }

        #endregion

        #region Konstruktorok

        /// <summary>
        /// Paraméter nélküli konstruktor
        /// </summary>
        public UserGroup()
            : base(null, null)
        {
        }

        public UserGroup(ISession session, VtpUserGroup userGroup, VTPCultureInfo culture)
            : base(session, culture)
        {
            m_userGroup = userGroup;
            // m_culture is assigned here as well as being passed to the base constructor.
            m_culture = culture;
        }
        #endregion

        #region Segéd property-k

        /// <summary>
        /// A kezdősidőpont formattált változata (Ha HH:MM-ban kell megjelníteni).
        /// </summary>
        public string DisplayStartTime
        {
            get
            {
                // Null, "000000" and whitespace-only values are all formatted through
                // StringToTime(string.Empty), so they display the same as an empty time. Any other
                // value is parsed and formatted by Helper.
                if (m_userGroup.StartTime == null || m_userGroup.StartTime == "000000" || m_userGroup.StartTime.Trim() == "")
                {
                    return Helper.TimeToStringDisplay(Helper.StringToTime(string.Empty));

                }
                else
                {
                    return Helper.TimeToStringDisplay(Helper.StringToTime(m_userGroup.StartTime));
                }


            }
        }

        /// <summary>
        /// A vélgdősidőpont formattált változata (Ha HH:MM-ban kell megjelníteni).
        /// </summary>
        public string DisplayEndTime
        {
            get
            {
                // Same rule as DisplayStartTime, applied to EndTime.
                if (m_userGroup.EndTime == null || m_userGroup.EndTime == "000000" || m_userGroup.EndTime.Trim() == "")
                {
                    return Helper.TimeToStringDisplay(Helper.StringToTime(string.Empty));

                }
                else
                {
                    return Helper.TimeToStringDisplay(Helper.StringToTime(m_userGroup.EndTime));
                }
            }
        }

        /// <summary>
        /// Az érkezés tervezett idejének a formattált változata (Ha HH:MM-ban kell megjelníteni).
        /// </summary>
        public string DisplayArrivePlanned
        {
            get
            {
                // Same empty-value rule, applied to ArrivePlanned.
                if (m_userGroup.ArrivePlanned == null || m_userGroup.ArrivePlanned == "000000" || m_userGroup.ArrivePlanned.Trim() == "")
                {
                    return Helper.TimeToStringDisplay(Helper.StringToTime(string.Empty));

                }
                else
                {
                    return Helper.TimeToStringDisplay(Helper.StringToTime(m_userGroup.ArrivePlanned));
                }
            }
        }

        /// <summary>
        /// A távozás tervezett idejének a formattált változata (Ha HH:MM-ban kell megjelníteni).
        /// </summary>
        public string DisplayLeavePlanned
        {
            get
            {
                // Same empty-value rule, applied to LeavePlanned.
                if (m_userGroup.LeavePlanned == null || m_userGroup.LeavePlanned == "000000" || m_userGroup.LeavePlanned.Trim() == "")
                {
                    return Helper.TimeToStringDisplay(Helper.StringToTime(string.Empty));

                }
                else
                {
                    return Helper.TimeToStringDisplay(Helper.StringToTime(m_userGroup.LeavePlanned));
                }
            }
        }

        public override string ToString()
        {
            // Produces, for example, "[5] Name" for id 5. It reads Text, so the culture lookup
            // runs on every call.
            return string.Format("[{0}] {1}", m_userGroup.UserGroupId, Text);
        }
        #endregion

        #region IAddRemoveListener<UserGroupHasModule> Members

        void IAddRemoveListener<UserGroupHasModule>.Add(UserGroupHasModule obj)
        {
            // Replays a module added to ModuleList onto the DAL join collection.
            m_userGroup.VtpUserGroupHasModules.Add(obj.GetDalUserGroupHasModule());
        }

        void IAddRemoveListener<UserGroupHasModule>.Remove(UserGroupHasModule obj)
        {
            // The DAL row's module reference is blanked, and then the row is removed by the object
            // GetDalUserGroupHasModule returns.
            VtpUserGroupHasModule da = obj.GetDalUserGroupHasModule();
            // Na; a DAO-n is nem módosítható csak a kapcsolótábla.
            da.VtpModule = null;
            m_userGroup.VtpUserGroupHasModules.Remove(obj.GetDalUserGroupHasModule());
        }

        #endregion

        #region IAddRemoveListener<UserGroupListColumn> Members

        void IAddRemoveListener<UserGroupListColumn>.Add(UserGroupListColumn obj)
        {
            // Replays a list-column row added to ListColumnList onto the DAL collection.
            m_userGroup.VtpUserGroupListColumns.Add(obj.GetDalUserGroupListColumn());
        }

        void IAddRemoveListener<UserGroupListColumn>.Remove(UserGroupListColumn obj)
        {
            VtpUserGroupListColumn da = obj.GetDalUserGroupListColumn();
            // Removes the row by the object GetDalUserGroupListColumn returns.
            m_userGroup.VtpUserGroupListColumns.Remove(obj.GetDalUserGroupListColumn());
        }
        #endregion

        #region IAddRemoveListener<UserGroupSearchColumn> Members

        void IAddRemoveListener<UserGroupSearchColumn>.Add(UserGroupSearchColumn obj)
        {
            // Replays a search-column row added to SearchColumnList onto the DAL collection.
            m_userGroup.VtpUserGroupSearchColumns.Add(obj.GetDalUserGroupSearchColumn());
        }

        void IAddRemoveListener<UserGroupSearchColumn>.Remove(UserGroupSearchColumn obj)
        {
            VtpUserGroupSearchColumn da = obj.GetDalUserGroupSearchColumn();
            // Removes the row by the object GetDalUserGroupSearchColumn returns.
            m_userGroup.VtpUserGroupSearchColumns.Remove(obj.GetDalUserGroupSearchColumn());
        }
        #endregion
    }
}
