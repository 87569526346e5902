/*
 * Maps VTP_MODULE rows to VtpModule, a tree of modules linked by PARENT_MODULE_ID, with inverse
 * collections of child modules, module texts and user-group rights.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpModuleMap : ClassMap<VtpModule>
    {
        public VtpModuleMap()
        {
            Table("VTP_MODULE");
            LazyLoad();
            // Assigned: MODULE_ID is chosen by the caller, not by the database, and must be set
            // before saving.
            Id(x => x.ModuleId).GeneratedBy.Assigned().Column("MODULE_ID");
            Map(x => x.Description).Column("DESCRIPTION").Length(1073741823);
            Map(x => x.ClassName).Column("CLASSNAME").Length(1073741823);
            Map(x => x.OrderList).Column("ORDER_LIST");
            // ParentModuleID is the writable parent column, and Parent is only a read-only view of
            // it, so a module's parent is changed through this property.
            Map(x => x.ParentModuleID).Column("PARENT_MODULE_ID");
            Map(x => x.Parameter).Column("PARAMETER").Length(1073741823);
            Map(x => x.Rights).Column("RIGHTS");
            // Top-level modules carry PARENT_MODULE_ID = 0 (no such row): no foreign key, a missing parent is ignored.
            References(x => x.Parent).Column("PARENT_MODULE_ID").Not.Insert().Not.Update().NotFound.Ignore().ForeignKey("none");
            HasMany(x => x.SubModules).KeyColumn("PARENT_MODULE_ID").ForeignKeyConstraintName("none").Inverse().LazyLoad().AsBag();
            HasMany(x => x.VtpModuleTexts).KeyColumn("MODULE_ID").Inverse().LazyLoad().AsBag();
            HasMany(x => x.VtpUserGroupHasModules).KeyColumn("MODULE_ID").Inverse().LazyLoad().AsBag();
        }
    }
}
