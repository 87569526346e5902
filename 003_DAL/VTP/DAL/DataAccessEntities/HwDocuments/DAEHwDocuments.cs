/*
 * Carries one stored document as plain virtual properties: ids for the document and its owner, a
 * modification stamp, a comment, the file type and name, a download flag, and the whole file body
 * as a byte array kept on the entity.
 */
using System;

namespace VTP.DAL.DataAccessEntities.HwDocuments
{
    /// <summary>
    /// Represents the DAEHwDocuments entity.
    /// </summary>
    public class DAEHwDocuments
    {
        public virtual Double DocumentsId { get; set; }
        public virtual Double ModUserId { get; set; }
        public virtual String ModDate { get; set; }
        public virtual String ModTime { get; set; }
        public virtual String Targyho { get; set; }
        public virtual String DocumentsComment { get; set; }
        public virtual Double FileType { get; set; }
        public virtual String FileName { get; set; }
        public virtual Double Downloaded { get; set; }
        public virtual Double OwnerId { get; set; }
        public virtual byte[] FileContent { get; set; }
    }
}
