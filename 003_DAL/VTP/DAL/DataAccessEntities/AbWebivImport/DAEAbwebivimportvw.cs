/*
 * Plain data holder for one imported row: identifiers, an import code, a date range, four optional
 * amounts, reporting months, status strings, twelve parallel Divcode slots, error details and
 * registration data. It has no logic, validation or defaults; every property is an
 * auto-implemented virtual property so a proxying ORM such as NHibernate, used elsewhere in this
 * layer, can override it.
 */
using System;

namespace VTP.DAL.DataAccessEntities.AbWebivImport
{
    /// <summary>
    /// Unlike the other data classes here it is not marked Serializable and does not override
    /// Equals or GetHashCode, so instances compare by reference.
    /// </summary>
    public class DAEAbwebivimportvw
    {
        /// <summary>
        /// Leaves every property at its type default: 0 for Int64, null for strings and Nullable
        /// values.
        /// </summary>
        public DAEAbwebivimportvw()
        {
		}

        /***
        * 
        *  Properties.
        * 
        ***/



        public virtual Int64 Webivimportid
        {
            get;
            set;
        }

        /// <summary>
        /// Persid, Emplid, Calcbaseid and Compid are non-nullable, so an unset value reads as 0
        /// rather than null.
        /// </summary>
        public virtual Int64 Persid
        {
            get;
            set;
        }

        public virtual Int64 Emplid
        {
            get;
            set;
        }

        public virtual String Emplname
        {
            get;
            set;
        }

        public virtual String Impcode
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so the absence of an import id is distinguishable from an id of 0.
        /// </summary>
        public virtual Nullable<Int64> Impid
        {
            get;
            set;
        }

        /// <summary>
        /// Startdate and Enddate are non-nullable; a new instance holds DateTime.MinValue in both.
        /// </summary>
        public virtual DateTime Startdate
        {
            get;
            set;
        }

        public virtual DateTime Enddate
        {
            get;
            set;
        }

        public virtual Int64 Calcbaseid
        {
            get;
            set;
        }

        public virtual String Calccode
        {
            get;
            set;
        }

        /// <summary>
        /// Amount1 through Amount4 are independent optional decimals; no relation between them is
        /// enforced here.
        /// </summary>
        public virtual Nullable<Decimal> Amount1
        {
            get;
            set;
        }

        public virtual Nullable<Decimal> Amount2
        {
            get;
            set;
        }

        public virtual Nullable<Decimal> Amount3
        {
            get;
            set;
        }

        public virtual Nullable<Decimal> Amount4
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> Regmonth
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> Refmonth
        {
            get;
            set;
        }

        /// <summary>
        /// Deleted, Calculated and Processed are free strings with no default, unlike the flag
        /// fields of DAEWpFramePeriodBalance, which its constructor sets to "0".
        /// </summary>
        public virtual String Deleted
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> Delmonth
        {
            get;
            set;
        }

        public virtual String Calculated
        {
            get;
            set;
        }

        public virtual String Processed
        {
            get;
            set;
        }

        public virtual String Code1
        {
            get;
            set;
        }

        public virtual String Code2
        {
            get;
            set;
        }

        public virtual String Code3
        {
            get;
            set;
        }

        public virtual String Code4
        {
            get;
            set;
        }

        public virtual String Divcode01
        {
            get;
            set;
        }

        public virtual String Divcode02
        {
            get;
            set;
        }

        public virtual String Divcode03
        {
            get;
            set;
        }

        public virtual String Divcode04
        {
            get;
            set;
        }

        public virtual String Divcode05
        {
            get;
            set;
        }

        public virtual String Divcode06
        {
            get;
            set;
        }

        public virtual String Divcode07
        {
            get;
            set;
        }

        public virtual String Divcode08
        {
            get;
            set;
        }

        public virtual String Divcode09
        {
            get;
            set;
        }

        public virtual String Divcode10
        {
            get;
            set;
        }

        public virtual String Divcode11
        {
            get;
            set;
        }

        public virtual String Divcode12
        {
            get;
            set;
        }

        /// <summary>
        /// Errorflag and Errormessage are stored as given; nothing here keeps them consistent with
        /// each other.
        /// </summary>
        public virtual String Errorflag
        {
            get;
            set;
        }

        public virtual String Errormessage
        {
            get;
            set;
        }

        public virtual Int64 Compid
        {
            get;
            set;
        }

        public virtual Nullable<Int64> Userid
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> Regdate
        {
            get;
            set;
        }

        /// <summary>
        /// Regdate and Procdate are both optional timestamps; no ordering between them is checked.
        /// </summary>
        public virtual Nullable<DateTime> Procdate
        {
            get;
            set;
        }

        public virtual Nullable<Int64> Regid
        {
            get;
            set;
        }

        public virtual String Regtable
        {
            get;
            set;
        }

        public virtual Nullable<Int64> Webivimportheaderid
        {
            get;
            set;
        }

        public virtual String Correction
        {
            get;
            set;
        }

        /// <summary>
        /// A string like the other code fields, with no length or format check.
        /// </summary>
        public virtual String SzerzodesSzama
        {
            get;
            set;
        }

    }
}
