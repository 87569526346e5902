/*
 * Maps a plan's text for one language to WP_PLAN_TEXT, up to 250 characters, saved and deleted
 * through the plan.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpPlanTextMap : ClassMap<WpPlanText>
    {
        public WpPlanTextMap()
        {
            Table("WP_PLAN_TEXT");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("PLAN_TEXT_ID");
            References(x => x.WpPlan).Column("PLAN_ID");
            // Language is kept as a bare LANGUAGE_ID here, unlike WpRuleValuesText, which
            // references VtpLanguage.
            Map(x => x.LanguageId).Column("LANGUAGE_ID");
            Map(x => x.Text).Column("TEXT").Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
