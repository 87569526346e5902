/*
 * Holds one chat message row as serializable virtual properties: SenderId, RecieverId, an int
 * Type, the Message text and its Time, with no logic.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpSystem
{
	[Serializable]
	public class DAEVtpChatMessage
	{
		public virtual int MessageId
		{
			get;
			set;
		}

		public virtual int SenderId
		{
			get;
			set;
		}

		public virtual int RecieverId
		{
			get;
			set;
		}

		public virtual int Type
		{
			get;
			set;
		}

		public virtual string Message
		{
			get;
			set;
		}

		public virtual DateTime Time
		{
			get;
			set;
		}
	}
}
