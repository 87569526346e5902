/*
 * Holds one rule row that ties a RuleType to a form name and control name with a DefaultValue. The
 * empty constructor leaves strings null, ints 0 and Version null.
 */
namespace VTP.DAL.DataAccessEntities.WpRule
{
    using System;
    
    
    public class DAEWpRule
    {
        public DAEWpRule()
        {
        }
        
        public virtual int RuleId { get; set; }

        public virtual int RuleType { get; set; }

        public virtual string FormName { get; set; }

        public virtual string ControlName { get; set; }
        
        public virtual int ModUserId { get; set; }

        public virtual string DefaultValue { get; set; }

        public virtual Nullable<int> Version { get; set; }
    }
}
