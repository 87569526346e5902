/*
 * Holds one OPUS.EGYSEG row keyed by EGYSEG_KOD as a serializable entity of seventeen string
 * columns and two lists of related rows. The constructor sets every string to a single space and
 * each list to an empty List, so a new instance has no nulls. Virtual members allow NHibernate to
 * proxy the entity.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of OPUS.EGYSEG table
    /// </summary>
    [Serializable]
    public class OpusEgyseg : EntityBase
    {
        /// <summary>
        /// OpusEgyseg constructor
        /// </summary>
        public OpusEgyseg()
        {
            // Even the key EgysegKod starts as a single space, so a new unit has no usable code
            // until one is assigned.
            EgysegKod = " ";
            Nev = " ";
            BankSzlasz = " ";
            Cim = " ";
            Megye = " ";
            FelEgyseg = " ";
            KifHely = " ";
            KifCsoport = " ";
            // The validity bounds ERV_KEZD and ERV_VEGE are held as strings, not dates, and start
            // as a single space like the rest.
            ErvKezd = " ";
            ErvVege = " ";
            Torolt = " ";
            Mg = " ";
            MgDat = " ";
            Targyho = " ";
            MgTor = " ";
            TorDat = " ";
            TorHo = " ";
            // Empty lists let callers add related rows to a new unit without a null check.
            VtpJogEgysegList = new List<VtpJogEgyseg>();
            JogviszonyberList = new List<OpusJogviszonyber>();
        }

        /// <summary>EGYSEG_KOD (key)</summary>
        public virtual string EgysegKod { get; set; }

        /// <summary>NEV</summary>
        public virtual string Nev { get; set; }

        /// <summary>BANK_SZLASZ</summary>
        public virtual string BankSzlasz { get; set; }

        /// <summary>CIM</summary>
        public virtual string Cim { get; set; }

        /// <summary>MEGYE</summary>
        public virtual string Megye { get; set; }

        /// <summary>FEL_EGYSEG</summary>
        public virtual string FelEgyseg { get; set; }

        /// <summary>KIF_HELY</summary>
        public virtual string KifHely { get; set; }

        /// <summary>KIF_CSOPORT</summary>
        public virtual string KifCsoport { get; set; }

        /// <summary>ERV_KEZD</summary>
        public virtual string ErvKezd { get; set; }

        /// <summary>ERV_VEGE</summary>
        public virtual string ErvVege { get; set; }

        /// <summary>TOROLT</summary>
        public virtual string Torolt { get; set; }

        /// <summary>MG</summary>
        public virtual string Mg { get; set; }

        /// <summary>MG_DAT</summary>
        public virtual string MgDat { get; set; }

        /// <summary>TARGYHO</summary>
        public virtual string Targyho { get; set; }

        /// <summary>MG_TOR</summary>
        public virtual string MgTor { get; set; }

        /// <summary>TOR_DAT</summary>
        public virtual string TorDat { get; set; }

        /// <summary>TOR_HO</summary>
        public virtual string TorHo { get; set; }

        /// <summary>Jogosultak (VTP_JOG_EGYSEG.EGYSEG_KOD)</summary>
        public virtual IList<VtpJogEgyseg> VtpJogEgysegList { get; set; }

        /// <summary>Jogviszonyok (JOGVISZONYBER.EGYSEG_KOD)</summary>
        public virtual IList<OpusJogviszonyber> JogviszonyberList { get; set; }
    }
}
