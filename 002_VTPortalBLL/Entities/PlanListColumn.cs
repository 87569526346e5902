/*
 * Wraps one stored plan column list, whose ListColumns text is a comma-separated list of column
 * names, and links it to a plan. Two static tables map each known column name to the resource key
 * of its header. One holds the default set used when the stored list is blank; the other holds the
 * full set, which adds the on-duty, stand-by and first and second overtime columns. Columns
 * converts between the stored text and a collection of names in both directions. The Plan setter
 * keeps the data-layer link and the plan's own column list in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class PlanListColumn
    {
        #region members

        VTPCultureInfo m_culture;
        NHibernate.ISession m_session;
        WpPlanListColumn m_listColumn;
        /// <summary>
        /// Set only by the Plan setter. An instance built from a data-layer column alone returns
        /// null from Plan, even if that column already points to a plan.
        /// </summary>
        VTPortal.BLL.Entities.Zalrefen.Plan m_plan;

        #endregion

        #region properties
        /// <summary>
        /// Both tables are static, so they are built once per process on first read and shared by
        /// every instance.
        /// </summary>
        static Dictionary<string, string> m_defaultPlanListColumns;
        static Dictionary<string, string> m_allPlanListColumns;

        /// <summary>
        /// Default public constructor
        /// </summary>
        public PlanListColumn()
        {
        }

        /// <summary>
        /// Key->column's acronim 
        /// Value->columns's resource key
        /// </summary>
        public static Dictionary<string, string> DefaultPlanListColumns
        {
            get
            {
                // Keys are PlanListColumnEnum names, so Dictionary.Add would throw if two entries
                // used the same name. Values need not be unique: six overtime columns share one
                // header key, and DayType and DayTypeName share another. The default set has 19
                // columns.
                if (m_defaultPlanListColumns == null)
                {
                    m_defaultPlanListColumns = new Dictionary<string, string>();
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.Day.ToString(), "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.ShortDayName.ToString(), "ATTENDANCE_TEMPLATE_DETAIL_SHORT_DAY_NAME");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.DayType.ToString(), "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.Arrive.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.Leave.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.PlannedArrive.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE_PLANNED");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.PlannedLeave.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE_PLANNED");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.Absence.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.WorkTimeBreak.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_BREAK");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.WorkingHours.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_HOURS");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.OvertimeType.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_TYPE");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.OvertimeRest50.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.OvertimeRest100.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.OvertimePay50.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.OvertimePay100.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.OvertimeReward.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.BenefitEntitlements.ToString(), "ATTENDANCE_TEMPLATE_DETAIL_BENEFIT_ENTITLEMENTS");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.DayTypeName.ToString(), "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE");
                    m_defaultPlanListColumns.Add(PlanListColumnEnum.NormalOvertimeReward.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                }
                return m_defaultPlanListColumns;
            }
        }

        public static Dictionary<string, string> AllPlanListColumns
        {
            get
            {                
                // The full set is the 19 default columns plus FirstOvertime, SecondOvertime,
                // OnDuty and StandBy, 23 in all.
                if (m_allPlanListColumns == null)
                {
                    m_allPlanListColumns = new Dictionary<string, string>();
                    m_allPlanListColumns.Add(PlanListColumnEnum.Day.ToString(), "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListColumns.Add(PlanListColumnEnum.ShortDayName.ToString(), "ATTENDANCE_TEMPLATE_DETAIL_SHORT_DAY_NAME");
                    m_allPlanListColumns.Add(PlanListColumnEnum.DayType.ToString(), "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE");
                    m_allPlanListColumns.Add(PlanListColumnEnum.Arrive.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE");
                    m_allPlanListColumns.Add(PlanListColumnEnum.Leave.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE");
                    m_allPlanListColumns.Add(PlanListColumnEnum.PlannedArrive.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE_PLANNED");
                    m_allPlanListColumns.Add(PlanListColumnEnum.PlannedLeave.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE_PLANNED");
                    m_allPlanListColumns.Add(PlanListColumnEnum.Absence.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE");
                    m_allPlanListColumns.Add(PlanListColumnEnum.WorkTimeBreak.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_BREAK");
                    m_allPlanListColumns.Add(PlanListColumnEnum.WorkingHours.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_HOURS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.OvertimeType.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_TYPE");
                    m_allPlanListColumns.Add(PlanListColumnEnum.OvertimeRest50.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.OvertimeRest100.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.OvertimePay50.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.OvertimePay100.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.OvertimeReward.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.BenefitEntitlements.ToString(), "ATTENDANCE_TEMPLATE_DETAIL_BENEFIT_ENTITLEMENTS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.FirstOvertime.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.SecondOvertime.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                    m_allPlanListColumns.Add(PlanListColumnEnum.DayTypeName.ToString(), "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE");
                    m_allPlanListColumns.Add(PlanListColumnEnum.OnDuty.ToString(), "ATTENDANCE_TEMPLATE_DETAIL_ONDUTY");
                    m_allPlanListColumns.Add(PlanListColumnEnum.StandBy.ToString(), "ATTENDANCE_TEMPLATE_DETAIL_STANDBY");
                    m_allPlanListColumns.Add(PlanListColumnEnum.NormalOvertimeReward.ToString(), "ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS");
                }
                return m_allPlanListColumns;
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="PlanListColumn"/> with the given <see cref="WpPlanListColumn"/>
        /// </summary>
        /// <param name="listColumn">a <see cref="WpPlanListColumn"/> that declares the column list for a template or a register</param>
        /// <param name="culture">a <see cref="VTPCultureInfo"/> representing the culture which the plan creation has been initialized with so resource strings can be accessed from different DBs</param>
        public PlanListColumn(WpPlanListColumn listColumn, VTPCultureInfo culture)
        {
            // Null arguments are rejected with a BLLException naming the parameter, so every
            // instance built this way has a column record and a culture.
            if (listColumn == null)
            {
                throw new BLLException("WpPlanListColumn 'listColumn' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            m_listColumn = listColumn;
            m_culture = culture;

            WpPlan wrapper = listColumn.WpPlan;
        }

        /// <summary>
        /// Same checks as the two-argument constructor, with the session also required to be
        /// non-null.
        /// </summary>
        public PlanListColumn(NHibernate.ISession session, WpPlanListColumn listColumn, VTPCultureInfo culture)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }
            if (listColumn == null)
            {
                throw new BLLException("WpPlanListColumn 'listColumn' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            m_listColumn = listColumn;
            m_culture = culture;
            WpPlan wrapper = listColumn.WpPlan;

        }

        public PlanListColumn(Zalrefen.Plan plan)
        {
        }

        public Zalrefen.Plan Plan
        {
            set
            {
                // Clearing the plan detaches the column record from any plan, but it does not
                // remove this column from the previous plan's ListColumnList.
                if (value == null)
                {
                    m_listColumn.WpPlan = null;
                }
                else
                {
                    // Links the data-layer record to the plan's data object and adds this column
                    // to the plan's list. The Contains check means that assigning the same plan
                    // again does not add a second entry.
                    m_listColumn.WpPlan = value.GetDalObject();
                    if (!value.ListColumnList.Contains(this))
                    {
                        value.ListColumnList.Add(this);
                    }
                }

                // Cached after the data-layer link is updated, so Plan returns exactly the object
                // last assigned, including null.
                m_plan = value;
            }
            get
            {
                return this.m_plan;
            }
        }

        public string ListTitle
        {
            set
            {
                m_listColumn.ListTitle = value;
            }
            get
            {
                return m_listColumn.ListTitle;
            }
        }

        /// <summary>
        /// Raw comma-separated text. Columns below is the parsed view of the same field, so setting
        /// either one changes both.
        /// </summary>
        public string ListColumns
        {
            set
            {
                m_listColumn.ListColumns = value;
            }
            get
            {
                return m_listColumn.ListColumns;
            }
        }
        #region wrapping

        /// <summary>
        /// Returns the appropriate <see cref="WpPlanListColumn"/> behind the actual<see cref="PlanListColumn"/>
        /// </summary>
        public WpPlanListColumn GetWpPlanListColumn()
        {
            // Returns the same record instance this wrapper edits, so changes made through it show
            // in these properties.
            return m_listColumn;
        }

        #endregion wrapping

        /// <summary>
        /// The enums of the planned columns.
        /// </summary>
      public ICollection<string> Columns
        {
            get
            {
                // A blank or whitespace-only stored list falls back to the keys of the shared
                // default table, which is the live key collection of the static dictionary.
                if (m_listColumn.ListColumns.Trim() == "")
                    return DefaultPlanListColumns.Keys;

                // Otherwise the text is split on commas without trimming. "Day,Arrive" gives two
                // names, while "Day, Arrive" gives "Day" and " Arrive". The result is a fixed-size
                // array.
                return m_listColumn.ListColumns.Split(new char[] { ',' });
            }
            set
            {
                // Null stores an empty string, which the getter reads back as the default columns.
                if (value == null)
                    m_listColumn.ListColumns = "";
                else
                {
                    // Names are joined with commas and no spaces, so {Day, Leave} is stored as
                    // "Day,Leave" and splits back into the same two names. An empty collection
                    // also stores an empty string and so reads back as the defaults.
                    string ret = "";
                    foreach (string val in value)
                    {
                        if (ret != "")
                            ret += ",";
                        ret += val;
                    }

                    m_listColumn.ListColumns = ret;
                }
            }
        }

        #endregion
    }
}
