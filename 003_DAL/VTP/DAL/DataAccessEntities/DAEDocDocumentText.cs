/*
 * Plain data holder for one language-specific text of a document, with a name, description, path,
 * content and modification stamps.
 */
using System;

namespace VTP.DAL.DataAccessEntities
{
    [Serializable]
    public class DAEDocDocumentText
    {
        public DAEDocDocumentText()
        {
            // Deleted is a string flag that starts as "0"; every other property keeps its type
            // default, so ModTime is DateTime.MinValue until set.
            Deleted = "0";
        }

        #region public fields

        public virtual int DocTextId { get; set; }
        public virtual int DocumentId { get; set; }
        public virtual int LanguageId { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual string Path { get; set; }
        public virtual string Content { get; set; }
        public virtual int ModUserId { get; set; }
        public virtual DateTime ModTime { get; set; }
        public virtual string Deleted { get; set; }

        #endregion
    }
}
