/*
 * Records one read file: its reading date and time, its name, and its processed, failed and saved
 * row counts.
 */
namespace VTP.DAL.DataAccessEntities.HwEntryMovement
{
    public class DAEHwEntryPackage
    {
        public DAEHwEntryPackage()
        {
        }

        /// <summary>
        /// DAEHwEntryPackageMap uses an assigned id, so the caller must set this before saving.
        /// </summary>
        public virtual double PackageId { get; set; }

        public virtual string ReadingDate { get; set; }

        public virtual string ReadingTime { get; set; }

        public virtual string FileName { get; set; }

        public virtual double ProcessedRows { get; set; }

        public virtual double FailedRows { get; set; }

        public virtual double SavedRows { get; set; }
    }
}
