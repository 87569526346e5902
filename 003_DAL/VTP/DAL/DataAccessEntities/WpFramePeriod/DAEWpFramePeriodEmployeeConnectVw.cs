/*
 * Plain virtual properties for one row that links an employee to a frame period and rule group.
 * ValidFrom, ValidTo and ModDate are strings, Deleted is an int, and Text comes with its
 * LanguageId. The class contains no logic, no defaults and no equality override.
 */
namespace VTP.DAL.DataAccessEntities.WpFramePeriod
{

    /// <summary>
    /// Doglgozóhoz rendelt növ.csop összekötő nézet mapping objektuma
    /// </summary>
    public class DAEWpFramePeriodEmployeeConnectVw
    {
        public virtual int FramePeriodId { get; set; }

        public virtual int EmplId { get; set; }

        public virtual string EmplName { get; set; }

        public virtual string Torzssz { get; set; }

        public virtual int RuleGroupId { get; set; }

        public virtual int PlanRuleGroupType { get; set; }

        public virtual string ValidFrom { get; set; }

        public virtual string ValidTo { get; set; }

        public virtual int ModUserId { get; set; }

        public virtual string ModDate { get; set; }

        public virtual int Deleted { get; set; }

        public virtual string Text { get; set; }

        public virtual int LanguageId { get; set; }
    }
}
