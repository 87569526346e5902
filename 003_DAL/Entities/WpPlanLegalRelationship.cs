/*
 * Holds one row linking a plan object to a legal relationship id, with the modifying user and an
 * optional version. Integer properties start at 0, and the plan and version start at null.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of WP_PLAN_LEGAL_RELATIONSHIP table
    /// </summary>
    [Serializable]
    public class WpPlanLegalRelationship : EntityBase
    {
        /// <summary>
        /// WpPlanLegalRelationship constructor
        /// </summary>
        public WpPlanLegalRelationship()
        {
            Id = 0;
            // The plan reference stays null until set, so reading its members needs a null check.
            WpPlan = null;
            LegalRelationshipId = 0;
            ModUserId = 0;
            // Version is nullable and starts as null, so an unset version is distinct from version
            // 0.
            Version = null;
        }

        /// <summary>PLAN_LEGAL_RELATIONSHIP_ID (key)</summary>
        public virtual int Id { get; set; }

        /// <summary>PLAN_ID (WP_PLAN.PLAN_ID)</summary>
        public virtual WpPlan WpPlan { get; set; }

        /// <summary>LEGAL_RELATIONSHIP_ID (JOGVISZONYBER.BER_AZON)</summary>
        public virtual int LegalRelationshipId { get; set; }

        /// <summary>MOD_USER_ID</summary>
        public virtual int ModUserId { get; set; }

        /// <summary>VERSION</summary>
        public virtual int? Version { get; set; }
    }
}
