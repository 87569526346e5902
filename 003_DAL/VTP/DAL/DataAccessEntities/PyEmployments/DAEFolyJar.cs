/*
 * Holds one BerAzon/TetelFoly row of string and decimal columns. The constructor fills the text
 * columns with a space and sets Torolt to "0". Equality and hashing use only the two integer keys,
 * so the instance behaves as an identity in sets and dictionaries.
 */
namespace VTP.DAL.DataAccessEntities.PyEmployments
{
    public class DAEFolyJar
    {
        public DAEFolyJar()
        {
            // Every text column starts as a single space rather than null, and Torolt starts as
            // "0". A new object therefore has a value in every string column without any further
            // assignment.
            JogcimKod = JogcimKezd = JogcimVege = JogcimVege2 = Mg = MgDat = " ";
            Torolt = "0";
        }

        public virtual int BerAzon { get; set; }

        public virtual int TetelFoly { get; set; }

        public virtual string JogcimKod { get; set; }

        public virtual string JogcimKezd { get; set; }

        public virtual string JogcimVege { get; set; }

        public virtual string JogcimVege2 { get; set; }

        public virtual decimal Ertek { get; set; }

        public virtual string Torolt { get; set; }

        public virtual string Mg { get; set; }

        public virtual string MgDat { get; set; }

        /// <summary>
        /// DAEFolyJar objektumok összehasonlítása
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            DAEFolyJar compare = obj as DAEFolyJar;
            if (compare == null)
            {
                return false;
            }
            // Only BerAzon and TetelFoly are compared. Two instances that differ in JogcimKod,
            // Ertek or any other column still count as equal.
            if (BerAzon == compare.BerAzon  && TetelFoly == compare.TetelFoly)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash mixes the type's hash with the same two keys used by Equals, multiplying by
            // 397 before each XOR. Objects that are equal therefore hash alike.
            int result = GetType().GetHashCode();
            result = (result * 397) ^ TetelFoly.GetHashCode();
            result = (result * 397) ^ BerAzon.GetHashCode();
            return result;
        }

    }
}
