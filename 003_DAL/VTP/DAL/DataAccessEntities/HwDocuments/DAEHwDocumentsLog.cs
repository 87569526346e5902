/*
 * Carries one log record: identifiers and file type are doubles, while date and time are kept as
 * two separate strings.
 */
namespace VTP.DAL.DataAccessEntities.HwDocuments
{
    public class DAEHwDocumentsLog
    {

        public virtual double LogId { get; set; }
        /// <summary>
        /// No date or time format is checked here; the class stores whatever string it is given.
        /// </summary>
        public virtual string LogDate { get; set; }
        public virtual string LogTime { get; set; }
        public virtual double DocOwnerUserId { get; set; }
        public virtual double ModUserId { get; set; }
        public virtual string LogEvent { get; set; }
        public virtual double FileType { get; set; }
        public virtual string FileName { get; set; }
    }
}
