/*
 * Links a rule group to rule values; Version is nullable and starts as null.
 */
namespace VTP.DAL.DataAccessEntities.WpRule
{
	public class DAEWpRuleSettings
	{
		public virtual int RuleSettingsId { get; set; }
		public virtual int RuleGroupId { get; set; }
		public virtual int RuleValuesId { get; set; }
		public virtual int ModUserId { get; set; }
		public virtual int? Version { get; set; }
	}
}
