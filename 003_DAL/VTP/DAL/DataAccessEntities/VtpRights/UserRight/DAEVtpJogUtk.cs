/*
 * Data holder tying a user id to an UtkKod over a JogKezd to JogVege span, with both ends kept as
 * strings.
 */
using System.Runtime.CompilerServices;

namespace VTP.DAL.DataAccessEntities.VtpRights.UserRight
{
	public class DAEVtpJogUtk
	{
		
		public virtual int JogUtkId { get; set; }
		
		public virtual string UtkKod { get; set; }
		
		public virtual int UserId { get; set; }
		
		public virtual string JogKezd { get; set; }
		
		public virtual string JogVege { get; set; }
	}
}
