/*
 * Maps the pick of one rule value within a rule group to WP_RULE_SETTINGS, linking RULE_GROUP_ID
 * and RULE_VALUES_ID.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpRuleSettingsMap : ClassMap<WpRuleSettings>
    {
        public WpRuleSettingsMap()
        {
            Table("WP_RULE_SETTINGS");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("RULE_SETTINGS_ID");
            References(x => x.WpRuleGroup).Column("RULE_GROUP_ID");
            // Rows are saved and deleted through the rule group's settings list; the rule value's
            // own list does not cascade.
            References(x => x.WpRuleValues).Column("RULE_VALUES_ID");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
