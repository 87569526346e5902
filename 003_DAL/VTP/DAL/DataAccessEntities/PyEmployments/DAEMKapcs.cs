/*
 * Holds one row of text and numeric fields whose identity is the composite key Sorszam, BerAzon
 * and MkRend. Equals compares only those three fields, and GetHashCode mixes the same three fields
 * with the runtime type.
 */
namespace VTP.DAL.DataAccessEntities.PyEmployments
{
    public class DAEMKapcs
    {
        public virtual int Sorszam { get; set; }
        public virtual float BerAzon { get; set; }
        public virtual float MkRend { get; set; }
        public virtual string Tipus { get; set; }
        public virtual string ErvKezd { get; set; }
        public virtual string ErvVege { get; set; }
        public virtual string ErvVege2 { get; set; }
        public virtual string Targyho { get; set; }
        public virtual string Torolt { get; set; }
        public virtual string TorHo { get; set; }
        public virtual string MgTor { get; set; }
        public virtual string TorDat { get; set; }
        public virtual string UtElszHo { get; set; }
        public virtual float TorElsz { get; set; }
        public virtual string Mg { get; set; }
        public virtual string MgDat { get; set; }

        /// <summary>
        /// Accepts any instance castable to this class, subclasses included. The two float keys are
        /// compared with exact ==, so values that differ only by rounding count as different.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var t = obj as DAEMKapcs;

            if (t == null)
            {
                return false;
            }
            if (Sorszam == t.Sorszam &&
               BerAzon == t.BerAzon &&
               MkRend == t.MkRend)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each step is (result * 397) ^ field, since * binds tighter than ^. In an unchecked
        /// context the multiplication wraps on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            var result = GetType().GetHashCode();
            result = result * 397 ^ Sorszam.GetHashCode();
            result = result * 397 ^ BerAzon.GetHashCode();
            result = result * 397 ^ MkRend.GetHashCode();
            return result;
        }
    }
}
