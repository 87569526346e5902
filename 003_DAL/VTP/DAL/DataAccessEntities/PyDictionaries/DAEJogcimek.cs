/*
 * Carries seven string properties and no logic. Every property is virtual so a proxy can override
 * it, and all values, including any dates or codes, are kept as text.
 */
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities.PyDictionaries
{
    public class DAEJogcimek
    {
        public virtual string JogcimKod { get; set; }
        public virtual string Nev { get; set; }
        public virtual string NevEn { get; set; }
        public virtual string ErvKezd { get; set; }
        public virtual string ErvVege { get; set; }
        public virtual string VonTip { get; set; }
        public virtual string NevBe { get; set; }         
    }
}
