/*
 * Maps AmProcType to AM_PROC_TYPE: a database-generated id, a required name and the AmAssets whose
 * PROC_TYPE_ID points to it.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AmProcTypeMap : ClassMap<AmProcType>
    {
        public AmProcTypeMap()
        {
            Table("AM_PROC_TYPE");

            LazyLoad();
            Id(x => x.ProcTypeId)
                .Column("PROC_TYPE_ID")
                .GeneratedBy.Native()
                .UnsavedValue(0);
            Map(x => x.ProcTypeName).Column("PROC_TYPE_NAME").Not.Nullable();

            HasMany(x => x.AmAssets)
                .KeyColumn("PROC_TYPE_ID");

        }
    }

}
