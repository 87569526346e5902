/*
 * Links a user group id to a module id through a Permission value. Both ids are nullable doubles
 * that start null, and Permission starts at 0.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.UserRight
{
	using System;
	using VTP.DAL;
	
	public class  DAEVtpUserGroupHasModule 
	{
		public DAEVtpUserGroupHasModule()
		{}
			public virtual double UserGroupHasModuleId  { get; set; }
		public virtual Nullable<double> UserGroupId  { get; set; }
		public virtual Nullable<double> ModuleId  { get; set; }
		public virtual double Permission  { get; set; }
	}
	
}
