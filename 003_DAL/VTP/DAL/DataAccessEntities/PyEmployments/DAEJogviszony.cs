/*
 * Holds one record identified by the triple BerAzon, JogvAz and TetelszJ, with codes and dates
 * held as strings. The constructor sets every string property to a single space, so a new instance
 * starts with no null strings, while the numeric fields start at 0. Equals and GetHashCode both
 * rely on the same three integers alone.
 */
namespace VTP.DAL.DataAccessEntities.PyEmployments
{
    public class DAEJogviszony
    {
        /// <summary>
        /// The chained assignment gives all eighteen string properties the same one-space value. A
        /// string property added later stays null unless it is added to this chain.
        /// </summary>
        public DAEJogviszony()
        {
            JogvTol = JogvIg = MKod = MunkKod = JgvfKod = Aktualis = Szamf = KkMost = Feor = TanBesz = JogvJelleg = 
                Torzssz = Javitva = TbTrsz = Mg = MgDat = TbigDatum = JogvKod = " ";
        }

        public virtual int JogvAz
        {
            get;
            set;
        }
        public virtual int TetelszJ
        {
            get;
            set;
        }

        public virtual int BerAzon
        {
            get;
            set;
        }

        public virtual string JogvTol
        {
            get;
            set;
        }

        public virtual string JogvIg
        {
            get;
            set;
        }

        public virtual long AzonK
        {
            get;
            set;
        }

        public virtual string MKod
        {
            get;
            set;
        }

        public virtual string MunkKod
        {
            get;
            set;
        }

        public virtual string JgvfKod
        {
            get;
            set;
        }

        public virtual string JogvKod
        {
            get;
            set;
        }

        public virtual string Aktualis
        {
            get;
            set;
        }

        public virtual string Szamf
        {
            get;
            set;
        }

        public virtual string KkMost
        {
            get;
            set;
        }

        public virtual string Feor
        {
            get;
            set;
        }

        public virtual int BSzEv
        {
            get;
            set;
        }

        public virtual int FelhNapok
        {
            get;
            set;
        }

        public virtual string TanBesz
        {
            get;
            set;
        }

        public virtual string JogvJelleg
        {
            get;
            set;
        }
        public virtual string Torzssz
        {
            get;
            set;
        }

        public virtual string Javitva
        {
            get;
            set;
        }

        public virtual string TbTrsz
        {
            get;
            set;
        }

        public virtual string Mg
        {
            get;
            set;
        }

        public virtual string MgDat
        {
            get;
            set;
        }
        public virtual int TbigKiad
        {
            get;
            set;
        }
        public virtual string TbigDatum
        {
            get;
            set;
        }

        #region Override kiegészítések

        /// <summary>
        /// Returns false for null or a non-DAEJogviszony. Otherwise two instances are equal only
        /// when all three key integers match; for example, (BerAzon 5, JogvAz 1, TetelszJ 2) equals
        /// another (5, 1, 2) even if their JogvTol values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var t = obj as DAEJogviszony;
            if (t == null)
                return false;
            if ((BerAzon == t.BerAzon) &&
                (JogvAz == t.JogvAz) &&
                (TetelszJ == t.TetelszJ))
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Folds the type hash with JogvAz, BerAzon and TetelszJ, in that order, using
            // multiply-by-397 and XOR. This covers the same three fields that Equals compares, so
            // equal instances of this class hash alike.
            int hashCode = GetType().GetHashCode();
            hashCode = (hashCode * 397) ^ JogvAz.GetHashCode();
            hashCode = (hashCode * 397) ^ BerAzon.GetHashCode();
            hashCode = (hashCode * 397) ^ TetelszJ.GetHashCode();
            return hashCode;
        }
        #endregion
    }
}
