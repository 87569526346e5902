/*
 * Holds one code-dictionary entry identified by the pair AdatCsoport and AdatKod. Equals and
 * GetHashCode both use only that pair, which matches the composite id in DAEAdatKodMap. Sets and
 * dictionaries therefore treat two instances with the same pair as one item, whatever their other
 * fields hold.
 */
namespace VTP.DAL.DataAccessEntities.PyDictionaries
{
    public class DAEAdatKod
    {
        #region Properties & Members
        public virtual long AdatCsoport { get; set; }
        public virtual long AdatKod { get; set; }
        public virtual string Nev { get; set; }
        public virtual string ErvKezd { get; set; }
        public virtual string ErvVege { get; set; }
        public virtual string Torolt { get; set; }
        public virtual long? Compid { get; set; }
        public virtual string SKod { get; set; }
        public virtual string Torolheto { get; set; }
        public virtual string Mg { get; set; }
        public virtual string MgDat { get; set; }
        public virtual string Targyho { get; set; }
        public virtual string MgTor { get; set; }
        public virtual string TorDat { get; set; }
        public virtual string TorHo { get; set; }
        #endregion

        #region Override kiegészítések
        /// <summary>
        /// Returns false for null or for any object the as cast cannot turn into a DAEAdatKod.
        /// Otherwise the result depends only on the two key fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var t = obj as DAEAdatKod;
            if (t == null)
                return false;
            if ((AdatKod == t.AdatKod) && (AdatCsoport == t.AdatCsoport))
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Starts from the runtime type's hash, then multiplies by 397 before each XOR, so the
            // order of AdatKod and AdatCsoport affects the result.
            int hashCode = GetType().GetHashCode();
            hashCode = (hashCode * 397) ^ AdatKod.GetHashCode();
            hashCode = (hashCode * 397) ^ AdatCsoport.GetHashCode();
            return hashCode;
        }
        #endregion
    }
}
