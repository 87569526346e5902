/*
 * Holds one OPUS.JOGCIMEK row keyed by JOGCIM_KOD as a serializable entity of seven string
 * columns, each set to a single space by the constructor so that none starts null.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of OPUS.JOGCIMEK table
    /// </summary>
    [Serializable]
    public class OpusJogcimek : EntityBase
    {
        /// <summary>
        /// OpusJogcimek constructor
        /// </summary>
        public OpusJogcimek()
        {
            JogcimKod = " ";
            Nev = " ";
            NevEn = " ";
            // The validity bounds are strings too, starting as a single space rather than a date.
            ErvKezd = " ";
            ErvVege = " ";
            VonTip = " ";
            NevBe = " ";
        }

        /// <summary>JOGCIM_KOD (key)</summary>
        public virtual string JogcimKod { get; set; }

        /// <summary>NEV</summary>
        public virtual string Nev { get; set; }

        /// <summary>NEV_EN</summary>
        public virtual string NevEn { get; set; }

        /// <summary>ERV_KEZD</summary>
        public virtual string ErvKezd { get; set; }

        /// <summary>ERV_VEGE</summary>
        public virtual string ErvVege { get; set; }

        /// <summary>VON_TIP</summary>
        public virtual string VonTip { get; set; }

        /// <summary>NEV_BE</summary>
        public virtual string NevBe { get; set; }
    }
}
