/*
 * Plain holder for one JOGV_ADATOK row, filled through DAEJogvAdatokMap. BerAzon and Tetel
 * together form its key, and the other values are decimals and strings with no checks of their
 * own. Properties are virtual because NHibernate lazy-load proxies override them.
 */
namespace VTP.DAL.DataAccessEntities.PyEmployments
{
    public class DAEJogvAdatok
    {
        public virtual int BerAzon { get; set; }

        public virtual int Tetel { get; set; }

        public virtual decimal AdatCsoport { get; set; }

        public virtual decimal AdatKod { get; set; }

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
    }
}
