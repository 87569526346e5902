/*
 * Holds a title and a column-list string for one WpPlan in VTPORTAL.WP_PLAN_LIST_SUMMARY_COLUMN,
 * keyed by PlanListSummaryColumnId. Equals compares only that key, and GetHashCode XORs it with a
 * fixed constant.
 */
using System;

namespace VTPortal.DAL.Entities {
    /// <summary>
    ///  This object object for NHibernate mapped table 'VTPORTAL.WP_PLAN_LIST_SUMMARY_COLUMN'.
    /// </summary>
    [Serializable]
    public class WpPlanListSummaryColumn : EntityBase {
        #region Member Variables

        private string m_list_columns;
        private string m_list_title;
        private int m_plan_list_summary_column_id;
        private WpPlan m_wp_plan;

        #endregion
        #region Public Properties

        public virtual string ListColumns {
            get { return m_list_columns; }
            set { m_list_columns = value; }
        }

        public virtual string ListTitle {
            get { return m_list_title; }
            set { m_list_title = value; }
        }

        

        public virtual int PlanListSummaryColumnId {
            get { return m_plan_list_summary_column_id; }
            set { m_plan_list_summary_column_id = value; }
        }

        

        public virtual WpPlan WpPlan {
            get { return m_wp_plan; }
            set { m_wp_plan = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a fresh WpPlan instead of leaving the reference null, so WpPlan is never null on
        /// a new instance. The four-argument constructor replaces that object with the plan passed
        /// in, which may itself be null.
        /// </summary>
        public WpPlanListSummaryColumn() {

            m_wp_plan = new WpPlan();
            m_list_title = "";
            m_list_columns = "";
            m_plan_list_summary_column_id = 0 ;

        }

        public WpPlanListSummaryColumn(
            WpPlan plan,
            string list_title,
            string list_columns,
            int plan_list_summary_column_id)
            : this() {
            m_wp_plan = plan;
            m_list_title = list_title;
            m_list_columns = list_columns;
            m_plan_list_summary_column_id = plan_list_summary_column_id;
        }

        #endregion
        #region Object member methods

        /// <summary>
        /// Equal only to an object of exactly the same runtime type with the same key; title,
        /// columns and plan are ignored.
        /// </summary>
        public override bool Equals(System.Object obj) {
         if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            WpPlanListSummaryColumn local = (WpPlanListSummaryColumn)obj;
            return
                (local != null) &&
                (this.m_plan_list_summary_column_id == local.PlanListSummaryColumnId);
        }

        public override int GetHashCode() {

            // XOR with a fixed value keeps distinct keys distinct: key 0 returns the constant
            // itself, and keys that differ in any bit give different hashes.
            return hash ^ m_plan_list_summary_column_id;
        }

        /// <summary>
        /// Static readonly, so every instance uses the same value and two instances with the same
        /// key always hash alike.
        /// </summary>
        private static readonly int hash = 391279646;

        #endregion


    }
}
