/*
 * Data-access shape of a frame period carrying a labour relation id and a rule group id, with
 * ValidFrom, ValidTo and the modification date as strings and Deleted as an integer flag.
 */
namespace VTP.DAL.DataAccessEntities.WpFramePeriod
{
    public class DAEWpFramePeriod
    {
        public virtual int FramePeriodId { get; set; }

        public virtual int LabourRelationId { get; set; }

        public virtual int RuleGroupId { get; set; }

        public virtual int PlanRuleGroupType { get; set; }

        public virtual string ValidFrom { get; set; }

        public virtual string ValidTo { get; set; }

        public virtual int ModUserId { get; set; }

        public virtual string ModDate { get; set; }

        public virtual int Deleted { get; set; }
    }
}
