/*
 * Holds one link between the users VezUserId and DolgUserId, with string validity dates,
 * identifiers and modification fields. Two instances are equal when VezUserId, DolgUserId and
 * ErvKezd all match, and the hash is built from the same three values, so equal instances hash
 * alike.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpRights.UserRight
{
    [Serializable]
    public class DAEOhVezetoDolgozo
    {
        public virtual int VezUserId { get; set; }
        public virtual int DolgUserId { get; set; }
        public virtual String ErvKezd { get; set; }
        public virtual int VezAzonK { get; set; }
        public virtual int DolgBerAzon { get; set; }
        public virtual String ErvVege { get; set; }
        /// <summary>
        /// ModUser and DsAzon are nullable and take no part in equality or hashing.
        /// </summary>
        public virtual int? ModUser { get; set; }
        public virtual String ModDate { get; set; }
        public virtual int? DsAzon { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The as-cast yields null for any other type, so such objects are unequal, while an
            // instance of a derived type can still compare equal.
            var t = obj as DAEOhVezetoDolgozo;
            if (t == null)
            {
                return false;
            }
            if (VezUserId == t.VezUserId
                && DolgUserId == t.DolgUserId
                && ErvKezd == t.ErvKezd)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is seeded with the runtime type's hash, and each key is folded in by
            // multiplying by 397 and XOR-ing. For example, with seed h and VezUserId 5, the first
            // step gives (h * 397) ^ 5.
            int hash = GetType().GetHashCode();
            hash = (hash * 397) ^ VezUserId.GetHashCode();
            hash = (hash * 397) ^ DolgUserId.GetHashCode();
            hash = (hash * 397) ^ ErvKezd.GetHashCode();
            return hash;
        }
    }
}
