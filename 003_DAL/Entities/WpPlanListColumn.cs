/*
 * Stores a list title and a column-list string for one work plan (WpPlan), keyed by
 * PlanListColumnId. Equality uses only that id, and the hash mixes the id with a fixed constant.
 */
using System;


namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// A WP_PLAN_LIST_COLUMN tábla leképezése
    /// </summary>
    [Serializable]
    public class WpPlanListColumn : EntityBase
    {
        /// <summary>
        /// A constant shared by every instance and XORed with the id in GetHashCode.
        /// </summary>
        private static readonly int hash = 374502442;
        private string m_list_columns;
        private string m_list_title;
        private int m_plan_list_column_id;
        private WpPlan m_wp_plan;

        /// <summary>
        /// LIST_COLUMNS
        /// </summary>
        public virtual string ListColumns
        {
            get { return m_list_columns; }
            set { m_list_columns = value; }
        }

        /// <summary>
        /// LIST_TITLE
        /// </summary>
        public virtual string ListTitle
        {
            get { return m_list_title; }
            set { m_list_title = value; }
        }

        /// <summary>
        /// PLAN_LIST_COLUMN_ID
        /// </summary>
        public virtual int PlanListColumnId
        {
            get { return m_plan_list_column_id; }
            set { m_plan_list_column_id = value; }
        }

        /// <summary>
        /// A munkaterv
        /// </summary>
        public virtual WpPlan WpPlan
        {
            get { return m_wp_plan; }
            set { m_wp_plan = value; }
        }

        /// <summary>
        /// Starts with a fresh WpPlan object rather than null, a title of one space and an empty
        /// column string.
        /// </summary>
        public WpPlanListColumn()
        {
            this.m_wp_plan = new WpPlan();
            this.m_list_title = " ";
            this.m_list_columns = "";
            this.m_plan_list_column_id = 0;
        }

        /// <summary>
        /// Runs the default constructor first, then replaces its new WpPlan with the given plan,
        /// which can be null.
        /// </summary>
        public WpPlanListColumn(WpPlan plan,
                  string list_title,
                  string list_columns,
                  int plan_list_column_id)
            : this()
        {
            this.m_wp_plan = plan;
            this.m_list_title = list_title;
            this.m_list_columns = list_columns;
            this.m_plan_list_column_id = plan_list_column_id;
        }

        #region Equals and GetHashCode implementation
        public override bool Equals(Object obj)
        {
            if (this == obj)
                return true;

            if ((obj == null) || (obj.GetType() != GetType())) return false;

            WpPlanListColumn tmp = (WpPlanListColumn)obj;
            // Compares through the virtual PlanListColumnId property rather than the field.
            return (tmp != null) && (this.PlanListColumnId == tmp.PlanListColumnId);
        }

        public override int GetHashCode()
        {
            // The constant is even, so id 0 gives 374502442 and id 1 gives 374502443.
            return WpPlanListColumn.hash ^ m_plan_list_column_id;
        }
        #endregion
    }
}
