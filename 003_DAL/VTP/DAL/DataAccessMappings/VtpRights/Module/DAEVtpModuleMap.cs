/*
 * Maps DAEVtpModule to VTP_MODULE with an assigned ModuleId. Text columns hold the description,
 * class name, parameter, GUID and type, and numeric columns hold the order, parent and rights.
 */
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpRights.Module
{
    public class DAEVtpModuleMap : ClassMap<VTP.DAL.DataAccessEntities.VtpRights.Module.DAEVtpModule>
    {
        public DAEVtpModuleMap()
        {
            Table("VTP_MODULE");
            LazyLoad();
            Id(x => x.ModuleId).GeneratedBy.Assigned().Column("MODULE_ID");
            Map(x => x.Description).Column("DESCRIPTION").Length(1073741823);
            Map(x => x.Classname).Column("CLASSNAME").Length(1073741823);
            // ParentModuleId is a plain number column, not a reference, so this mapping does not
            // load parent modules.
            Map(x => x.OrderList).Column("ORDER_LIST").Precision(15);
            Map(x => x.ParentModuleId).Column("PARENT_MODULE_ID").Precision(15);
            Map(x => x.Parameter).Column("PARAMETER").Length(1073741823);
            Map(x => x.Rights).Column("RIGHTS").Not.Nullable().Precision(10);
            Map(x => x.Guid).Column("GUID").Length(50);
            Map(x => x.Type).Column("TYPE").Length(50);
        }
    }
}
