/*
 * Serializable data holder tying a user id to an EgysegKod over a JogKezd to JogVege span, kept as
 * strings, plus an int Readonly flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace VTP.DAL.DataAccessEntities.VtpRights.UserRight
{
	[Serializable]
	public class DAEVtpJogEgyseg
	{
		
		public virtual int JogEgysegId { get; set; }
		
		public virtual string EgysegKod { get; set; }
		
		public virtual int UserId { get; set; }
		
		public virtual string JogKezd { get; set; }
		
		public virtual string JogVege { get; set; }
		
		public virtual int Readonly { get; set; }
	}
}
