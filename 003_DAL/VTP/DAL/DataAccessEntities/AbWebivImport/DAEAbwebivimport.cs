/*
 * Holds one ABWEBIVIMPORT row as a property bag, mapped by DAEAbwebivimportMap, which loads the
 * class lazily; every member is virtual so NHibernate can proxy it. The Nullable<T> members match
 * the columns the map leaves nullable, such as ImpId, the four amounts and the month dates.
 */
using System;

namespace VTP.DAL.DataAccessEntities.AbWebivImport
{
    /// <summary>
    /// DTO class for ABWEBIVIMPORT table
    /// </summary>
	public class DAEAbwebivimport
	{
		#region Properties

		/// <summary>
		/// The database's identity column fills this on insert, so a new instance leaves it unset.
		/// </summary>
		public virtual long Webivimportid { get; set; }
		public virtual long Persid { get; set; }
		public virtual long Emplid { get; set; }
		public virtual string Impcode { get; set; }
		public virtual Nullable<long> Impid { get; set; }
		public virtual DateTime Startdate { get; set; }
		public virtual DateTime Enddate { get; set; }
		public virtual long Calcbaseid { get; set; }
		public virtual string Calccode { get; set; }
		/// <summary>
		/// Each amount maps to a decimal column with precision 18 and scale 4, so stored values
		/// keep at most four decimal places.
		/// </summary>
		public virtual Nullable<decimal> Amount1 { get; set; }
		public virtual Nullable<decimal> Amount2 { get; set; }
		public virtual Nullable<decimal> Amount3 { get; set; }
		public virtual Nullable<decimal> Amount4 { get; set; }
		public virtual Nullable<DateTime> Regmonth { get; set; }
		public virtual Nullable<DateTime> Refmonth { get; set; }
		/// <summary>
		/// Deleted, Calculated, Processed, ErrorFlag and Correction are required one-character
		/// columns held as strings.
		/// </summary>
		public virtual string Deleted { get; set; }
		public virtual Nullable<DateTime> Delmonth { get; set; }
		public virtual string Calculated { get; set; }
		public virtual string Processed { get; set; }
		public virtual string Code1 { get; set; }
		public virtual string Code2 { get; set; }
		public virtual string Code3 { get; set; }
		public virtual string Code4 { get; set; }
		/// <summary>
		/// Each of the twelve DivCode columns holds at most 40 characters.
		/// </summary>
		public virtual string Divcode01 { get; set; }
		public virtual string Divcode02 { get; set; }
		public virtual string Divcode03 { get; set; }
		public virtual string Divcode04 { get; set; }
		public virtual string Divcode05 { get; set; }
		public virtual string Divcode06 { get; set; }
		public virtual string Divcode07 { get; set; }
		public virtual string Divcode08 { get; set; }
		public virtual string Divcode09 { get; set; }
		public virtual string Divcode10 { get; set; }
		public virtual string Divcode11 { get; set; }
		public virtual string Divcode12 { get; set; }
		public virtual string Errorflag { get; set; }
		public virtual string Errormessage { get; set; }
		/// <summary>
		/// CompId is required, while UserId and RegId below may be null.
		/// </summary>
		public virtual long Compid { get; set; }
		public virtual Nullable<long> Userid { get; set; }
		public virtual Nullable<DateTime> Regdate { get; set; }
		public virtual Nullable<DateTime> Procdate { get; set; }
		public virtual Nullable<long> Regid { get; set; }
		public virtual string Regtable { get; set; }
		public virtual Nullable<long> Webivimportheaderid { get; set; }
		public virtual string Correction { get; set; }

		#endregion
	}
}
