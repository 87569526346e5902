/*
 * Holds one row of data as virtual auto-properties with no logic of its own; value-typed
 * properties that are never assigned read as zero or DateTime.MinValue.
 */
using System;

namespace VTP.DAL.DataAccessEntities.AbWebivImport
{
	public class DAEAbWebivImportWShedule
	{
		public virtual int WebivImportWScheduleId
		{
			get;
			set;
		}

		public virtual int PersId
		{
			get;
			set;
		}

		public virtual int EmplId
		{
			get;
			set;
		}

		public virtual int Compid
		{
			get;
			set;
		}

		/// <summary>
		/// Deleted is an int, not a bool, and nothing here restricts its values; the same holds for
		/// Processed, Calculated and Errorflag.
		/// </summary>
		public virtual int Deleted
		{
			get;
			set;
		}

		public virtual DateTime Regmonth
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike Regmonth, Delmonth is nullable, so it can be left empty instead of holding
		/// DateTime.MinValue; Procdate works the same way.
		/// </summary>
		public virtual DateTime? Delmonth
		{
			get;
			set;
		}

		public virtual int Tranid
		{
			get;
			set;
		}

		public virtual int Processed
		{
			get;
			set;
		}

		public virtual DateTime DayDate
		{
			get;
			set;
		}

		public virtual string DayType
		{
			get;
			set;
		}

		public virtual decimal Workhours
		{
			get;
			set;
		}

		public virtual int Wscheduleid
		{
			get;
			set;
		}

		public virtual int Calculated
		{
			get;
			set;
		}

		public virtual string Impcode
		{
			get;
			set;
		}

		public virtual int ImpId
		{
			get;
			set;
		}

		public virtual int Errorflag
		{
			get;
			set;
		}

		public virtual string Errormessage
		{
			get;
			set;
		}

		public virtual int Userid
		{
			get;
			set;
		}

		public virtual DateTime Regdate
		{
			get;
			set;
		}

		public virtual int Webivimportheaderid
		{
			get;
			set;
		}

		public virtual DateTime? Procdate
		{
			get;
			set;
		}

		public virtual string Code1
		{
			get;
			set;
		}

		public virtual string Code2
		{
			get;
			set;
		}

		public virtual string Code3
		{
			get;
			set;
		}

		public virtual string Code4
		{
			get;
			set;
		}

		/// <summary>
		/// Amount1 to Amount4 are nullable, so a missing amount stays null rather than reading as
		/// zero, while Workhours is a plain decimal that defaults to zero.
		/// </summary>
		public virtual decimal? Amount1
		{
			get;
			set;
		}

		public virtual decimal? Amount2
		{
			get;
			set;
		}

		public virtual decimal? Amount3
		{
			get;
			set;
		}

		public virtual decimal? Amount4
		{
			get;
			set;
		}

		public virtual string Correction
		{
			get;
			set;
		}
	}
}
