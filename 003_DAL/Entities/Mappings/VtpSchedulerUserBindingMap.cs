/*
 * Maps VTP_SCHEDULER_USER_BINDING rows to VtpSchedulerUserBinding: a caller-assigned id that ties
 * a SCHEDULER_ID to a BINDING_TYPE and BINDING_ID pair over a VALID_FROM to VALID_TO range.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpSchedulerUserBindingMap : ClassMap<VtpSchedulerUserBinding>
    {
        public VtpSchedulerUserBindingMap()
        {
            Table("VTP_SCHEDULER_USER_BINDING");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Assigned().Column("SCHEDULER_USER_BINDING_ID");
            Map(x => x.SchedulerId).Column("SCHEDULER_ID").Length(100);
            Map(x => x.BindingType).Column("BINDING_TYPE");
            // BindingId is a plain value, not a reference, so the map checks it against no table.
            Map(x => x.BindingId).Column("BINDING_ID");
            Map(x => x.ValidFrom).Column("VALID_FROM").Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
        }
    }
}
