/*
 * Holds one rule value row; RuleId and Version may be null, and ValueNumber is kept as a string.
 */
using System;

namespace VTP.DAL.DataAccessEntities.WpRule
{
    public class DAEWpRuleValues
    {
        #region Public constructors
        public DAEWpRuleValues() { }
        #endregion

        public virtual int RuleValuesId { get; set; }

        public virtual int? RuleId { get; set; }

        public virtual string ValueNumber { get; set; }

        public virtual int ModUserId { get; set; }

        public virtual int? Version { get; set; }
    }
}
