/*
 * Holds one Utk record as ten string properties. It is marked serializable so instances can be
 * copied by .NET serialization, and its members are virtual for proxying.
 */
using System;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities.PyDimensions
{
    /// <summary>
    /// <c>DAEUtk</c> represents a PyProfile Utk table record.
    /// </summary>
    [Serializable]
    public class DAEUtk
    {
        public virtual string UtkKod { get; set; }
        public virtual string Nev { get; set; }
        public virtual string Cim { get; set; }
        public virtual string Szamla { get; set; }
        public virtual string Megjegyzes { get; set; }
        /// <summary>
        /// ErvKezd, ErvVege and Torolt are strings, so no date or flag parsing happens in this
        /// class.
        /// </summary>
        public virtual string ErvKezd { get; set; }
        public virtual string ErvVege { get; set; }
        public virtual string Tipus { get; set; }
        public virtual string Munkaszam { get; set; }
        public virtual string Torolt { get; set; }
    }
}
