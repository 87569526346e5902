/*
 * Entity for one WP_PLAN_BREAKBLOCK_DETAILS row. It holds a break type and payment type with from
 * and to values as strings, placed by Order under a head row, plus audit fields.
 */
using System;

namespace VTP.DAL.DataAccessEntities
{
    /// <summary>
    /// Entity class, WP_PLAN_BREAKBLOCK_DETAILS
    /// </summary>
    [Serializable]
    public class DAEWpPlanBreakBlockDetails
    {
        #region

        public virtual int Id { get; set; }
        /// <summary>
        /// A plain int key of the head row, so no object reference is loaded with it.
        /// </summary>
        public virtual int HeadId { get; set; }
        public virtual int Order { get; set; }
        public virtual string BreakType { get; set; }
        public virtual string BreakPaymentType { get; set; }
        public virtual string BreakFrom { get; set; }
        public virtual string BreakTo { get; set; }
        public virtual int Deleted { get; set; }
        public virtual int CreatedBy { get; set; }
        public virtual string CreatedDate { get; set; }
        /// <summary>
        /// ModifiedBy and DeletedBy are nullable, unlike CreatedBy. All audit dates are strings,
        /// not DateTime values.
        /// </summary>
        public virtual int? ModifiedBy { get; set; }
        public virtual string ModifiedDate { get; set; }
        public virtual int? DeletedBy { get; set; }
        public virtual string DeletedDate { get; set; }

        #endregion
    }
}
