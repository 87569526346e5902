/*
 * Persistent entity tying two WpPlan references together over a ValidFrom to ValidTo string
 * interval, with the id of the modifying user. The class defines no Equals or GetHashCode of its
 * own.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class WpPlanFromPlan : EntityBase
    {
        private int m_id;
        private WpPlan m_plan;
        private WpPlan m_wp__plan;
        private string m_valid_from;
        private string m_valid_to;
        private int m_mod_user_id;

        /// <summary>
        /// Leaves every field at its language default: Id and ModUserId are 0, and both plans and
        /// both date strings are null.
        /// </summary>
        public WpPlanFromPlan() { }

        /// <summary>
        /// Sets every field except Id, which stays 0 until it is set through the property.
        /// </summary>
        public WpPlanFromPlan(WpPlan plan_id, WpPlan wp__plan_id, string valid_from, string valid_to, int mod_user_id)
            : this()
        {
            this.m_plan = plan_id;
            this.m_wp__plan = wp__plan_id;
            this.m_valid_from = valid_from;
            this.m_valid_to = valid_to;
            this.m_mod_user_id = mod_user_id;
        }

        public virtual int Id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }

        public virtual WpPlan WpPlan
        {
            get
            {
                return this.m_plan;
            }
            set
            {
                this.m_plan = value;
            }
        }

        /// <summary>
        /// Backed by m_wp__plan, the second plan argument of the constructor; WpPlan holds the
        /// first.
        /// </summary>
        public virtual WpPlan WpPlan2
        {
            get
            {
                return this.m_wp__plan;
            }
            set
            {
                this.m_wp__plan = value;
            }
        }

        /// <summary>
        /// The dates are plain strings, and this class checks no format.
        /// </summary>
        public virtual string ValidFrom
        {
            get
            {
                return this.m_valid_from;
            }
            set
            {
                this.m_valid_from = value;
            }
        }

        public virtual string ValidTo
        {
            get
            {
                return this.m_valid_to;
            }
            set
            {
                this.m_valid_to = value;
            }
        }

        public virtual int ModUserId
        {
            get
            {
                return this.m_mod_user_id;
            }
            set
            {
                this.m_mod_user_id = value;
            }
        }

    }
}
