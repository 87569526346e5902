/*
 * Maps DAEWpPlanText to WP_PLAN_TEXT, storing a text of up to 250 characters for each plan and
 * language id pair.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpPlan;

namespace VTP.DAL.DataAccessMappings.WpPlan
{
    public class DAEWpPlanTextMap : ClassMap<DAEWpPlanText>
    {
        public DAEWpPlanTextMap()
        {
            Table("WP_PLAN_TEXT");
            LazyLoad();

            Id(x => x.PlanTextId).GeneratedBy.Identity().Column("PLAN_TEXT_ID");
            Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable().Precision(10);
            Map(x => x.LanguageId).Column("LANGUAGE_ID").Not.Nullable().Precision(10);
            Map(x => x.Text).Column("TEXT").Not.Nullable().Length(250);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            // VERSION is an ordinary mapped column, not an NHibernate version, so it gets no
            // automatic increment or concurrency check.
            Map(x => x.Version).Column("VERSION").Precision(10);

        }
    }
}
