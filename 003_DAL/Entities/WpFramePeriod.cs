/*
 * Holds one row of a frame-period table that ties a labour relation id to a rule group object over
 * a validity range held as strings. The constructor sets the integer properties to 0, the rule
 * group reference to null and the date strings to a single space; this class does not override
 * equality.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of WP_FRAME_PERIOD table
    /// </summary>
    [Serializable]
    public class WpFramePeriod : EntityBase
    {
        /// <summary>
        /// WpFramePeriod constructor
        /// </summary>
        public WpFramePeriod()
        {
            FramePeriodId = 0;
            LabourRelationId = 0;
            // The rule group stays null until assigned, so code reading its members must check for
            // null first.
            WpRuleGroup = null;
            PlanRuleGroupType = 0;
            // A single space is not a yyyyMMdd value, so parsing it fails, and in ordinal
            // comparison it sorts before any digit string.
            ValidFrom = " ";
            ValidTo = " ";
            ModUserId = 0;
            ModDate = " ";
            Deleted = 0;
        }

        /// <summary>FRAME_PERIOD_ID (key)</summary>
        public virtual int FramePeriodId { get; set; }

        /// <summary>LABOUR_RELATION_ID (JOGVISZONYBER.BER_AZON)</summary>
        public virtual int LabourRelationId { get; set; }

        /// <summary>RULE_GROUP_ID (WP_RULE_GROUP)</summary>
        public virtual WpRuleGroup WpRuleGroup { get; set; }

        /// <summary>PLAN_RULE_GROUP_TYPE</summary>
        public virtual int PlanRuleGroupType { get; set; }

        /// <summary>VALID_FROM (yyyyMMdd)</summary>
        public virtual string ValidFrom { get; set; }

        /// <summary>VALID_TO (yyyyMMdd)</summary>
        public virtual string ValidTo { get; set; }

        /// <summary>MOD_USER_ID</summary>
        public virtual int ModUserId { get; set; }

        /// <summary>MOD_DATE (yyyyMMdd)</summary>
        public virtual string ModDate { get; set; }

        /// <summary>DELETED</summary>
        public virtual int Deleted { get; set; }
    }
}
