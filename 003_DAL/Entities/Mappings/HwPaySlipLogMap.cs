/*
 * Maps HwPaySlipLog onto HW_PAYSLIP_LOG. Its key column is named ID, while the property is LogId.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwPaySlipLogMap : ClassMap<HwPaySlipLog>
    {
        public HwPaySlipLogMap()
        {
            Table("HW_PAYSLIP_LOG");
            LazyLoad();
            Id(x => x.LogId).GeneratedBy.Native().UnsavedValue(0).Column("ID");
            Map(x => x.LogDate).Column("LOG_DATE").Length(8);
            Map(x => x.LogTime).Column("LOG_TIME").Length(6);
            // PAYROLL_ID is stored as a string of up to 15 characters, not as a number.
            Map(x => x.PayrollId).Column("PAYROLL_ID").Length(15);
            Map(x => x.FilePath).Column("FILE_PATH").Length(100);
            Map(x => x.DownloadUserId).Column("DOWNLOAD_USER_ID");
        }
    }
}
