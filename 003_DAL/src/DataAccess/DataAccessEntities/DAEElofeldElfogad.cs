/*
 * Property holder for one acceptance row: two integer ids plus Elfogadva, Mg and MgDat strings,
 * with no defaults or equality logic.
 */
namespace VTP.DAL.DataAccessEntities
{
   public class DAEElofeldElfogad
    {
        public virtual int EfeAzon { get; set; }

        public virtual int EfxAzon { get; set; }

        public virtual string Elfogadva { get; set; }

        public virtual string Mg { get; set; }

        public virtual string MgDat { get; set; }
    }
}
