/*
 * Plain property bag that ties ErrorCodeId and LanguageId to a Text string, with no behaviour of
 * its own.
 */
using System;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities
{
    public class DAEWpErrorCodeText
    {
        public virtual int ErrorCodeTextId { get; set; }
        public virtual int ErrorCodeId { get; set; }
        public virtual int LanguageId { get; set; }
        public virtual string Text { get; set; }
        public virtual double ModUserId { get; set; }
        /// <summary>
        /// Version is nullable, so a record may carry no version value.
        /// </summary>
        public virtual int? Version { get; set; }

    }
}
