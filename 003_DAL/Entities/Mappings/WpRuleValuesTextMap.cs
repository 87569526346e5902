/*
 * Maps a rule value's text in one language to WP_RULE_VALUES_TEXT, up to 250 characters.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpRuleValuesTextMap : ClassMap<WpRuleValuesText>
    {
        public WpRuleValuesTextMap()
        {
            Table("WP_RULE_VALUES_TEXT");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("RULE_VALUES_TEXT_ID");
            References(x => x.WpRuleValues).Column("RULE_VALUES_ID");
            // Unlike the other text tables, the language is a reference to VtpLanguage rather than
            // a bare LANGUAGE_ID.
            References(x => x.VtpLanguage).Column("LANGUAGE_ID");
            Map(x => x.Text).Column("TEXT").Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
