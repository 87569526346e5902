namespace ZENDERO.DAL.DataAccessEntities.WpPlan
{
	using ZENDERO.DAL;
	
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
