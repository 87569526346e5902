/*
 * Carries one row of an EGYSEG table as plain string properties, with no constructor and no
 * equality override. Every property therefore starts as null, unlike the entity classes that start
 * their strings at a single space. The class does not derive from DAEObject.
 */
using System;

namespace VTP.DAL.DataAccessEntities.PyDimensions
{
    /// <summary>
    /// Entity class, EGYSEG
    /// </summary>
    [Serializable]
    public class DAEEgyseg
    {
        public virtual string EgysegKod { get; set; }
        public virtual string Nev { get; set; }
        /// <summary>
        /// The validity bounds are plain strings; nothing here checks their format or that the
        /// start comes before the end.
        /// </summary>
        public virtual string ErvKezd { get; set; }
        public virtual string ErvVege { get; set; }
        public virtual string Torolt { get; set; }
        public virtual string BankSzlasz { get; set; }
        public virtual string Cim { get; set; }
        public virtual string Megye { get; set; }
        public virtual string FelEgyseg { get; set; }
        public virtual string KifHely { get; set; }
        public virtual string KifCsoport { get; set; }
        public virtual string Mg { get; set; }
        public virtual string MgDat { get; set; }
        public virtual string Targyho { get; set; }
        public virtual string MgTor { get; set; }
        public virtual string TorDat { get; set; }
        public virtual string TorHo { get; set; }
    }
}
