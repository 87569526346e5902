using System;

namespace VTPortal.DAL.Entities {
	/// <summary>
	/// Tervforgatókönyv szabálycsoport entitás.
	/// </summary>
	[Serializable]
	public class WpPlanRuleGroup : EntityBase {
		#region Private members

		/// <summary>
		/// Link between one plan and one rule group, with the last modifier recorded.
		/// </summary>
		private int m_id;					// Id.
		private WpPlan m_plan;				// Tervforgatókönyv
		private WpRuleGroup m_rule_group;	// Szabálycsoport
		private int m_mod_user_id;			// Utolsó módosító

		#endregion


		#region Constructor

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public WpPlanRuleGroup() {
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="plan">Tervforgatókönyv.</param>
		/// <param name="rule_group">Szabálycsoport.</param>
		/// <param name="mod_user_id">Utolsó módosító.</param>
		public WpPlanRuleGroup(WpPlan plan, WpRuleGroup rule_group, int mod_user_id) : this() {
			// The id is not set and stays 0. Nothing here adds this link to
			// plan.WpPlanRuleGroupList.
			m_plan = plan;
			m_rule_group = rule_group;
			m_mod_user_id = mod_user_id;
		}

		#endregion


		#region Public properties

		/// <summary>
		/// Id.
		/// </summary>
		public virtual int Id {
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// Tervforgatókönyv.
		/// </summary>
		public virtual WpPlan WpPlan {
			// Setting the plan does not update the plan's WpPlanRuleGroupList. Both sides must be
			// kept in step by the caller.
			get { return m_plan; }
			set { m_plan = value; }
		}

		/// <summary>
		/// Szabálycsoport.
		/// </summary>
		public virtual WpRuleGroup WpRuleGroup {
			get { return m_rule_group; }
			set { m_rule_group = value; }
		}

		/// <summary>
		/// Utolsó módosító.
		/// </summary>
		public virtual int ModUserId {
			get { return m_mod_user_id; }
			set { m_mod_user_id = value; }
		}

		#endregion
	}
}
