/*
 * Holds one OPUS.BGENERATOR row as a serializable entity of twenty fields: the BGEN_KULCS key,
 * eighteen more int columns and the string TARGYHO. The constructor fills every field, so a fresh
 * instance has zero in each number and a non-null TARGYHO. Properties are virtual so NHibernate
 * can subclass the entity for lazy-loading proxies.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of OPUS.BGENERATOR table
    /// </summary>
    [Serializable]
    public class OpusBgenerator : EntityBase
    {
        /// <summary>
        /// OpusBgenerator constructor
        /// </summary>
        public OpusBgenerator()
        {
            // Every int starts at 0, which is also the CLR default, so these assignments change no
            // int value but keep each column's starting value explicit in one place.
            BgenKulcs = 0;
            BerAzon = 0;
            RendAzon = 0;
            PartnerKod = 0;
            AdatCsoport = 0;
            ElszAzon = 0;
            HianyAzon = 0;
            HnaploAzon = 0;
            EsetiAzon = 0;
            FolyAzon = 0;
            // TARGYHO starts as a single space, not null, the same placeholder OpusEgyseg and
            // OpusJogcimek use for their strings.
            Targyho = " ";
            Kezdes = 0;
            TeljKod = 0;
            TeljSorsz = 0;
            MnypSorsz = 0;
            MKapcs = 0;
            MkRend = 0;
            OraSorszam = 0;
            Bonus1 = 0;
            Bonus2 = 0;
        }

        /// <summary>BGEN_KULCS (key)</summary>
        public virtual int BgenKulcs { get; set; }

        /// <summary>BER_AZON</summary>
        public virtual int BerAzon { get; set; }

        /// <summary>REND_AZON</summary>
        public virtual int RendAzon { get; set; }

        /// <summary>PARTNER_KOD</summary>
        public virtual int PartnerKod { get; set; }

        /// <summary>ADAT_CSOPORT</summary>
        public virtual int AdatCsoport { get; set; }

        /// <summary>ELSZ_AZON</summary>
        public virtual int ElszAzon { get; set; }

        /// <summary>HIANY_AZON</summary>
        public virtual int HianyAzon { get; set; }

        /// <summary>HNAPLO_AZON</summary>
        public virtual int HnaploAzon { get; set; }

        /// <summary>ESETI_AZON</summary>
        public virtual int EsetiAzon { get; set; }

        /// <summary>FOLY_AZON</summary>
        public virtual int FolyAzon { get; set; }

        /// <summary>TARGYHO</summary>
        public virtual string Targyho { get; set; }

        /// <summary>KEZDES</summary>
        public virtual int Kezdes { get; set; }

        /// <summary>TELJ_KOD</summary>
        public virtual int TeljKod { get; set; }

        /// <summary>TELJ_SORSZ</summary>
        public virtual int TeljSorsz { get; set; }

        /// <summary>MNYP_SORSZ</summary>
        public virtual int MnypSorsz { get; set; }

        /// <summary>M_KAPCS</summary>
        public virtual int MKapcs { get; set; }

        /// <summary>MK_REND</summary>
        public virtual int MkRend { get; set; }

        /// <summary>ORA_SORSZAM</summary>
        public virtual int OraSorszam { get; set; }

        /// <summary>BONUS1</summary>
        public virtual int Bonus1 { get; set; }

        /// <summary>BONUS2</summary>
        public virtual int Bonus2 { get; set; }
    }
}
