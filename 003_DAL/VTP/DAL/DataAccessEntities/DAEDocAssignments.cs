/*
 * Holds a record that assigns a document, by DocumentId, to a user, a user group or a module, each
 * of which may be absent, optionally within a DateFrom–DateTo window, together with modification
 * stamps.
 */
using System;

namespace VTP.DAL.DataAccessEntities
{
    [Serializable]
    public class DAEDocAssignments
    {
        public virtual Int32 DocAssignmentId { get; set; }
        public virtual Int32 DocumentId { get; set; }
        public virtual Nullable<Int32> UserId { get; set; }
        public virtual Nullable<Int32> UserGroupId { get; set; }
        public virtual Nullable<Int32> ModuleId { get; set; }
        public virtual String Deleted { get; set; }
        public virtual Nullable<DateTime> DateFrom { get; set; }
        public virtual Nullable<DateTime> DateTo { get; set; }

        public virtual DateTime ModTime { get; set; }
        public virtual Int32 ModUserId { get; set; }

        public DAEDocAssignments()
        {
        }
    }
}
