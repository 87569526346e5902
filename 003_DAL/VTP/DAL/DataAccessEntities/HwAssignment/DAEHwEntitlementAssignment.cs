/*
 * Holds one entitlement assignment row: double-typed ids for itself, its entitlement and its
 * assignment, plus validity bounds kept as strings.
 */
namespace VTP.DAL.DataAccessEntities.HwAssignment
{
    public class DAEHwEntitlementAssignment
    {
        #region Properties

        public virtual double EntitlementAssignmentId { get; set; }
        public virtual double EntitlementId { get; set; }
        public virtual double AssignmentId { get; set; }
        public virtual string ValidFrom { get; set; }
        public virtual string ValidTo { get; set; }

        #endregion
    }
}
