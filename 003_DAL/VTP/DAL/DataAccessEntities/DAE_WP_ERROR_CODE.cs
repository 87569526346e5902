/*
 * Carries one WP_ERROR_CODE row as virtual auto-properties: an identity id, the code text, the
 * modifying user id, and a version that may be null. DAEWpErrorCodeMap ties them to columns.
 */
using System;

namespace VTP.DAL.DataAccessEntities
{
    [Serializable]
    public class DAEWpErrorCode : DAEObject
    {
        #region Constructors

        public DAEWpErrorCode()
        {
        }
        #endregion
        #region Properties
        public virtual int ErrorCodeId { get; set; }

        public virtual string ErrorCode { get; set; }

        public virtual decimal ModUserId { get; set; }
        
        public virtual decimal? Version { get; set; }
        #endregion
    }
}
