/*
 * Builds fixed lookup tables that map search-column keys to text values. The keys are member names
 * of UserGroupSearchColumnEnum. There is a 29-entry master table plus one smaller table per named
 * context, and each static getter builds its dictionary on first read, keeps it in a static field
 * and hands that same instance to every later caller. An instance wraps one
 * VtpUserGroupSearchColumn DAL row and passes its title and comma-separated column list straight
 * through to that row. The UserGroup property keeps the row's group reference and the group's
 * SearchColumnList in step. Columns turns the stored string into a list of keys and back, falling
 * back to the attendance table's keys when nothing is stored.
 */
using System;
using System.Collections.Generic;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Only the four instance fields are serialized at run time; the static column tables belong to
    /// the type, so a process that receives a serialized instance builds its own tables lazily on
    /// first read.
    /// </summary>
    [Serializable]
    public class UserGroupSearchColumn
    {
        /// <summary>
        /// Backs DefaultSearchColumns and stays null until that property is first read. After that
        /// it holds one 29-entry dictionary for the life of the process, shared by every caller.
        /// </summary>
        private static Dictionary<string, string> m_defaultSearchColumns;
        /// <summary>
        /// This field and each one below it, through the lottery-shop field, backs exactly one
        /// Startup property. Each starts null, is filled on the first read of its property, and
        /// from then on that same instance is returned. A change any caller makes to the returned
        /// dictionary is therefore seen by every later reader.
        /// </summary>
        private static Dictionary<string, string> m_startupCreateNewGeneratedUserSearchColumns;
        private static Dictionary<string, string> m_startupPersonAdminSearchColumns;
        private static Dictionary<string, string> m_startupHolidayHistorySearchColumns;
        private static Dictionary<string, string> m_startupHolidayPassSearchColumns;
        private static Dictionary<string, string> m_startupAttendanceSearchColumns;
        private static Dictionary<string, string> m_startupAttendanceMultiPrintSearchColumns;
        private static Dictionary<string, string> m_startupUserListSearchColumns;
        private static Dictionary<string, string> m_startupMessagesSearchColumns;
        private static Dictionary<string, string> m_startupMessageHistorySearchColumns;
        private static Dictionary<string, string> m_startupHolidayRegisterSearchColumns;
        private static Dictionary<string, string> m_startupHolidayDiagramSearchColumns;
        private static Dictionary<string, string> m_startupHolidayListSearchColumns;
        private static Dictionary<string, string> m_startupAttendanceListSearchColumns;
        private static Dictionary<string, string> m_startupDifferenceSearchColumns;
        private static Dictionary<string, string> m_startupAttendanceClosingSearchColumns;
        private static Dictionary<string, string> m_startupAccountingPeriodReportSearchColumns;
        private static Dictionary<string, string> m_startupAccopuntingPeriodCompSearchColumns;
        private static Dictionary<string, string> m_startupTimebankSearchColumns;
        private static Dictionary<string, string> m_startupAttendanceCopySearchColumns;
        private static Dictionary<string, string> m_startupAssignmentClosingSearchColumns;
        private static Dictionary<string, string> m_startupHolidayMatrixSearchColumns;
        private static Dictionary<string, string> m_startupDocumentUploaderSearchColumns;
        private static Dictionary<string, string> m_startupAssignmentsSearchColumns;
        private static Dictionary<string, string> m_startupExtendedDailyAttendanceSearchColumns;
        private static Dictionary<string, string> m_startupDelegationSearchColumns;
        private static Dictionary<string, string> m_startupAttendanceCorrectionListColumns;
        private static Dictionary<string, string> m_startupAssignmentUploadColumns;
        private static Dictionary<string, string> m_startupOpenAccountingReportSearchColumns;
        private static Dictionary<string, string> m_startupWorkTimeFrameBalanceSearchColumns;
        private static Dictionary<string, string> m_startupPlannedHourSalesPlannerSearchColumns;
        private static Dictionary<string, string> m_startupEfficiencyControlSearchColumns;
        private static Dictionary<string, string> m_startupLotteryShopSearchColumns;


        /// <summary>
        /// Culture given to the constructor and passed on to the UserGroup wrapper built from the
        /// row's group; non-null once that constructor has returned.
        /// </summary>
        private VTPCultureInfo m_culture;
        /// <summary>
        /// NHibernate session from the constructor; within the code here it is only handed to the
        /// UserGroup wrapper that the constructor builds.
        /// </summary>
        private NHibernate.ISession m_session;
        /// <summary>
        /// The DAL row this object wraps. SearchTitle, SearchColumns, Columns,
        /// GetDalUserGroupSearchColumn and the UserGroup setter all read or write through it, so it
        /// has to be set before any of them is used.
        /// </summary>
        private VtpUserGroupSearchColumn m_searchColumn;
        /// <summary>
        /// Business-level wrapper of the row's VtpUserGroup. The constructor builds it only when
        /// the row has a group, and the UserGroup setter replaces it.
        /// </summary>
        private UserGroup m_userGroup;

        /// <summary>
        /// Leaves all four instance fields null. The static tables below do not depend on any
        /// instance, so they can be read without constructing one.
        /// </summary>
        public UserGroupSearchColumn()
        {
        }

        /// <summary>
        /// Master table listing every search-column key handled here, each mapped to its text
        /// value. The key is the enum member name, so UserGroupSearchColumnEnum.Name.ToString()
        /// gives "Name" and the entry reads "Name" -&gt; "TORZSADATOK_LBL_NEV". The startup getters
        /// read this property first, which guarantees it exists before they build their own tables.
        /// </summary>
        public static Dictionary<string, string> DefaultSearchColumns
        {
            get
            {
                // Lazy initialisation: the null test runs on every read, but only a read that
                // finds the field still null builds the table.
                if (m_defaultSearchColumns == null)
                {
                    // The field is assigned before any Add runs. If an Add below threw, the field
                    // would already be non-null, and later reads would return the partly filled
                    // table without retrying.
                    m_defaultSearchColumns = new Dictionary<string, string>();
                    // Dictionary.Add throws ArgumentException on a repeated key, so each enum
                    // member can appear at most once per table. Adding a member twice here or in
                    // any table below would make the first read of that property throw.
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.ToWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPIG");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.Holiday.ToString(), "OTOSBONTASCONTROL_LBL_SZABADSAG");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.AccountingPeriod.ToString(), "OTOSBONTASCONTROL_LBL_ADOTT_NAPIG_KILEPETTEK");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.Job.ToString(), "OTOSBONTASCONTROL_LBL_MUNKAKOR");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.PersonCompetence.ToString(), "KOMPETENCIA");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.WorkRelationState.ToString(), "OTOSBONTASCONTROL_LBL_MUNKAVISZONY_ALLAPOTA");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.DocumentTreeItem.ToString(), "OTOSBONTASCONTROL_LBL_LETOLTETLEN_DOKUMENTUM");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.UserGroup.ToString(), "OTOSBONTASCONTROL_LBL_USERGROUP");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.CostCenter.ToString(), "OTOSBONTASCONTROL_LBL_KOLTSEGHELY");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.MessageApproval.ToString(), "OTOSBONTASCONTROL_LBL_APPROVAL");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.MessageFill.ToString(), "OTOSBONTASCONTROL_LBL_FILL");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.MessageSigned.ToString(), "OTOSBONTASCONTROL_LBL_SIGNED");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.AttendanceCorrection.ToString(), "OTOSBONTASCONTROL_LBL_KORREKCIO");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.FirstLevelCostCenter.ToString(), "SEARCH_FIRST_LEVEL");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.LeaderRole.ToString(), "ROLE_LEADER");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingEnd.ToString(), "ATTENDANCE_GENERAL_LEAVING_END");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.DelegationEmpTransfer.ToString(), "DELEGATION");
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.Difference.ToString(), "DIFFERENCE");
                    // Last of the 29 entries. Transmitted, which the attendance correction list
                    // table uses, has no entry here.
                    m_defaultSearchColumns.Add(UserGroupSearchColumnEnum.Absence.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE");
                }
                // Hands back the cached instance itself rather than a copy.
                return m_defaultSearchColumns;
            }
        }

        /// <summary>
        /// Six-entry table of the identity and date columns that most tables below start with:
        /// SelectEmployee, Name, TAJ, WorkSchedule, DateOfBirth and StartWorkDate. Each value is
        /// the same string the master table holds for that key. Later comments call these "the
        /// common six".
        /// </summary>
        public static Dictionary<string, string> StartupCreateNewGeneratedUserSearchColumns
        {
            get
            {
                // Same lazy pattern as the master table: the first read with a null field builds
                // and stores the table, and later reads go straight to the return.
                if (m_startupCreateNewGeneratedUserSearchColumns == null)
                {
                    // Reading DefaultSearchColumns first makes sure the master table exists before
                    // this one is built. The entries below are written out here rather than copied
                    // from it, so a value changed in the master table does not flow into this
                    // table, and the same holds for every startup getter that repeats this step.
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupCreateNewGeneratedUserSearchColumns = new Dictionary<string, string>();
                    m_startupCreateNewGeneratedUserSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupCreateNewGeneratedUserSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupCreateNewGeneratedUserSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupCreateNewGeneratedUserSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupCreateNewGeneratedUserSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupCreateNewGeneratedUserSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                }
                return m_startupCreateNewGeneratedUserSearchColumns;
            }
        }

        /// <summary>
        /// Holds the same six keys and values as the generated-user table, in the same order, but
        /// as its own dictionary. Changing one of the two at run time leaves the other unchanged.
        /// </summary>
        public static Dictionary<string, string> StartupPersonAdminSearchColumns
        {
            get
            {
                if (m_startupPersonAdminSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupPersonAdminSearchColumns = new Dictionary<string, string>();
                    m_startupPersonAdminSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupPersonAdminSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupPersonAdminSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupPersonAdminSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupPersonAdminSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupPersonAdminSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                }
                return m_startupPersonAdminSearchColumns;
            }
        }

        /// <summary>
        /// Seven entries: the common six plus Year, keyed "Year" and mapped to the same value as in
        /// the master table.
        /// </summary>
        public static Dictionary<string, string> StartupHolidayHistorySearchColumns
        {
            get
            {
                if (m_startupHolidayHistorySearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupHolidayHistorySearchColumns = new Dictionary<string, string>();
                    m_startupHolidayHistorySearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupHolidayHistorySearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupHolidayHistorySearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupHolidayHistorySearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupHolidayHistorySearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupHolidayHistorySearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupHolidayHistorySearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                }
                return m_startupHolidayHistorySearchColumns;
            }
        }

        /// <summary>
        /// The same seven keys as the holiday history table, built independently, so a lookup by
        /// "Year" returns the same value in both.
        /// </summary>
        public static Dictionary<string, string> StartupHolidayPassSearchColumns
        {
            get
            {
                if (m_startupHolidayPassSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupHolidayPassSearchColumns = new Dictionary<string, string>();
                    m_startupHolidayPassSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupHolidayPassSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupHolidayPassSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupHolidayPassSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupHolidayPassSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupHolidayPassSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupHolidayPassSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                }
                return m_startupHolidayPassSearchColumns;
            }
        }

        /// <summary>
        /// Nine entries: the common six plus Year, FromWorkDate and DelegationEmpTransfer. Columns
        /// returns this table's key set for any instance whose stored list is blank. Adding or
        /// removing a key here therefore changes what every such instance reports, not just this
        /// context.
        /// </summary>
        public static Dictionary<string, string> StartupAttendanceSearchColumns
        {
            get
            {
                if (m_startupAttendanceSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAttendanceSearchColumns = new Dictionary<string, string>();
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                    m_startupAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.DelegationEmpTransfer.ToString(), "DELEGATION");
                }
                return m_startupAttendanceSearchColumns;
            }
        }

        /// <summary>
        /// Same nine keys and values as the attendance table but a separate instance. The Columns
        /// fallback reads the attendance table, not this one, so editing this one does not affect
        /// that fallback.
        /// </summary>
        public static Dictionary<string, string> StartupAttendanceMultiPrintSearchColumns
        {
            get
            {
                if (m_startupAttendanceMultiPrintSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAttendanceMultiPrintSearchColumns = new Dictionary<string, string>();
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                    m_startupAttendanceMultiPrintSearchColumns.Add(UserGroupSearchColumnEnum.DelegationEmpTransfer.ToString(), "DELEGATION");
                }
                return m_startupAttendanceMultiPrintSearchColumns;
            }
        }

        /// <summary>
        /// The common six only, with no Year or date-range keys; a lookup by "Year" here throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> StartupUserListSearchColumns
        {
            get
            {
                if (m_startupUserListSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupUserListSearchColumns = new Dictionary<string, string>();
                    m_startupUserListSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupUserListSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupUserListSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupUserListSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupUserListSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupUserListSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                }
                return m_startupUserListSearchColumns;
            }
        }

        /// <summary>
        /// The common six only, the same key set and values as the user list table.
        /// </summary>
        public static Dictionary<string, string> StartupMessagesSearchColumns
        {
            get
            {
                if (m_startupMessagesSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupMessagesSearchColumns = new Dictionary<string, string>();
                    m_startupMessagesSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupMessagesSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupMessagesSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupMessagesSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupMessagesSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupMessagesSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                }
                return m_startupMessagesSearchColumns;
            }
        }

        /// <summary>
        /// Nine entries: the common six, Year, and the FromWorkDate/ToWorkDate pair. That pair also
        /// appears together in the attendance list, document uploader and correction list tables.
        /// </summary>
        public static Dictionary<string, string> StartupMessageHistorySearchColumns
        {
            get
            {
                if (m_startupMessageHistorySearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupMessageHistorySearchColumns = new Dictionary<string, string>();
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                    m_startupMessageHistorySearchColumns.Add(UserGroupSearchColumnEnum.ToWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPIG");
                }
                return m_startupMessageHistorySearchColumns;
            }
        }

        /// <summary>
        /// Eight entries: the common six, Year and AccountingPeriod. The holiday diagram table
        /// holds the same set.
        /// </summary>
        public static Dictionary<string, string> StartupHolidayRegisterSearchColumns
        {
            get
            {
                if (m_startupHolidayRegisterSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupHolidayRegisterSearchColumns = new Dictionary<string, string>();
                    m_startupHolidayRegisterSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupHolidayRegisterSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupHolidayRegisterSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupHolidayRegisterSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupHolidayRegisterSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupHolidayRegisterSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupHolidayRegisterSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupHolidayRegisterSearchColumns.Add(UserGroupSearchColumnEnum.AccountingPeriod.ToString(), "OTOSBONTASCONTROL_LBL_ADOTT_NAPIG_KILEPETTEK");
                }
                return m_startupHolidayRegisterSearchColumns;
            }
        }

        /// <summary>
        /// The same eight keys as the holiday register table, each mapped to the same value, kept
        /// in a separate dictionary.
        /// </summary>
        public static Dictionary<string, string> StartupHolidayDiagramSearchColumns
        {
            get
            {
                if (m_startupHolidayDiagramSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupHolidayDiagramSearchColumns = new Dictionary<string, string>();
                    m_startupHolidayDiagramSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupHolidayDiagramSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupHolidayDiagramSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupHolidayDiagramSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupHolidayDiagramSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupHolidayDiagramSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupHolidayDiagramSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupHolidayDiagramSearchColumns.Add(UserGroupSearchColumnEnum.AccountingPeriod.ToString(), "OTOSBONTASCONTROL_LBL_ADOTT_NAPIG_KILEPETTEK");
                }
                return m_startupHolidayDiagramSearchColumns;
            }
        }

        /// <summary>
        /// Seven entries, the same key set as the holiday history and holiday pass tables.
        /// </summary>
        public static Dictionary<string, string> StartupHolidayListSearchColumns
        {
            get
            {
                if (m_startupHolidayListSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupHolidayListSearchColumns = new Dictionary<string, string>();
                    m_startupHolidayListSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupHolidayListSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupHolidayListSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupHolidayListSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupHolidayListSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupHolidayListSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupHolidayListSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                }
                return m_startupHolidayListSearchColumns;
            }
        }

        /// <summary>
        /// Twelve entries, the largest startup table: the common six, Year, the
        /// FromWorkDate/ToWorkDate pair, AttendanceCorrection, and the
        /// GeneralLeavingStart/GeneralLeavingEnd pair.
        /// </summary>
        public static Dictionary<string, string> StartupAttendanceListSearchColumns
        {
            get
            {
                if (m_startupAttendanceListSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAttendanceListSearchColumns = new Dictionary<string, string>();
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.ToWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPIG");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.AttendanceCorrection.ToString(), "OTOSBONTASCONTROL_LBL_KORREKCIO");
                    // GeneralLeavingStart and GeneralLeavingEnd go in together here, each mapped
                    // to the same value it has in the master table.
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                    m_startupAttendanceListSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingEnd.ToString(), "ATTENDANCE_GENERAL_LEAVING_END");
                }
                return m_startupAttendanceListSearchColumns;
            }
        }

        /// <summary>
        /// Ten entries: the common six, OrganForm, both GeneralLeaving keys and Difference. It is
        /// the only startup table with a "Difference" key.
        /// </summary>
        public static Dictionary<string, string> StartupDifferenceSearchColumns
        {
            get
            {
                if (m_startupDifferenceSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupDifferenceSearchColumns = new Dictionary<string, string>();
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingEnd.ToString(), "ATTENDANCE_GENERAL_LEAVING_END");
                    m_startupDifferenceSearchColumns.Add(UserGroupSearchColumnEnum.Difference.ToString(), "DIFFERENCE");
                }
                return m_startupDifferenceSearchColumns;
            }
        }

        /// <summary>
        /// Nine entries: the common six, OrganForm and both GeneralLeaving keys. The assignment
        /// closing table holds the same keys with the same values.
        /// </summary>
        public static Dictionary<string, string> StartupAttendanceClosingSearchColumns
        {
            get
            {
                if (m_startupAttendanceClosingSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAttendanceClosingSearchColumns = new Dictionary<string, string>();
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                    m_startupAttendanceClosingSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingEnd.ToString(), "ATTENDANCE_GENERAL_LEAVING_END");
                }
                return m_startupAttendanceClosingSearchColumns;
            }
        }

        /// <summary>
        /// Eight entries: the common six, OrganForm and GeneralLeavingStart. There is no
        /// GeneralLeavingEnd key, so a lookup by "GeneralLeavingEnd" here throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> StartupAccountingPeriodReportSearchColumns
        {
            get
            {
                if (m_startupAccountingPeriodReportSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAccountingPeriodReportSearchColumns = new Dictionary<string, string>();
                    m_startupAccountingPeriodReportSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAccountingPeriodReportSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAccountingPeriodReportSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAccountingPeriodReportSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAccountingPeriodReportSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAccountingPeriodReportSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAccountingPeriodReportSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupAccountingPeriodReportSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_END");
                }
                return m_startupAccountingPeriodReportSearchColumns;
            }
        }

        /// <summary>
        /// Nine entries: the common six, Year, OrganForm and GeneralLeavingStart. Only the start
        /// key of the GeneralLeaving pair is present.
        /// </summary>
        public static Dictionary<string, string> StartupAccopuntingPeriodCompSearchColumns
        {
            get
            {
                if (m_startupAccopuntingPeriodCompSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAccopuntingPeriodCompSearchColumns = new Dictionary<string, string>();
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupAccopuntingPeriodCompSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                }
                return m_startupAccopuntingPeriodCompSearchColumns;
            }
        }

        /// <summary>
        /// Eight entries: the common six, OrganForm and FromWorkDate. FromWorkDate appears here
        /// without a matching ToWorkDate.
        /// </summary>
        public static Dictionary<string, string> StartupTimebankSearchColumns
        {
            get
            {
                if (m_startupTimebankSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupTimebankSearchColumns = new Dictionary<string, string>();
                    m_startupTimebankSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupTimebankSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupTimebankSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupTimebankSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupTimebankSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupTimebankSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupTimebankSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupTimebankSearchColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                }
                return m_startupTimebankSearchColumns;
            }
        }

        /// <summary>
        /// Seven entries: the common six plus OrganForm.
        /// </summary>
        public static Dictionary<string, string> StartupAttendanceCopySearchColumns
        {
            get
            {
                if (m_startupAttendanceCopySearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAttendanceCopySearchColumns = new Dictionary<string, string>();
                    m_startupAttendanceCopySearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAttendanceCopySearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAttendanceCopySearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAttendanceCopySearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAttendanceCopySearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAttendanceCopySearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAttendanceCopySearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                }
                return m_startupAttendanceCopySearchColumns;
            }
        }

        /// <summary>
        /// Nine entries with the same keys and values as the attendance closing table, kept as a
        /// separate dictionary, so each can be changed at run time without affecting the other.
        /// </summary>
        public static Dictionary<string, string> StartupAssignmentClosingSearchColumns
        {
            get
            {
                if (m_startupAssignmentClosingSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAssignmentClosingSearchColumns = new Dictionary<string, string>();
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                    m_startupAssignmentClosingSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingEnd.ToString(), "ATTENDANCE_GENERAL_LEAVING_END");
                }
                return m_startupAssignmentClosingSearchColumns;
            }
        }

        /// <summary>
        /// Eight entries: the common six, Year and OrganForm.
        /// </summary>
        public static Dictionary<string, string> StartupHolidayMatrixSearchColumns
        {
            get
            {
                if (m_startupHolidayMatrixSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupHolidayMatrixSearchColumns = new Dictionary<string, string>();
                    m_startupHolidayMatrixSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupHolidayMatrixSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupHolidayMatrixSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupHolidayMatrixSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupHolidayMatrixSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupHolidayMatrixSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupHolidayMatrixSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupHolidayMatrixSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                }
                return m_startupHolidayMatrixSearchColumns;
            }
        }

        /// <summary>
        /// Ten entries: the common six, Year, the FromWorkDate/ToWorkDate pair and
        /// DocumentTreeItem. It is the only startup table with a "DocumentTreeItem" key.
        /// </summary>
        public static Dictionary<string, string> StartupDocumentUploaderSearchColumns
        {
            get
            {
                if (m_startupDocumentUploaderSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupDocumentUploaderSearchColumns = new Dictionary<string, string>();
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.ToWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPIG");
                    m_startupDocumentUploaderSearchColumns.Add(UserGroupSearchColumnEnum.DocumentTreeItem.ToString(), "OTOSBONTASCONTROL_LBL_LETOLTETLEN_DOKUMENTUM");
                }
                return m_startupDocumentUploaderSearchColumns;
            }
        }

        /// <summary>
        /// Seven entries: the common six plus DelegationEmpTransfer. That key also appears in the
        /// attendance, multi-print and efficiency control tables.
        /// </summary>
        public static Dictionary<string, string> StartupAssignmentsSearchColumns
        {
            get
            {
                if (m_startupAssignmentsSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAssignmentsSearchColumns = new Dictionary<string, string>();
                    m_startupAssignmentsSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAssignmentsSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAssignmentsSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAssignmentsSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAssignmentsSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAssignmentsSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAssignmentsSearchColumns.Add(UserGroupSearchColumnEnum.DelegationEmpTransfer.ToString(), "DELEGATION");
                }
                return m_startupAssignmentsSearchColumns;
            }
        }

        /// <summary>
        /// The common six only.
        /// </summary>
        public static Dictionary<string, string> StartupExtendedDailyAttendanceSearchColumns
        {
            get
            {
                if (m_startupExtendedDailyAttendanceSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupExtendedDailyAttendanceSearchColumns = new Dictionary<string, string>();
                    m_startupExtendedDailyAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupExtendedDailyAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupExtendedDailyAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupExtendedDailyAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupExtendedDailyAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupExtendedDailyAttendanceSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                }
                return m_startupExtendedDailyAttendanceSearchColumns;
            }
        }

        /// <summary>
        /// The common six only; it holds no DelegationEmpTransfer key.
        /// </summary>
        public static Dictionary<string, string> StartupDelegationSearchColumns
        {
            get
            {
                if (m_startupDelegationSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupDelegationSearchColumns = new Dictionary<string, string>();
                    m_startupDelegationSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupDelegationSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupDelegationSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupDelegationSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupDelegationSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupDelegationSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                }
                return m_startupDelegationSearchColumns;
            }
        }

        /// <summary>
        /// Eleven entries: the common six, Year, the FromWorkDate/ToWorkDate pair, Transmitted and
        /// AttendanceCorrection.
        /// </summary>
        public static Dictionary<string, string> StartupAttendanceCorrectionListColumns
        {
            get
            {
                if (m_startupAttendanceCorrectionListColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAttendanceCorrectionListColumns = new Dictionary<string, string>();
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.ToWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPIG");
                    // The master table has no "Transmitted" key, so
                    // DefaultSearchColumns["Transmitted"] would throw KeyNotFoundException, while
                    // this table returns the value given here.
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.Transmitted.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED");
                    m_startupAttendanceCorrectionListColumns.Add(UserGroupSearchColumnEnum.AttendanceCorrection.ToString(), "OTOSBONTASCONTROL_LBL_KORREKCIO");
                }
                return m_startupAttendanceCorrectionListColumns;
            }
        }

        /// <summary>
        /// Eight entries: the common six and both GeneralLeaving keys, with no OrganForm.
        /// </summary>
        public static Dictionary<string, string> StartupAssignmentUploadColumns
        {
            get
            {
                if (m_startupAssignmentUploadColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupAssignmentUploadColumns = new Dictionary<string, string>();
                    m_startupAssignmentUploadColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupAssignmentUploadColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupAssignmentUploadColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupAssignmentUploadColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupAssignmentUploadColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupAssignmentUploadColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupAssignmentUploadColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                    m_startupAssignmentUploadColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingEnd.ToString(), "ATTENDANCE_GENERAL_LEAVING_END");
                }
                return m_startupAssignmentUploadColumns;
            }
        }

        /// <summary>
        /// Eight entries: the common six, OrganForm and GeneralLeavingStart. The work time frame
        /// balance table holds the same keys and values.
        /// </summary>
        public static Dictionary<string, string> StartupOpenAccountingReportSearchColumns
        {
            get
            {
                if (m_startupOpenAccountingReportSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupOpenAccountingReportSearchColumns = new Dictionary<string, string>();
                    m_startupOpenAccountingReportSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupOpenAccountingReportSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupOpenAccountingReportSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupOpenAccountingReportSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupOpenAccountingReportSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupOpenAccountingReportSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupOpenAccountingReportSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupOpenAccountingReportSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                }
                return m_startupOpenAccountingReportSearchColumns;
            }
        }

        /// <summary>
        /// The same eight keys as the open accounting report table, built as a separate instance.
        /// </summary>
        public static Dictionary<string, string> StartupWorkTimeFrameBalanceSearchColumns
        {
            get
            {
                if (m_startupWorkTimeFrameBalanceSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupWorkTimeFrameBalanceSearchColumns = new Dictionary<string, string>();
                    m_startupWorkTimeFrameBalanceSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupWorkTimeFrameBalanceSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupWorkTimeFrameBalanceSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupWorkTimeFrameBalanceSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupWorkTimeFrameBalanceSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupWorkTimeFrameBalanceSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupWorkTimeFrameBalanceSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupWorkTimeFrameBalanceSearchColumns.Add(UserGroupSearchColumnEnum.GeneralLeavingStart.ToString(), "ATTENDANCE_GENERAL_LEAVING_START");
                }
                return m_startupWorkTimeFrameBalanceSearchColumns;
            }
        }

        /// <summary>
        /// A single entry, OrganForm, with none of the common six, so Count is 1.
        /// </summary>
        public static Dictionary<string, string> StartupPlannedHourSalesPlannerSearchColumns
        {
            get
            {
                if (m_startupPlannedHourSalesPlannerSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupPlannedHourSalesPlannerSearchColumns = new Dictionary<string, string>();
                    m_startupPlannedHourSalesPlannerSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                }
                return m_startupPlannedHourSalesPlannerSearchColumns;
            }
        }

        /// <summary>
        /// Ten entries: SelectEmployee, OrganForm, the other five common columns, Year,
        /// FromWorkDate and DelegationEmpTransfer. OrganForm is added second here rather than after
        /// the common six. Dictionary enumeration usually follows insertion order while nothing is
        /// removed, but the type does not promise any order.
        /// </summary>
        public static Dictionary<string, string> StartupEfficiencyControlSearchColumns
        {
            get
            {
                if (m_startupEfficiencyControlSearchColumns == null)
                {
                    Dictionary<string, string> displayedSearchColumns = DefaultSearchColumns;
                    m_startupEfficiencyControlSearchColumns = new Dictionary<string, string>();
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.SelectEmployee.ToString(), "OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.Name.ToString(), "TORZSADATOK_LBL_NEV");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.TAJ.ToString(), "TORZSADATOK_LBL_TAJ");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.WorkSchedule.ToString(), "TORZSADATOK_LBL_TORZSSZAM");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.DateOfBirth.ToString(), "TORZSADATOK_LBL_SZUL_IDO");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.StartWorkDate.ToString(), "TORZSADATOK_LBL_BELEPES_IDO");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.Year.ToString(), "OTOSBONTASCONTROL_LBL_EV");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.FromWorkDate.ToString(), "OTOSBONTASCONTROL_LBL_TARGYHONAPTOL");
                    m_startupEfficiencyControlSearchColumns.Add(UserGroupSearchColumnEnum.DelegationEmpTransfer.ToString(), "DELEGATION");
                }
                return m_startupEfficiencyControlSearchColumns;
            }
        }

        /// <summary>
        /// A single entry, OrganForm, as in the planned hour table. Unlike every other startup
        /// getter it does not read DefaultSearchColumns first, so reading only this property leaves
        /// the master table unbuilt.
        /// </summary>
        public static Dictionary<string, string> StartupLotteryShopSearchColumns
        {
            get
            {
                if (m_startupLotteryShopSearchColumns == null)
                {
                    m_startupLotteryShopSearchColumns = new Dictionary<string, string>();
                    m_startupLotteryShopSearchColumns.Add(UserGroupSearchColumnEnum.OrganForm.ToString(), "OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG");
                }
                return m_startupLotteryShopSearchColumns;
            }
        }

        /// <summary>
        /// Wraps an existing DAL row. It checks the three arguments, stores them, and builds a
        /// UserGroup wrapper when the row has a group. A null argument raises BLLException naming
        /// that parameter before any field is assigned.
        /// </summary>
        public UserGroupSearchColumn(NHibernate.ISession session, VtpUserGroupSearchColumn searchColumn, VTPCultureInfo culture)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }
            if (searchColumn == null)
            {
                throw new BLLException("VtpUserGroupSearchColumn 'searchColumn' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }
            m_session = session;
            m_searchColumn = searchColumn;
            m_culture = culture;
            // Read through the row's VtpUserGroup property. When the row has no group, m_userGroup
            // stays null and the UserGroup getter returns null.
            VtpUserGroup vtpUserGroup = searchColumn.VtpUserGroup;
            if (vtpUserGroup != null)
            {
                // A fresh wrapper is created on every construction and given this object's session
                // and culture. Two instances over rows of the same group therefore hold separate
                // wrapper objects.
                m_userGroup = new UserGroup(m_session, vtpUserGroup, m_culture);
            }
        }

        /// <summary>
        /// Keeps both sides of the link in step. The setter points the DAL row at the group's DAL
        /// object and registers this object in the group's SearchColumnList.
        /// </summary>
        public UserGroup UserGroup
        {
            get { return m_userGroup; }
            set
            {
                if (value != null)
                {
                    // The DAL side is written first, so the row refers to the new group before the
                    // in-memory list is touched.
                    m_searchColumn.VtpUserGroup = value.GetDalUserGroup();
                    // The Contains check prevents a duplicate entry when the same group is
                    // assigned twice in a row: setting g and then g again leaves g's list holding
                    // this object once.
                    if (!value.SearchColumnList.Contains(this))
                    {
                        value.SearchColumnList.Add(this);
                    }
                }
                else
                {
                    // Clearing only nulls the DAL reference here and the cached wrapper below. The
                    // previous group's SearchColumnList is not changed, so this object stays in
                    // that list.
                    this.m_searchColumn.VtpUserGroup = null;
                }
                // Assigned after both branches, so the getter returns exactly what was last set,
                // including null.
                m_userGroup = value;
            }
        }

        /// <summary>
        /// Passes straight through to the row's SearchTitle with nothing cached here, so a value
        /// set through either side shows at once through the other.
        /// </summary>
        public string SearchTitle
        {
            get { return m_searchColumn.SearchTitle; }
            set { m_searchColumn.SearchTitle = value; }
        }

        /// <summary>
        /// The stored column list as one comma-separated string. Columns reads and writes the same
        /// row value in split form, so anything written here has to follow the same comma format.
        /// </summary>
        public string SearchColumns
        {
            get { return m_searchColumn.SearchColumns; }
            set { m_searchColumn.SearchColumns = value; }
        }

        /// <summary>
        /// Returns the wrapped row object itself. Changes made through the returned reference are
        /// the same ones SearchTitle, SearchColumns and Columns then see.
        /// </summary>
        public VtpUserGroupSearchColumn GetDalUserGroupSearchColumn()
        {
            return m_searchColumn;
        }

        /// <summary>
        /// Split view of SearchColumns: the getter splits the stored string on commas and the
        /// setter joins a collection back with commas. For example, {"Name", "Year"} is stored as
        /// "Name,Year" and read back as those same two keys.
        /// </summary>
        public ICollection<string> Columns
        {
            get
            {
                // Empty or whitespace-only storage counts as no stored choice. For example, " "
                // trims to "", and the getter then returns the nine keys of
                // StartupAttendanceSearchColumns, whichever table the stored list was first taken
                // from.
                if (m_searchColumn.SearchColumns.Trim() == "")
                    return StartupAttendanceSearchColumns.Keys;
                // Pieces are neither trimmed nor checked against any table: "Name, Year" gives
                // "Name" and " Year", and a trailing comma adds a final empty string. The result
                // is an array, whose ICollection Add and Remove throw NotSupportedException.
                return m_searchColumn.SearchColumns.Split(',');
            }
            set
            {
                // Null clears the stored list, which the getter then reports as the attendance
                // default keys.
                if (value == null)
                {
                    m_searchColumn.SearchColumns = "";
                }
                else
                {
                    // An empty collection also leaves the result as "", so it reads back exactly
                    // as null does.
                    string sResult = "";
                    foreach (string column in value)
                    {
                        // The separator is added only when something has already been written, so
                        // three items give two commas. An empty item also keeps sResult empty and
                        // suppresses the next comma: {"", "A"} is stored as "A".
                        if (sResult != "")
                            sResult = sResult + ",";
                        // Items are appended without escaping, so an item that itself contains a
                        // comma comes back as two keys on the next read.
                        sResult = sResult + column;
                    }
                    // The row is written once, after the loop, so it never holds a partly built
                    // list.
                    m_searchColumn.SearchColumns = sResult;
                }
            }
        }
    }
}
