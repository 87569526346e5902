/*
 * Serializable record that links a plan to a legal relationship by their ids, together with the id
 * of the modifying user and an optional version.
 */
#region using directives

using System;

#endregion

namespace VTP.DAL.DataAccessEntities.WpPlanEmployee
{
    [Serializable]
    public class DAEWpPlanLegalRelationship
    {
        public virtual int PlanLegalRelationshipId { get; set; }
        public virtual int PlanId { get; set; }
        public virtual int LegalRelationshipId { get; set; }
        public virtual int ModUserId { get; set; }
        public virtual int? Version { get; set; }

    }
}
