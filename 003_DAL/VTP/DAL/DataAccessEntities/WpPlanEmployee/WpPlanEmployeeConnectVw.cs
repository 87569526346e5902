/*
 * Holds one row that pairs an employee's identifiers with two sets of plan ids and validity
 * bounds. Every property is virtual, and the bounds are kept as strings.
 */
using System;
using System.Web;


namespace VTP.DAL.DataAccessEntities.WpPlanEmployee
{
    public class DAEWpPlanEmployeeConnectVw
    {


        public virtual int PfplId { get; set; }

        /// <summary>
        /// UserId is nullable, so a row with no user value comes through as null rather than 0.
        /// </summary>
        public virtual Double? UserId { get; set; }

        public virtual long AzonK { get; set; }

        public virtual int BerAzon { get; set; }

        public virtual string Empname { get; set; }

        public virtual string Torzssz { get; set; }

        public virtual int Empplanid { get; set; }

        /// <summary>
        /// The validity bounds are text, so any comparison or date parsing must happen in the
        /// calling code.
        /// </summary>
        public virtual string Empplanvalidfrom { get; set; }

        public virtual string Empplanvalidto { get; set; }

        public virtual int Tmpplanid { get; set; }

        public virtual string Tmpplanvalidfrom { get; set; }

        public virtual string Tmpplanvalidto { get; set; }

        public virtual string Tmpplantext { get; set; }

        public virtual string SzerzodesSzama { get; set; }
    }
}
