/*
 * Entity for UZEM rows with every column, the ErvKezd and ErvVege values included, held as a
 * string. It has the same fields as the OpusUzem mapping in UzemMap, plus Torolt.
 */
using System;

namespace VTP.DAL.DataAccessEntities.PyDimensions
{
    /// <summary>
    /// Entity class, UZEM
    /// </summary>
    [Serializable]
    public class DAEUzem
    {
        public virtual string UzemKod { get; set; }
        public virtual string Nev { get; set; }
        public virtual string Cim { get; set; }
        public virtual string Szamla { get; set; }
        public virtual string Megjegyzes { get; set; }
        public virtual string ErvKezd { get; set; }
        public virtual string ErvVege { get; set; }
        public virtual string Tipus { get; set; }
        public virtual string Torolt { get; set; }
    }
}
