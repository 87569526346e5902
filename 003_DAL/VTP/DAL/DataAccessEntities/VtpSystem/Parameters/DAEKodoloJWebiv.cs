/*
 * Data-access counterpart of OpusKodoloJ's attributes with the same property names, except that
 * Ertek is a float here rather than an int, so fractional values are kept. It has no custom
 * equality.
 */
namespace VTP.DAL.DataAccessEntities.VtpSystem.Parameters
{
    public class DAEKodoloJWebiv
    {
        public virtual string Tipus { get; set; }

        public virtual int Sorszam { get; set; }

        public virtual string JogcimKod { get; set; }

        public virtual string AlkMod { get; set; }

        public virtual string Kezd { get; set; }

        public virtual string Vege { get; set; }

        public virtual float Ertek { get; set; }

        public virtual string Csoport1 { get; set; }

        public virtual string Csoport2 { get; set; }

        public virtual string Csoport3 { get; set; }

        public virtual string Szoveg { get; set; }
    }
}
