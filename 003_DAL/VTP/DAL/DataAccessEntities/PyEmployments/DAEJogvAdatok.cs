/*
 * Holds one data row whose identity is the pair BerAzon and Tetel; Equals and GetHashCode read
 * only that pair, so rows sharing it match in hashed collections whatever their other fields hold.
 */
namespace VTP.DAL.DataAccessEntities.PyEmployments
{
    public class DAEJogvAdatok
    {

        public virtual float BerAzon { get; set; }
        public virtual float Tetel { get; set; }
        public virtual int AdatCsoport { get; set; }
        public virtual int AdatKod { get; set; }
        public virtual string Kezd { get; set; }
        public virtual string Vege { get; set; }
        public virtual string OkmSzama { get; set; }
        public virtual string Megjegyzes { get; set; }
        public virtual string Torolt { get; set; }
        public virtual string Mg { get; set; }
        public virtual string MgDat { get; set; }
        public virtual string Targyho { get; set; }
        public virtual string MgTor { get; set; }
        public virtual string TorDat { get; set; }
        public virtual string TorHo { get; set; }


        // override equals
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any object that is not a DAEJogvAdatok becomes null here, so the method returns
            // false instead of throwing.
            DAEJogvAdatok entity = obj as DAEJogvAdatok;
            if (entity == null)
            {
                return false;
            }

            // Float comparison is exact, so keys that differ only by rounding are unequal.
            if (this.BerAzon == entity.BerAzon && this.Tetel == entity.Tetel)
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            int hash = this.GetType().GetHashCode();
            // Multiplying by 397 before each XOR means swapping the two key values normally
            // changes the hash.
            hash = (hash * 397) ^ BerAzon.GetHashCode();
            hash = (hash * 397) ^ Tetel.GetHashCode();

            return hash;
        }
    }
}
