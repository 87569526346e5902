namespace ZENDERO.DAL.DataAccessEntities.ZenderoRights.UserRight
{
	using System;
	using ZENDERO.DAL;
	
	public class  DAEZenderoUserGroupHasModule 
	{
		public DAEZenderoUserGroupHasModule()
		{}
			public virtual double UserGroupHasModuleId  { get; set; }
		public virtual Nullable<double> UserGroupId  { get; set; }
		public virtual Nullable<double> ModuleId  { get; set; }
		public virtual double Permission  { get; set; }
	}
	
}
