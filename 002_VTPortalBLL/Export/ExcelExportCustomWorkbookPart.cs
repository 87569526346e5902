using DocumentFormat.OpenXml.Office2010.ExcelAc;
using DocumentFormat.OpenXml.Packaging;

namespace VTPortal.BLL.Export
{
    /// <summary>
    /// Excel export WorkBookPart korlátozás
    /// </summary>
    public class CustomWorkbookPart : WorkbookPart
    {
        /// <summary>
        /// Holds the export status; this class never reads or assigns it, so callers must.
        /// </summary>
        public ExcelStatus Status { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CustomWorkbookPart() : base() 
        {
        }
    }
}
