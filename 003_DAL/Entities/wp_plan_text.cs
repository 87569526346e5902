using System;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Entity for wp_plan_text
	/// </summary>
	[Serializable]
	public class WpPlanText: EntityBase
	{
		#region constructors

		/// <summary>
		/// Leaves all fields at their defaults, including Id at 0 and WpPlan null.
		/// </summary>
		public WpPlanText()
		{
		}
		/// <summary>
		/// Sets everything except Id, which stays 0. The plan is kept as an object reference, not
		/// an id.
		/// </summary>
		public WpPlanText(WpPlan plan_id, int language_id, string text, int mod_user_id)
			: this()
		{
			this.m_plan = plan_id;
			this.m_language_id = language_id;
			this.m_text = text;
			this.m_mod_user_id = mod_user_id;
		}
		#endregion

		#region public properties

		private int m_id;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		private WpPlan m_plan;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual WpPlan WpPlan
		{
			get { return m_plan; }
			set { m_plan = value; }
		}
		private int m_language_id;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual int LanguageId
		{
			get { return m_language_id; }
			set { m_language_id = value; }
		}
		private string m_text;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}
		private int m_mod_user_id;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual int ModUserId
		{
			get { return m_mod_user_id; }
			set { m_mod_user_id = value; }
		}
		#endregion
	} // end class WpPlanText
} // end namespace DAL
