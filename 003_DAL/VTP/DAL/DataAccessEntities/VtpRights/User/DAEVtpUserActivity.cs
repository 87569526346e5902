/*
 * Holds one user activity record as a plain object. The empty constructor sets nothing, so UserId
 * and the strings start null and the ints start at 0.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.User
{
	using System;
	using VTP.DAL;
	
	public class  DAEVtpUserActivity 
	{
		public DAEVtpUserActivity()
		{}
			public virtual int Id  { get; set; }
		public virtual Nullable<double> UserId  { get; set; }
		public virtual string UserName  { get; set; }
		public virtual int AttemptType  { get; set; }
		public virtual int Result  { get; set; }
		public virtual string UserIp  { get; set; }
		public virtual string ModDate  { get; set; }
		public virtual string ModUserName  { get; set; }
	}
	
}
