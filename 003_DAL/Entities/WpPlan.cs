using System;
using System.Collections;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities {
	/// <summary>
	/// Tervforgatókönyv entitás.
	/// </summary>
	[Serializable]
	public class WpPlan : EntityBase {
		#region Private members

		private int m_id;							// Id.
		/// <summary>
		/// These four lists have no initializer and stay null until assigned. Check them before
		/// iterating.
		/// </summary>
		private IList<WpLawControlLog> m_WpLawControlLogList;		// Törvénykezelési logok lista
		/// <summary>
		/// WpPlanFromPlanList holds the plan's ancestry, and WpPlanFromPlanList2 its descendants.
		/// Both use the same link entity, so do not swap them.
		/// </summary>
		private IList<WpPlanFromPlan> m_WpPlanFromPlanList;		// Tervforgatókönyv leszármazásai
		private IList<WpPlanFromPlan> m_WpPlanFromPlanList2;	// Tervforgatókönyv leszármazottjai
		private IList<WpPlanLegalRelationship> m_WpPlanLegalRelationshipList;	// Tervforgatókönyv érintett jogviszonyok
		private IList<WpPlanText> m_WpPlanTextList;					// Tervforgatókönyv szövegei
		private IList<WpPlanValue> m_WpPlanValueList;				// Tervforgatókönyv szam ertékei
		/// <summary>
		/// These three lists start empty, so rule groups and list columns can be added to a new
		/// plan directly.
		/// </summary>
		private IList<WpPlanRuleGroup> m_WpPlanRuleGroupList = new List<WpPlanRuleGroup>();	// Tervforgatókönyv szabálycsoportjai
		private IList<WpPlanListColumn> m_WpPlanListColumn = new List<WpPlanListColumn>(); // Tervforgatókönyv -> Listázás adatforrások átalakulásai (Egyedi listázás)
		private IList<WpPlanListSummaryColumn> m_WpPlanListSummaryColumn = new List<WpPlanListSummaryColumn>(); // Tervforgatókönyv - Listázás összesítésben átalakuló mezők

		private string m_type;						// Tipus
		private string m_mode;						// Mód
		private string m_category;					// Kategória
		/// <summary>
		/// Validity bounds are plain strings. Neither format nor order is checked here.
		/// </summary>
		private string m_valid_from;				// Érv. kezd.
		private string m_valid_to;					// Érv. vége
		private int	m_owner;						// Tulajdonos
		private string m_status;					// Státusz
		private int m_mod_user_id;					// Utolsó módosító

		#endregion
		

		#region Constructor

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public WpPlan() {
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="type">Tipus.</param>
		/// <param name="mode">Mód.</param>
		/// <param name="category">Kategória.</param>
		/// <param name="valid_from">Érv. kezd.</param>
		/// <param name="valid_to">Érv. vége.</param>
		/// <param name="owner">Tulajdonos.</param>
		/// <param name="status">Státusz.</param>
		/// <param name="mod_user_id">Utolsó módosító.</param>
		public WpPlan(string type, string mode, string category, string valid_from, string valid_to, int owner, string status, int mod_user_id) : this() {
			// The id is not a parameter and remains 0. The collections follow the field
			// initializers above.
			m_type = type;
			m_mode = mode;
			m_category = category;
			m_valid_from = valid_from;
			m_valid_to = valid_to;
			m_owner = owner;
			m_status = status;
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
		/// Törvénykezelési logok lista.
		/// </summary>
		public virtual IList<WpLawControlLog> WpLawControlLogList {
			get { return m_WpLawControlLogList; }
			set { m_WpLawControlLogList = value; }
		}

		/// <summary>
		/// Tervforgatókönyv leszármazásai.
		/// </summary>
		public virtual IList<WpPlanFromPlan> WpPlanFromPlanList {
			get { return m_WpPlanFromPlanList; }
			set { m_WpPlanFromPlanList = value; }
		}

		/// <summary>
		/// Tervforgatókönyv leszármazottjai.
		/// </summary>
		public virtual IList<WpPlanFromPlan> WpPlanFromPlanList2 {
			get { return m_WpPlanFromPlanList2; }
			set { m_WpPlanFromPlanList2 = value; }
		}

		/// <summary>
		/// Tervforgatókönyv érintett jogviszonyok.
		/// </summary>
		public virtual IList<WpPlanLegalRelationship> WpPlanLegalRelationshipList {
			get { return m_WpPlanLegalRelationshipList; }
			set { m_WpPlanLegalRelationshipList = value; }
		}

		/// <summary>
		/// Tervforgatókönyv szabálycsoportjai.
		/// </summary>
		public virtual IList<WpPlanRuleGroup> WpPlanRuleGroupList {
			// The setter can replace the pre-created list, with null as well, which undoes the
			// non-null default.
			get { return m_WpPlanRuleGroupList; }
			set { m_WpPlanRuleGroupList = value; }
		}

		/// <summary>
		/// Tervforgatókönyv szövegei.
		/// </summary>
		public virtual IList<WpPlanText> WpPlanTextList {
			get { return m_WpPlanTextList; }
			set { m_WpPlanTextList = value; }
		}

		/// <summary>
		/// Tervforgatókönyv szam ertékei.
		/// </summary>
		public virtual IList<WpPlanValue> WpPlanValueList {
			get { return m_WpPlanValueList; }
			set { m_WpPlanValueList = value; }
		}

		/// <summary>
		/// Tervforgatókönyv -> Listázás adatforrások átalakulásai (Egyedi listázás)
		/// </summary>
		public virtual IList<WpPlanListColumn> WpPlanListColumnList {
			get { return m_WpPlanListColumn; }
			set { m_WpPlanListColumn = value; }
		}

		/// <summary>
		/// Tervforgatókönyv - Listázás összesítésben átalakuló mezők
		/// </summary>
		public virtual IList<WpPlanListSummaryColumn> WpPlanListSummaryColumnList {
			get { return m_WpPlanListSummaryColumn; }
			set { m_WpPlanListSummaryColumn = value; }
		}

		/// <summary>
		/// Tipus
		/// </summary>
		public virtual string Type {
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// Mód
		/// </summary>
		public virtual string Mode {
			get { return m_mode; }
			set { m_mode = value; }
		}

		/// <summary>
		/// Kategória
		/// </summary>
		public virtual string Category {
			get { return m_category; }
			set { m_category = value; }
		}

		/// <summary>
		/// Érv. kezd.
		/// </summary>
		public virtual string ValidFrom {
			get { return m_valid_from; }
			set { m_valid_from = value; }
		}

		/// <summary>
		/// Érv. vége
		/// </summary>
		public virtual string ValidTo {
			get { return m_valid_to; }
			set { m_valid_to = value; }
		}

		/// <summary>
		/// Tulajdonos
		/// </summary>
		public virtual int Owner {
			get { return m_owner; }
			set { m_owner = value; }
		}

		/// <summary>
		/// Státusz
		/// </summary>
		public virtual string Status {
			get { return m_status; }
			set { m_status = value; }
		}

		/// <summary>
		/// Utolsó módosító
		/// </summary>
		public virtual int ModUserId {
			get { return m_mod_user_id; }
			set { m_mod_user_id = value; }
		}

		#endregion
	}
}
