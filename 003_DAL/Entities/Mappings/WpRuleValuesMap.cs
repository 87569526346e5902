/*
 * Maps one value of a rule to WP_RULE_VALUES, held as a string of up to 100 characters, with
 * per-language texts that cascade with it.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpRuleValuesMap : ClassMap<WpRuleValues>
    {
        public WpRuleValuesMap()
        {
            Table("WP_RULE_VALUES");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("RULE_VALUES_ID");
            References(x => x.WpRule).Column("RULE_ID");
            Map(x => x.ValueNumber).Column("VALUE_NUMBER").Length(100);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            // Settings that pick this value are only read here; they are saved through their rule
            // group.
            HasMany(x => x.WpRuleSettingsList).KeyColumn("RULE_VALUES_ID").Inverse().LazyLoad().AsBag();
            HasMany(x => x.WpRuleValuesTextList).KeyColumn("RULE_VALUES_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
        }
    }
}
