/*
 * Maps AbWebivImportWSchedule onto the AbWebivImportWSchedule table, with each column named like
 * its property. Configurator finds this map by scanning the assembly. Because the key is generated
 * by identity, Configurator makes WebivImportWScheduleId the table's primary key and lets every
 * other column take nulls in the schema it builds.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class AbWebivImportWScheduleMap : ClassMap<AbWebivImportWSchedule>
    {
        public AbWebivImportWScheduleMap()
        {
            Table("AbWebivImportWSchedule");
            LazyLoad();
            // The key comes from a database identity column. UnsavedValue(0) marks an entity whose
            // Id is 0 as new, so saving it inserts a row and reads back the generated value.
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("WebivImportWScheduleId");
            Map(x => x.PersId).Column("PersId");
            Map(x => x.EmplId).Column("EmplId");
            Map(x => x.CompId).Column("CompId");
            // Length(1) sizes the column to a single character, as for Processed, Calculated and
            // ErrorFlag below.
            Map(x => x.Deleted).Column("Deleted").Length(1);
            Map(x => x.RegMonth).Column("RegMonth");
            Map(x => x.DelMonth).Column("DelMonth");
            Map(x => x.TranId).Column("TranId");
            Map(x => x.Processed).Column("Processed").Length(1);
            Map(x => x.DayDate).Column("DayDate");
            Map(x => x.DayType).Column("DayType").Length(80);
            Map(x => x.WorkHours).Column("WorkHours");
            Map(x => x.WScheduleId).Column("WScheduleId");
            Map(x => x.Calculated).Column("Calculated").Length(1);
            Map(x => x.ImpCode).Column("ImpCode").Length(80);
            Map(x => x.ImpId).Column("ImpId");
            Map(x => x.ErrorFlag).Column("ErrorFlag").Length(1);
            Map(x => x.ErrorMessage).Column("ErrorMessage").Length(250);
            Map(x => x.UserId).Column("UserId");
            Map(x => x.RegDate).Column("RegDate");
            Map(x => x.WebivImportHeaderId).Column("WebivImportHeaderId");
            Map(x => x.ProcDate).Column("ProcDate");
            Map(x => x.Code1).Column("Code1").Length(80);
            Map(x => x.Code2).Column("Code2").Length(80);
            Map(x => x.Code3).Column("Code3").Length(80);
            Map(x => x.Code4).Column("Code4").Length(80);
            Map(x => x.Amount1).Column("Amount1");
            Map(x => x.Amount2).Column("Amount2");
            Map(x => x.Amount3).Column("Amount3");
            Map(x => x.Amount4).Column("Amount4");
        }
    }
}
