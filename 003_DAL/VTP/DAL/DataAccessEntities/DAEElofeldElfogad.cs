namespace VTP.DAL.DataAccessEntities
{
    /// <summary>
    /// ELOFELD_ELFOGAD tábla üzleti réteg (BLL) entitása
    /// </summary>
    public class DAEElofeldElfogad
    {
        /// <summary>
        /// Alapértelmezett konstruktor
        /// </summary>
        public DAEElofeldElfogad() { }

        /// <summary>
        /// EFE_AZON mező (PK)
        /// </summary>
        public virtual int EfeAzon { get; set; }

        /// <summary>
        /// EFX_AZON mező
        /// </summary>
        public virtual int EfxAzon { get; set; }

        /// <summary>
        /// ELFOGADVA mező
        /// </summary>
        public virtual string Elfogadva { get; set; }

        /// <summary>
        /// MG mező
        /// </summary>
        public virtual string Mg { get; set; }

        /// <summary>
        /// MG_DAT mező
        /// </summary>
        public virtual string MgDat { get; set; }
    }
}
