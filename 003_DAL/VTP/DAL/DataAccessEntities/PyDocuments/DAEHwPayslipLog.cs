/*
 * Holds one log row: date and time strings, a payroll id, a file path and an optional downloading
 * user id, which is null when there is none.
 */
namespace VTP.DAL.DataAccessEntities.PyDocuments
{
    public class DAEHwPayslipLog
    {
        public virtual double Id { get; set; }

        public virtual string LogDate { get; set; }

        public virtual string LogTime { get; set; }

        public virtual string PayrollId { get; set; }

        public virtual string FilePath { get; set; }

        public virtual double? DownloadUserId { get; set; }
    }
}
