/*
 * Holds one list-column row for a plan: the plan id, a list title and a ListColumns string. The
 * empty constructor leaves all of them unset.
 */
namespace VTP.DAL.DataAccessEntities.WpPlan
{
	using VTP.DAL;
	
	public class  DAEWpPlanListColumn 
	{
		public DAEWpPlanListColumn()
		{}
			public virtual double WpPlanListColumnId  { get; set; }
		public virtual double PlanId  { get; set; }
		public virtual string ListTitle  { get; set; }
		public virtual string ListColumns  { get; set; }
	}
	
}
