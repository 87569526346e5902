/*
 * Holds one absence record keyed by BerAzon and Sorszam, with fields for its reason, start and
 * end, deletion, hours and days. It defines value equality, so two separately loaded instances
 * compare equal when their identifying fields match.
 */
namespace VTP.DAL.DataAccessEntities.PyAbsence
{
    /// <summary>
    /// Represents the absence entity.
    /// </summary>
    public class DAEBerHianyzas
    {
        #region kulcsok

        public virtual int BerAzon { get; set; }
        public virtual int Sorszam { get; set; }


        #endregion

        public virtual int AzonK { get; set; }
        public virtual string HiOka { get; set; }
        public virtual string HKezd { get; set; }
        public virtual string HVege { get; set; }
        public virtual string Targyho { get; set; }
        public virtual string Torolt { get; set; }
        public virtual string TorHo { get; set; }
        public virtual string Mg { get; set; }
        public virtual string MgDat { get; set; }
        public virtual string MgTor { get; set; }
        public virtual string TorDat { get; set; }
        public virtual int TorElsz { get; set; }
        public virtual string UtkKod { get; set; }
        public virtual string UzemKod { get; set; }
        public virtual string Munkaszam { get; set; }
        public virtual string EgysegKod { get; set; }
        public virtual int HiOra { get; set; }
        public virtual int HiMnap { get; set; }
        public virtual float HiSzamMnap { get; set; }
        public virtual string HiKezdHo { get; set; }
        public virtual int ModStatusz { get; set; }

        /// <summary>
        /// Equal only when obj is a DAEBerHianyzas with the same BerAzon, AzonK and Sorszam. AzonK
        /// counts here even though it sits outside the key region, and every other field is
        /// ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            DAEBerHianyzas beHiany = obj as DAEBerHianyzas;
            if (beHiany == null)
                return false;

            if (BerAzon == beHiany.BerAzon
                && AzonK == beHiany.AzonK
                && Sorszam == beHiany.Sorszam
                )
                return true;
            return false;
        }

        /// <summary>
        /// Mixes the type's hash with AzonK, BerAzon and Sorszam by multiplying by 397 and XOR-ing,
        /// so instances of one type that Equals matches hash alike. The int product wraps silently
        /// in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hashcode = GetType().GetHashCode();
            hashcode = (hashcode*397) ^ AzonK.GetHashCode();
            hashcode = (hashcode*397) ^ BerAzon.GetHashCode();
            hashcode = (hashcode*397) ^ Sorszam.GetHashCode();
            return hashcode;
        }
    }
}
