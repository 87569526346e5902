namespace VTP.DAL.DataAccessEntities.PyDictionaries
{
	/// <summary>
    /// Az OPUSnál nincs azonosító minden szókincshez, ezért kulcselem kódot rendelünk minden táblához aminek szükséges. 
    /// A KEY_TABLE-ben tároljuk a tábla kulcselem kódját (KT_KOD) és a szótár megnevezését (KT_LEIRAS). 
    /// A KT_NEXT_KEY-ben tároljuk a soron következő azonosítót. 
    /// </summary>
    public class DAEKeyTable
    {
        public virtual string KtKod { get; set; }
        public virtual string KtLeiras { get; set; }
        /// <summary>
        /// Whoever takes a key must also advance this value, or the next caller gets the same
        /// identifier.
        /// </summary>
        public virtual int KtNextKey { get; set; }
    }
}
