/*
 * Data holder for one message: a subject, a sender address, a byte-array body, the DayOfMonth and
 * XDayBefore ints, and a Value with its ValueType text. It has no logic.
 */
using System;
using System.Runtime.CompilerServices;

namespace VTP.DAL.DataAccessEntities.VtpScheduler
{
	public class DAEVtpSchedulerMessage
	{
		
		public virtual int SchedulerMessageId { get; set; }
		
		public virtual string SchedulerId { get; set; }
		
		public virtual string MessageSubject { get; set; }
		
		public virtual string MessageSenderEmail { get; set; }
		
		/// <summary>
		/// The body is raw bytes, so its text encoding is decided by whoever writes and reads it.
		/// </summary>
		public virtual byte[] MessageBody { get; set; }
		
		public virtual int DayOfMonth { get; set; }
		
		public virtual int XDayBefore { get; set; }
		
		public virtual string Value { get; set; }
		
		public virtual string ValueType { get; set; }
	}
}
