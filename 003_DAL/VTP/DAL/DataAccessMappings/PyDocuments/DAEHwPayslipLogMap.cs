/*
 * Maps DAEHwPayslipLog onto HW_PAYSLIP_LOG with lazy loading. The date and time are kept as 8- and
 * 6-character strings, next to a payroll id, a file path and a user id.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyDocuments;

namespace VTP.DAL.DataAccessMappings.PyDocuments
{
    /// <summary>
    /// Bérjegyzék letöltési log tábla mapping osztálya.
    /// </summary>
    public class DAEHwPayslipLogMap : ClassMap<DAEHwPayslipLog>
    {
        public DAEHwPayslipLogMap()
        {
            Table("HW_PAYSLIP_LOG");
            LazyLoad();

            // The Assigned Id must be set by the caller before saving. None of the other columns
            // is marked Not.Nullable.
            Id(x => x.Id).GeneratedBy.Assigned().Column("ID");
            Map(x => x.LogDate).Column("LOG_DATE").Length(8);
            Map(x => x.LogTime).Column("LOG_TIME").Length(6);
            Map(x => x.PayrollId).Column("PAYROLL_ID").Length(15);
            Map(x => x.FilePath).Column("FILE_PATH").Length(100);
            Map(x => x.DownloadUserId).Column("DOWNLOAD_USER_ID").Precision(15);
        }
    }
}
