namespace VTPortal.Enums
{
    /// <summary>
    /// Download filter of the document search; other values are the HW_DOCUMENTS.DOWNLOADED codes.
    /// </summary>
    public enum DocumentsDownloadStatus
    {
        /// <summary>
        /// This is the only named member; other filter values are cast from the stored download
        /// codes.
        /// </summary>
        Undefined = -1,
    }
}
