/*
 * Links a user to a Munkaszam, with JogKezd and JogVege kept as strings that this class does not
 * check.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.UserRight
{
	public class DAEVtpJogMunkaszam
	{
		public virtual int JogMunkaszamId { get; set; }
		public virtual string Munkaszam { get; set; }
		public virtual int UserId { get; set; }
		public virtual string JogKezd { get; set; }
		public virtual string JogVege { get; set; }
	}
}
