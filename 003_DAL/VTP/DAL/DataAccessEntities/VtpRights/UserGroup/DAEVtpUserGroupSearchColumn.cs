/*
 * Data holder linking a double user-group id to a search title and a string of search columns.
 */
using System.Runtime.CompilerServices;

namespace VTP.DAL.DataAccessEntities.VtpRights.UserGroup
{
	public class DAEVtpUserGroupSearchColumn
	{
		
		public virtual double UserGroupSearchColumnId { get; set; }
		
		public virtual double UserGroupId { get; set; }
		
		public virtual string SearchTitle { get; set; }
		
		public virtual string SearchColumns { get; set; }
	}
}
