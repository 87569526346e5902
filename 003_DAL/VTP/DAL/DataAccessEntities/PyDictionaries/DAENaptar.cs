/*
 * Holds one dated row as strings, with the year nullable so it can be absent.
 */
namespace VTP.DAL.DataAccessEntities.PyDictionaries
{
    public class DAENaptar
    {

        public virtual string Datum { get; set; }
        public virtual int? Ev { get; set; }
        public virtual string Jelleg { get; set; }
        public virtual string Mg { get; set; }
        public virtual string MgDat { get; set; }
    }
}
