/*
 * Holds one text row tied to RuleValuesId and LanguageId, with a double ModUserId and a Version
 * that may be null.
 */
using System;

namespace VTP.DAL.DataAccessEntities.WpRule
{
	public class DAEWpRuleValuesText
	{
		public virtual int RuleValuesTextId
		{
			get;
			set;
		}

		public virtual int RuleValuesId
		{
			get;
			set;
		}

		public virtual int LanguageId
		{
			get;
			set;
		}

		public virtual string Text
		{
			get;
			set;
		}

		public virtual double ModUserId
		{
			get;
			set;
		}

		public virtual Nullable<int> Version
		{
			get;
			set;
		}
	}
}
