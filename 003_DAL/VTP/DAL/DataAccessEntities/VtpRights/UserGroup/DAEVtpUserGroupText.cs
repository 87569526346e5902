/*
 * Text of a user group in one language, with every id held as a double.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.UserGroup
{
	public class DAEVtpUserGroupText
	{
		public virtual double UserGroupTextId { get; set; }
		public virtual double LanguageId { get; set; }
		public virtual double UserGroupId { get; set; }
		public virtual string Text { get; set; }
	}
}
