/*
 * Holds one float and two string values as settable properties, with no logic.
 */
namespace VTP.DAL.DataAccessEntities
{
    public class DAEMNev
    {

        public virtual float MkRend { get; set; }
        public virtual string Nev { get; set; }
        public virtual string Tipus { get; set; }
    }
}
