/*
 * Holds one record as a plain property bag with no behaviour. Every one of its 33 properties is
 * virtual, so a runtime proxy subclass can override them. Value-type properties that are not
 * nullable always carry a value, defaulting to 0 or DateTime.MinValue when unset. Nullable ones
 * such as Delmonth, Tranid, Procdate and Amount1 to Amount4 can hold null.
 */
using System;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities.AbWebivImport
{
    public class DAEAbwebivimportwschedulevw
    {
        public virtual long Id { get; set; }
        public virtual long Persid { get; set; }
        public virtual string Emplname { get; set; }
        public virtual long Emplid { get; set; }
        public virtual long Compid { get; set; }
        /// <summary>
        /// Deleted, Processed, Calculated, Errorflag and Correction are plain strings, so this
        /// class does not restrict which values they hold.
        /// </summary>
        public virtual string Deleted { get; set; }
        public virtual DateTime Regmonth { get; set; }
        public virtual DateTime? Delmonth { get; set; }
        public virtual long? Tranid { get; set; }
        public virtual string Processed { get; set; }
        public virtual DateTime Daydate { get; set; }
        public virtual string Daytype { get; set; }
        public virtual decimal Workhours { get; set; }
        public virtual long? Wscheduleid { get; set; }
        public virtual string Calculated { get; set; }
        public virtual string Impcode { get; set; }
        public virtual long? Impid { get; set; }
        /// <summary>
        /// Errorflag and Errormessage are set independently; nothing here keeps them consistent
        /// with each other.
        /// </summary>
        public virtual string Errorflag { get; set; }
        public virtual string Errormessage { get; set; }
        public virtual long? Userid { get; set; }
        public virtual DateTime Regdate { get; set; }
        public virtual long? Webivimportheaderid { get; set; }
        public virtual DateTime? Procdate { get; set; }
        /// <summary>
        /// The four code strings and the four nullable amounts are separate properties, and this
        /// class enforces no link between them.
        /// </summary>
        public virtual string Code1 { get; set; }
        public virtual string Code2 { get; set; }
        public virtual string Code3 { get; set; }
        public virtual string Code4 { get; set; }
        public virtual decimal? Amount1 { get; set; }
        public virtual decimal? Amount2 { get; set; }
        public virtual decimal? Amount3 { get; set; }
        public virtual decimal? Amount4 { get; set; }
        public virtual string Correction { get; set; }
        public virtual string SzerzodesSzama { get; set; }
    }
}
