/*
 * Maps DAEVtpSchedulerUserBinding onto VTP_SCHEDULER_USER_BINDING with Fluent NHibernate. It binds
 * a SCHEDULER_ID to a target given by BINDING_TYPE and BINDING_ID, valid from a required start.
 */
using VTP.DAL.DataAccessEntities.VtpScheduler;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpScheduler
{
    public class DAEVtpSchedulerUserBindingMap : ClassMap<DAEVtpSchedulerUserBinding>
    {
        public DAEVtpSchedulerUserBindingMap()
        {
            Table("VTP_SCHEDULER_USER_BINDING");
            LazyLoad();

            Id(x => x.SchedulerUserBindingId).GeneratedBy.Assigned().Column("SCHEDULER_USER_BINDING_ID");
            Map(x => x.SchedulerId).Column("SCHEDULER_ID").Not.Nullable().Length(100);
            Map(x => x.BindingType).Column("BINDING_TYPE").Not.Nullable().Precision(15);
            Map(x => x.BindingId).Column("BINDING_ID").Not.Nullable().Precision(15);
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable().Length(8);
            // VALID_TO is the only optional column here, so a binding with no end value stays
            // open-ended.
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
        }
    }
}
