/*
 * Maps one law-control run over a plan to WP_LAW_CONTROL_LOG, recording the checked plan range and
 * control date; its value rows are saved, updated and deleted with it.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpLawControlLogMap : ClassMap<WpLawControlLog>
    {
        public WpLawControlLogMap()
        {
            Table("WP_LAW_CONTROL_LOG");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("LAW_CONTROL_LOG_ID");
            References(x => x.WpPlan).Column("PLAN_ID");
            Map(x => x.PlanFrom).Column("PLAN_FROM").Length(8);
            Map(x => x.PlanTo).Column("PLAN_TO").Length(8);
            Map(x => x.ControlDate).Column("CONTROL_DATE").Length(64);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            // With AllDeleteOrphan, removing a value from this list deletes its row on flush, but
            // each value still needs WpLawControlLog set, because the list is inverse.
            HasMany(x => x.WpLawControlLogValuesList).KeyColumn("LAW_CONTROL_LOG_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
        }
    }
}
