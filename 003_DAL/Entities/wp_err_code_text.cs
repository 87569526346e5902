using System;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Entity for wp_err_code_text
	/// </summary>
	[Serializable]
	public class WpErrorCodeText: EntityBase
	{
		#region constructors

		/// <summary>
		/// Leaves every field at its default: Id and ids 0, the error code and text null.
		/// </summary>
		public WpErrorCodeText()
		{
		}
		/// <summary>
		/// Id is not among the arguments and stays 0. The error code is kept as an object
		/// reference, not an id.
		/// </summary>
		public WpErrorCodeText(WpErrorCode error_code_id, int language_id, string text, int mod_user_id)
			: this()
		{
			this.m_error_code = error_code_id;
			this.m_language_id = language_id;
			this.m_text = text;
			this.m_mod_user_id = mod_user_id;
		}
		#endregion

		#region public properties

		private int m_id;
		public virtual int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		private WpErrorCode m_error_code;
		/// <summary>
		/// Required field.
		/// </summary>
		public virtual WpErrorCode WpErrorCode
		{
			get { return m_error_code; }
			set { m_error_code = value; }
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
	} // end class WpErrorCodeText
} // end namespace DAL
