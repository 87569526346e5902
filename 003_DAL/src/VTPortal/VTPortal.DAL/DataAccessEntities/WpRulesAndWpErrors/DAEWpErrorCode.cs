/*
 * Holds an error code string with a modifying user and an optional Version; all members are
 * virtual.
 */
using System;

namespace VTP.DAL.DataAccessEntities
{ 
    public class DAEWpErrorCode
    {
        public DAEWpErrorCode()
        {  }
        public virtual Int32 ErrorCodeId { get; set; }
        public virtual String ErrorCode { get; set; }
        public virtual Int32 ModUserId { get; set; }
        public virtual Nullable<int> Version { get; set; }
    } 
}
