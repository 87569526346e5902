/*
 * Wraps a DAL VtpUserGroupListColumn row so callers read and write its list title and chosen
 * columns through properties that go straight through to that row. The chosen columns are stored
 * as one comma-joined string. The Columns property splits that string on read and joins it on
 * write, and a blank string stands for the default attendance column set. Two static dictionaries
 * are built once, on first access, and shared by every instance; each maps column enum names to a
 * paired string. The three-argument constructor needs a session, the row and a culture, and wraps
 * the row's user group, if it has one, in a UserGroup whose ListColumnList the UserGroup setter
 * keeps in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using NHibernate;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Felhasználói csoport oszlopok osztály
    /// </summary>
    [Serializable]
    public class UserGroupListColumn
    {
        #region Static fields

        /// <summary>
        /// Alapilag figyelembevett jelenléti ívhez tartozó oszlopok
        /// </summary>
        private static Dictionary<string, string> m_defaultAttendanceListColumns;

        /// <summary>
        /// Alapilag figyelembevett jelenléti ívhez tartozó oszlopok
        /// </summary>
        private static Dictionary<string, string> m_defaultAttendanceCorrectionListColumns;

        #endregion Static fields

        #region Private fields

        /// <summary>
        /// Nyelvi kultúra objektum
        /// </summary>
        private VTPCultureInfo m_culture;

        /// <summary>
        /// NHIbernate ISession
        /// </summary>
        private ISession m_session;

        /// <summary>
        /// Felhasználói csoport oszlop objektum
        /// </summary>
        private VtpUserGroupListColumn m_listColumn;

        /// <summary>
        /// Felhasználói csoport objektum
        /// </summary>
        private UserGroup m_userGroup;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Üres UserGroupListColumn konstruktor
        /// </summary>
        public UserGroupListColumn()
        {

        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Alapilag figyelembevett jelenléti ívhez tartozó oszlopok
        /// </summary>
        public static Dictionary<string, string> DefaultAttendanceListColumns
        {
            // Built lazily on the first read and kept in a static field, so every instance and
            // every later call gets the same Dictionary object. A caller that changes it changes
            // the defaults for all users of this class.
            get 
            {
                if (m_defaultAttendanceListColumns == null)
                {
                    // Keys are UserGroupListColumnEnum member names from ToString, the same form
                    // the comma-joined ListColumns string holds, so Columns can return these keys
                    // unchanged when no columns are stored. Add throws ArgumentException if a key
                    // is added twice, so each enum member may appear here only once.
                    m_defaultAttendanceListColumns = new Dictionary<string, string>();
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.NumberOfHoursChartoff.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_DIFFERENCE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.CafeteriaBalance.ToString(),
                        "HOLIDAY_HISTORY_BERAZON");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Shift.ToString(),
                        "ATTENDANCE_REGISTER_BTN_FRAME");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Schedule.ToString(),
                        "ATTENDANCE_REGISTER_BTN_MODEL");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Day.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_DATE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.WeekDay.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.DayType.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Arrive.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Leave.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.PlannedArrive.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE_PLANNED");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.PlannedLeave.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE_PLANNED");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Absence.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Worktime_break.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_BREAK");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.WorkingHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_HOURS");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.OvertimeType.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_TYPE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.OvertimeHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.SpecialMinistrationBegin.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_BEGIN");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.SpecialMinistrationFinish.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_FINISH");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.SpecialMinistrationHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_HOURS");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.StandByHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_HOURS");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.DeductedHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_PLANNED_HOURS");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.DutyBegin.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_BEGIN");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.DutyFinish.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_FINISH");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.DutyHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_HOURS");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.DutyType.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_TYPE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.ServiceFilling.ToString(),
                        "OTOSBONTASCONTROL_LBL_KOLTSEGHELY");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Plant.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_PLANT");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.WageDeduction.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.WageDeductionType.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION_TYPE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Status.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_STATUS");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.SignedByParent.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_FLAG_SIGNED");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.SupervisorComment.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_COMMENT");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.Name.ToString(),
                        "TORZSADATOK_LBL_NEV");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.LegalRelationShipStart.ToString(),
                        "LEGAL_RELATIONSHIP_HIRE_DATE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.LegalRelationShipEnd.ToString(),
                        "LEGAL_RELATIONSHIP_LEAVE_DATE");
                    m_defaultAttendanceListColumns.Add(UserGroupListColumnEnum.OverWrite.ToString(),
                        "OVERWRITE");
                }
                // Every call after the first returns the cached instance without rebuilding it.
                return m_defaultAttendanceListColumns;
            }
        }

        /// <summary>
        /// Alapilag figyelembevett bérkorrekciós ívhez tartozó oszlopok
        /// </summary>
        public static Dictionary<string, string> DefaultAttendanceCorrectionListColumns
        {
            // Follows the same lazy, shared pattern as DefaultAttendanceListColumns with a shorter
            // set. It drops the shift, schedule, stand-by, special-ministration, duty, service,
            // plant, wage, signed, legal-relationship and overwrite entries, and it adds
            // TransferredToWage_TF and Correction.
            get
            {
                if (m_defaultAttendanceCorrectionListColumns == null)
                {
                    m_defaultAttendanceCorrectionListColumns = new Dictionary<string, string>();
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.Name.ToString(),
                        "TORZSADATOK_LBL_NEV");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.CafeteriaBalance.ToString(),
                        "HOLIDAY_HISTORY_BERAZON");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.Day.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_DATE");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.WeekDay.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.DayType.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.PlannedArrive.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE_PLANNED");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.PlannedLeave.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE_PLANNED");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.Arrive.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.Leave.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.Absence.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.Worktime_break.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_BREAK");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.DeductedHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_PLANNED_HOURS");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.WorkingHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_HOURS");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.OvertimeType.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_TYPE");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.OvertimeHours.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.SupervisorComment.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_COMMENT");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.TransferredToWage_TF.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.Status.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_STATUS");
                    m_defaultAttendanceCorrectionListColumns.Add(UserGroupListColumnEnum.Correction.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION");
                }
                return m_defaultAttendanceCorrectionListColumns;
            }
        }

        #endregion Public properties

        #region Constructors

        /// <summary>
        /// Felhasználói csoport oszlop konstruktor
        /// </summary>
        /// <param name="session">NHibernate ISession</param>
        /// <param name="listColumn">Felhasználói csoport oszlop objektum</param>
        /// <param name="culture">Nyelvi kultúra</param>
        public UserGroupListColumn(ISession session, VtpUserGroupListColumn listColumn, VTPCultureInfo culture)
        {
            // All three arguments are checked before any field is set, so a BLLException leaves no
            // half-built object, and its message names the null argument.
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }

            if (listColumn == null)
            {
                throw new BLLException("VtpUserGroupListColumn 'listColumn' is null in CTOR parameter!");
            }
            
            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            // Nyelvi kultúra beállítása
            m_session = session;
            // The DAL row is held by reference: ListTitle, ListColumns and Columns read and write
            // it directly, and GetDalUserGroupListColumn hands back this same object.
            m_listColumn = listColumn;
            m_culture = culture;

            // Jogcsoport
            VtpUserGroup dalUserGroup = listColumn.VtpUserGroup;

            // A row with no VtpUserGroup leaves m_userGroup null, so the UserGroup getter returns
            // null for it.
            if (dalUserGroup != null)
            {
                // Wraps the row's DAL group in a new UserGroup built with the same session and
                // culture; each constructor call makes its own UserGroup instance.
                m_userGroup = new UserGroup(m_session, dalUserGroup, m_culture);
            }
        }

        #endregion Constructors

        #region Public properties

        /// <summary> Jogcsoport </summary>
        public UserGroup UserGroup
        {
            get { return m_userGroup; }
            set
            {
                // Clearing only unlinks the DAL row from its group here; m_userGroup is set to
                // null at the end of the setter.
                if (value == null)
                {
                    m_listColumn.VtpUserGroup = null;
                }
                else
                {
                    // Both sides of the link are set: the DAL row points at the group's DAL
                    // object, and this wrapper is placed in the group's ListColumnList.
                    m_listColumn.VtpUserGroup = value.GetDalUserGroup();

                    // The Contains check stops a repeated assignment of the same group from adding
                    // this column to its list a second time.
                    if (!value.ListColumnList.Contains(this))
                    {
                        value.ListColumnList.Add(this);
                    }
                }

                // Stored last, after the DAL row and the group's list have been updated.
                m_userGroup = value;
            }
        }

        /// <summary> Listafej </summary>
        public string ListTitle
        {
            // Pass-through to the DAL row, with no value cached in this wrapper.
            get { return m_listColumn.ListTitle; }
            set
            {
                m_listColumn.ListTitle = value;
            }
        }

        /// <summary> Listaoszlopok </summary>
        public string ListColumns
        {
            // Raw comma-joined form of Columns. Setting it here skips the joining done by the
            // Columns setter, so the caller must supply the commas.
            get { return m_listColumn.ListColumns; }
            set
            {
                m_listColumn.ListColumns = value;
            }
        }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// DAL-os Felhasználói csoport oszlop objektum lekérdezése
        /// </summary>
        /// <returns>DAL-os Felhasználói csoport oszlop objektum</returns>
        public VtpUserGroupListColumn GetDalUserGroupListColumn()
        {
            // Returns the wrapped instance itself, so changes made through this wrapper's setters
            // already show on it.
            return m_listColumn;
        }

        /// <summary>
        /// Listába jelölt oszlopok
        /// </summary>
        public ICollection<string> Columns
        {
            get
            {
                // Whitespace-only text counts as empty: "   " gives the default attendance keys.
                if (m_listColumn.ListColumns.Trim() == "")
                {
                    // Falls back only to the attendance defaults, never to
                    // DefaultAttendanceCorrectionListColumns. The returned KeyCollection is live
                    // and read-only, so calling Add on it throws NotSupportedException.
                    return DefaultAttendanceListColumns.Keys;
                }
                else
                {
                    // Splits on commas with no trimming and no removal of empty entries: "Day,
                    // Arrive," yields "Day", " Arrive" and "". The string[] result is fixed-size,
                    // so calling Add on the returned collection throws NotSupportedException.
                    return m_listColumn.ListColumns.Split(new Char[] { ',' });
                }
            }
            set
            {
                // Null stores an empty string, which makes the getter return the default
                // attendance keys.
                if (value == null)
                {
                    m_listColumn.ListColumns = "";
                }
                else
                {
                    // A comma is added only between items. For {"Day","Arrive","Leave"} the string
                    // grows to "Day", then "Day,Arrive", then "Day,Arrive,Leave". An empty
                    // collection leaves "", so it also reads back as the defaults.
                    string listColumns = "";

                    foreach (string column in value)
                    {
                        if (listColumns != "")
                        {
                            listColumns += ",";
                        }

                        // Items are appended as given. An item that contains a comma reads back as
                        // two columns once the getter splits the string.
                        listColumns += column;
                    }

                    // Written once after the loop, so the DAL row receives only the finished
                    // string.
                    m_listColumn.ListColumns = listColumns;
                }
            }
        }
        #endregion Public methods
    }
}
