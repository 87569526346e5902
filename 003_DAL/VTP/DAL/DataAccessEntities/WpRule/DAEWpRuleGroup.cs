/*
 * Data holder for a rule group with integer Type and Status, a validity range held as
 * ValidFrom/ValidTo strings, and a modifying user id.
 */
namespace VTP.DAL.DataAccessEntities.WpRule
{
    public class DAEWpRuleGroup
    {
        public DAEWpRuleGroup()
        {   
        }

        public virtual int RuleGroupId { get; set; }
        public virtual int Type { get; set; }
        public virtual int Status { get; set; }
        public virtual string ValidFrom { get; set; }
        public virtual string ValidTo { get; set; }
        public virtual int ModUserId { get; set; }
        /// <summary>
        /// Version and Deleted are int?, so unlike the other numeric fields they can hold null
        /// instead of zero.
        /// </summary>
        public virtual int? Version { get; set; }
        public virtual int? Deleted { get; set; }
    }
}
