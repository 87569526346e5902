using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of OPUS.V_VEZETO_DOLGOZO view (leader - employee pairs, the OPUS side of OH_VEZETO_DOLGOZO)
    /// </summary>
    [Serializable]
    public class OpusVVezetoDolgozo : EntityBase
    {
        /// <summary>
        /// OpusVVezetoDolgozo constructor
        /// </summary>
        public OpusVVezetoDolgozo()
        {
            // Key parts start at 0 and ErvKezd at a single space, so a fresh instance has a
            // non-null key that Equals and GetHashCode can work with.
            VezAzonK = 0;
            DolgBerAzon = 0;
            ErvKezd = " ";
            ErvVege = " ";
            VezetoTorzs = null;
            DolgozoTorzs = null;
        }

        /// <summary>VEZ_AZON_K (key part; leader's TORZS.AZON_K)</summary>
        public virtual int VezAzonK { get; set; }

        /// <summary>DOLG_BER_AZON (key part; employee's JOGVISZONYBER.BER_AZON)</summary>
        public virtual int DolgBerAzon { get; set; }

        /// <summary>ERV_KEZD (key part)</summary>
        public virtual string ErvKezd { get; set; }

        /// <summary>ERV_VEGE</summary>
        public virtual string ErvVege { get; set; }

        /// <summary>VEZ_AZON_K: the leader (pairs with OpusTorzs.m_OPUS_V_VEZETO_DOLGOZO, the leader's employees)</summary>
        public virtual OpusTorzs VezetoTorzs { get; set; }

        /// <summary>DOLG_AZON_K: the employee (pairs with OpusTorzs.m_OPUS_V_VEZETO, the employee's leaders)</summary>
        public virtual OpusTorzs DolgozoTorzs { get; set; }

        /// <summary>
        /// Composite key (VEZ_AZON_K, DOLG_BER_AZON, ERV_KEZD) equality
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            if ((obj == null) || (obj.GetType() != GetType()))
                return false;

            OpusVVezetoDolgozo other = (OpusVVezetoDolgozo)obj;
            // Only the three key columns count. ErvVege and the two OpusTorzs references are
            // ignored, and ErvKezd is compared ordinally and case-sensitively.
            return VezAzonK == other.VezAzonK
                && DolgBerAzon == other.DolgBerAzon
                && string.Equals(ErvKezd, other.ErvKezd);
        }

        /// <summary>
        /// Composite key (VEZ_AZON_K, DOLG_BER_AZON, ERV_KEZD) hash
        /// </summary>
        public override int GetHashCode()
        {
            // Example for (1, 2, null): 57*27+1 = 1540, 1540*27+2 = 41582, 41582*27+0 = 1122714.
            // Large ids wrap in an unchecked context.
            int hash = 57;
            hash = 27 * hash + VezAzonK.GetHashCode();
            hash = 27 * hash + DolgBerAzon.GetHashCode();
            hash = 27 * hash + (ErvKezd == null ? 0 : ErvKezd.GetHashCode());
            return hash;
        }
    }
}
