/*
 * Status record for a document; DocumentId, ModTime and ModUserId are nullable, so those columns
 * may be null.
 */
using System;

namespace VTP.DAL.DataAccessEntities
{
	public class DAEDocDocumentStatus
	{
		public virtual int DocDocumentStatusId { get; set; }
		public virtual int? DocumentId { get; set; }
		public virtual string Status { get; set; }
		public virtual DateTime? ModTime { get; set; }
		public virtual int? ModUserId { get; set; }
	}
}
