/*
 * Maps a rule to WP_RULE: its type, the form and control it applies to (40 characters each) and a
 * default value of up to 100 characters; the rule owns its values.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpRuleMap : ClassMap<WpRule>
    {
        public WpRuleMap()
        {
            Table("WP_RULE");
            LazyLoad();
            // This is an identity key, and 0 marks an unsaved rule.
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("RULE_ID");
            Map(x => x.RuleType).Column("RULE_TYPE");
            Map(x => x.FormName).Column("FORM_NAME").Length(40);
            Map(x => x.ControlName).Column("CONTROL_NAME").Length(40);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.DefaultValue).Column("DEFAULT_VALUE").Length(100);
            // BLL Rule adds/removes values in this list and saves only the rule (WpRuleManager.SaveRule)
            HasMany(x => x.WpRuleValuesList).KeyColumn("RULE_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
        }
    }
}
