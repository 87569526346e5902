/*
 * Wraps a WpPlanListSummaryColumn record that holds a list title and a comma-separated list of
 * summary column keys for a Plan. Two static, lazily built dictionaries map column keys to
 * resource key strings: the default set, used when the stored list is blank, and a larger set that
 * adds Ugyeletes and Keszenletes. Columns converts the stored text to a collection and back. The
 * Plan property updates both the DAL record and the business Plan's ListColumnSummaryList. The
 * data constructors reject null arguments with BLLException, but the parameterless and Plan
 * constructors leave the wrapped record null, so any record-backed member then throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using NHibernate;
using VTPortal.Common.Extensions;
using System.Collections;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.BLL.Exceptions;
using Resources;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class PlanListSummaryColumn
    {
        /// <summary>
        /// Built on first access and then shared by every instance.
        /// </summary>
        private static Dictionary<string, string> m_defaultPlanListSummaryColumns;
        private static Dictionary<string, string> m_allPlanListSummaryColumns;

        private VTPCultureInfo m_culture;
        private ISession m_session;
        private WpPlanListSummaryColumn m_listColumn;
        private Plan m_plan;
        
        /// <summary>
        /// Leaves m_listColumn null, so every property backed by the record throws
        /// NullReferenceException on this instance.
        /// </summary>
        public PlanListSummaryColumn()
        {

        }

        public static Dictionary<string, string> DefaultPlanListSummaryColumns
        {
            get
            {
                // Filled once, on first read. Later reads return the same instance, so a caller
                // that modifies it changes it for everyone. Keys are PlanSummaryColumnEnum member
                // names as text, so stored ListColumns entries must use the same spelling.
                if (m_defaultPlanListSummaryColumns == null)
                {
                    m_defaultPlanListSummaryColumns = new Dictionary<string, string>();
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Day.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.ShiftCode.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.X.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.StartTime.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.EndTime.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Hefo.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Haho.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Neem.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Ejsz.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Pzs.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.St.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Su.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A50.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A55.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A60.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A65.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A70.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A75.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_defaultPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A80.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    // "Z" is added with an empty value. Because it is a key, it is also part of
                    // the default column list that Columns returns for a blank record.
                    m_defaultPlanListSummaryColumns.Add("Z", "");
                }
                return m_defaultPlanListSummaryColumns;
            }
        }

        public static Dictionary<string, string> AllPlanListSummaryColumns
        {
            get
            {
                if (m_allPlanListSummaryColumns == null)
                {
                    // Same keys as the default set, plus Ugyeletes and Keszenletes with their own
                    // resource keys, added before "Z". Add throws on a duplicate key, so each enum
                    // name may appear only once.
                    m_allPlanListSummaryColumns = new Dictionary<string, string>();
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Day.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.ShiftCode.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.X.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.StartTime.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.EndTime.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Hefo.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Haho.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Neem.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Ejsz.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Pzs.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.St.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Su.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A50.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A55.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A60.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A65.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A70.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A75.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.A80.ToString(),
                        "ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Ugyeletes.ToString(), "ATTENDANCE_TEMPLATE_DETAIL_ONDUTY");
                    m_allPlanListSummaryColumns.Add(PlanSummaryColumnEnum.Keszenletes.ToString(), "ATTENDANCE_TEMPLATE_DETAIL_STANDBY");
                    m_allPlanListSummaryColumns.Add("Z", "");
                }
                return m_allPlanListSummaryColumns;
            }
        }

        /// <summary>
        /// CTOR
        /// </summary>
        public PlanListSummaryColumn(WpPlanListSummaryColumn listColumn, VTPCultureInfo culture)
        {
            // Both arguments are required. This form leaves m_session null.
            if (listColumn == null)
            {
                throw new BLLException(
                    "WpPlanListSummaryColumn 'listColumn' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException(
                    "VTPCultureInfo 'culture' is null in CTOR parameter!");
            }
            m_listColumn = listColumn;
            m_culture = culture;
        }


        /// <summary>
        /// CTOR
        /// </summary>
        public PlanListSummaryColumn(ISession session, WpPlanListSummaryColumn listColumn, VTPCultureInfo culture)
        {
            // The same checks as the two-argument constructor, plus a required session, checked
            // first.
            if (session == null)
            {
                throw new BLLException(
                    "ISession 'session' is null in CTOR parameter!");
            }
            if (listColumn == null)
            {
                throw new BLLException(
                    "WpPlanListSummaryColumn 'listColumn' is null in CTOR parameter!");
            }
            if (culture == null)
            {
                throw new BLLException(
                    "VTPCultureInfo 'culture' is null in CTOR parameter!");
            }
            m_session = session;
            m_listColumn = listColumn;
            m_culture = culture;
        }

        /// <summary>
        /// CTOR
        /// </summary>
        public PlanListSummaryColumn(Plan plan)
        {
        }


        public Plan Plan
        {
            get { return m_plan; }
            set
            {
                // Setting null clears the record's WpPlan but does not remove this object from the
                // previous Plan's ListColumnSummaryList.
                if (value == null)
                {
                    m_listColumn.WpPlan = null;
                }
                else
                {
                    // Uses the Plan's DAL object, so the record points at the same WpPlan that the
                    // Plan wraps.
                    m_listColumn.WpPlan = value.GetDalObject();
                    // Contains compares with Equals, which this class does not override, so only
                    // this same instance counts as already present. Assigning the same Plan twice
                    // therefore adds it once.
                    if (!value.ListColumnSummaryList.Contains(this))
                    {
                        value.ListColumnSummaryList.Add(this);
                    }
                }
                // Assigned last, after the record and the plan's list have been updated.
                m_plan = value;
            }
        }

        public String ListTitle
        {
            get { return m_listColumn.ListTitle; }
            set { m_listColumn.ListTitle = value; }
        }

        public String ListColumns
        {
            get { return m_listColumn.ListColumns; }
            set { m_listColumn.ListColumns = value; }
        }

        public WpPlanListSummaryColumn GetWpPlanListSummaryColumn()
        {
            return m_listColumn;
        }

        public ICollection<string> Columns
        {
            get
            {
                // A blank or whitespace-only stored list means the default column set. A null
                // ListColumns makes Trim throw.
                if (m_listColumn.ListColumns.Trim() == "")
                {
                    // Returns the shared dictionary's live key collection, not a copy.
                    return DefaultPlanListSummaryColumns.Keys;
                }
                else
                {
                    // Split returns a string array. It implements ICollection<string> but is
                    // fixed-size, so Add or Remove on the result throws NotSupportedException.
                    // Spaces around commas are kept: "Day, St" gives "Day" and " St".
                    return m_listColumn.ListColumns.Split(',');
                }
            }
            set
            {
                if (value == null)
                {
                    // Stores an empty string, which the getter reads back as the default set.
                    m_listColumn.ListColumns = "";
                }
                else
                {
                    // Joins with commas and no separator at either end: {"Day","St"} becomes
                    // "Day,St". An empty leading item adds no comma, so {"", "Day"} becomes "Day".
                    // An empty collection stores "", which again reads back as the defaults.
                    string list = "";
                    foreach (string s in value)
                    {
                        if (list != "")
                        {
                            list += ",";
                        }
                        list += s;
                    }
                    m_listColumn.ListColumns = list;
                }
            }
        }

    }
}
