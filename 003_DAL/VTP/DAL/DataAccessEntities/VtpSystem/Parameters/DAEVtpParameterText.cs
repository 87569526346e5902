/*
 * Parameter text in one language; ValueId is a nullable double, so it may be absent.
 */
namespace VTP.DAL.DataAccessEntities.VtpSystem.Parameters
{
	public class DAEVtpParameterText
	{
		public virtual double ParameterTextId { get; set; }
		public virtual double? ValueId { get; set; }
		public virtual double LanguageId { get; set; }
		public virtual string Text { get; set; }
	}
}
