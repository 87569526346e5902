/*
 * Holds a document record: its code, name, text attributes, an optional archive date and an
 * optional ParentId that points to another document.
 */
using System;

namespace VTP.DAL.DataAccessEntities
{
    public class DAEDocDocument
    {
        public DAEDocDocument()
        {
        }

        public virtual Int32 DocumentId { get; set; }
        public virtual String Code { get; set; }
        public virtual String Name { get; set; }
        public virtual String Description { get; set; }
        public virtual String Type { get; set; }
        public virtual String DocTypeId { get; set; }
        public virtual String Status { get; set; }
        public virtual String Archive { get; set; }
        public virtual Nullable<DateTime> ArchiveDate { get; set; }
        public virtual Nullable<Int32> ParentId { get; set; }

    } 
}
