/*
 * Holds one law-control log value row. Per DAEWpLawControlLogValuesMap, its id comes from a
 * database identity column, and DateFrom and DateTo are eight-character strings.
 */
namespace VTP.DAL.DataAccessEntities.WpLawControl
{
	using System;
	using VTP.DAL;
	
	public class  DAEWpLawControlLogValues 
	{
		public DAEWpLawControlLogValues()
		{}
			public virtual int LawControlLogValuesId  { get; set; }
		public virtual int LawControlLogId  { get; set; }
		public virtual int ErrorCodeId  { get; set; }
		public virtual string DateFrom  { get; set; }
		public virtual string DateTo  { get; set; }
		public virtual int ModUserId  { get; set; }
		public virtual Nullable<int> Version  { get; set; }
	}
	
}
