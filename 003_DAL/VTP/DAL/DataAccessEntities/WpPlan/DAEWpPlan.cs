/*
 * Plan record with string type, mode, category, validity and status fields, and integer owner and
 * modifier ids.
 */
namespace VTP.DAL.DataAccessEntities.WpPlan
{
	public class DAEWpPlan
	{
		/// <summary>
		/// This constructor does nothing, so every property keeps its default and Version and
		/// BerAzon start as null.
		/// </summary>
		public DAEWpPlan()
		{
		}

	    public virtual int PlanId { get; set; }
		public virtual string Type { get; set; }
		public virtual string PlanMode { get; set; }
		public virtual string Category { get; set; }
		public virtual string ValidFrom { get; set; }
		public virtual string ValidTo { get; set; }
		public virtual int Owner { get; set; }
		public virtual string Status { get; set; }
		public virtual int ModUserId { get; set; }
		public virtual int? Version { get; set; }
		public virtual int? BerAzon { get; set; }
	}
}
