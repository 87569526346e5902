/*
 * Holds one row of employment-related data as a plain object with virtual get/set properties and a
 * constructor that sets their starting values. On a new instance, every int the constructor
 * touches is 0, most strings are a single space, and Torolt is "0". A few properties are not
 * touched by the constructor and keep the language defaults, so code reading a fresh instance must
 * allow for 0 or null there. Because the properties are virtual, a runtime proxy subclass can
 * override any of them.
 */
namespace VTP.DAL.DataAccessEntities.PyEmployments
{
    public class DAEJogviszonyber
    {
        /// <summary>
        /// Takes no arguments and reads nothing, so any two new instances start equal field by
        /// field. A property added below needs a decision here: a space, "0", 0, or the plain
        /// default.
        /// </summary>
        public DAEJogviszonyber()
        {
            this.BerAzon = 0;
            // Strings start as one space rather than null or empty, so each of these fields
            // already holds a non-null one-character value before anything else is set.
            this.UtkKod = " ";
            this.UzemKod = " ";
            this.Munkaszam = " ";
            this.EgysegKod = " ";
            this.MvIdotartama = " ";
            this.ElsoMhely = 0;
            this.ElozoMvvege = " ";
            this.KBerAzon = 0;
            this.SzolgIdoKezd = " ";
            this.Belepes = " ";
            this.AlkMod = " ";
            this.ProbaidoVege = " ";
            this.ProbaidoNap = 0;
            this.SzerzodesLejar = " ";
            this.Kilepes = " ";
            this.KilepMod = " ";
            this.FelmondasiIdo = 0;
            this.KifHely = " ";
            this.KifCsoport = 0;
            this.Berezes = 0;
            this.Szellemi = " ";
            this.MhTel = " ";
            this.AlkIg = " ";
            this.ErkBiz = " ";
            this.KulfMvEng = " ";
            this.SzerzodesSzama = " ";
            this.FoMunkahely = " ";
            this.MegbizJogcim = " ";
            this.MunkavegzTipus = 0;
            this.FolyTipus = 0;
            this.SzerzodesOssz = 0;
            this.HaviOssz = 0;
            this.Jogdij = 0;
            this.SzamfJogdij = 0;
            this.MunkaDij = 0;
            this.SzamfMdij = 0;
            this.SzerzSzemelyi = 0;
            // Torolt is the one string here that starts as "0" instead of a space.
            this.Torolt = "0";
            this.Mg = " ";
            this.MgDat = " ";
            this.Targyho = " ";
            this.TorHo = " ";
            this.MgTor = " ";
            this.TorDat = " ";
            this.Valtozott = 0;
            this.MnypJelent = " ";
            this.MkRend = " ";
            this.Koltsegh = " ";
            this.UtLedMnap = " ";
            this.JogcKod = " ";
            this.Ekod = " ";
            this.Szamfejt = " ";
            this.Feor2 = " ";
            this.BoAzon = 0;
            this.FolyKezd = " ";
            this.TorzsKezd = " ";
            this.JuKezd = " ";
            this.JbKezd = " ";
            this.Kartyaszam = " ";
        }
        
        public virtual int BerAzon { get; set; }

        public virtual string UtkKod { get; set; }

        public virtual string UzemKod { get; set; }

        public virtual string Munkaszam { get; set; }

        public virtual string EgysegKod { get; set; }

        /// <summary>
        /// AzonK is not assigned in the constructor, so it stays 0 until set.
        /// </summary>
        public virtual int AzonK { get; set; }

        public virtual string MvIdotartama { get; set; }

        public virtual int ElsoMhely { get; set; }

        public virtual string ElozoMvvege { get; set; }

        /// <summary>
        /// ElozoMvMegszmod is not assigned in the constructor, so it stays null on a new instance,
        /// unlike ElozoMvvege, which starts as a space.
        /// </summary>
        public virtual string ElozoMvMegszmod { get; set; }

        public virtual int KBerAzon { get; set; }

        public virtual string SzolgIdoKezd { get; set; }

        public virtual string Belepes { get; set; }

        public virtual string AlkMod { get; set; }

        public virtual string ProbaidoVege { get; set; }

        public virtual int ProbaidoNap { get; set; }

        public virtual string SzerzodesLejar { get; set; }

        public virtual string Kilepes { get; set; }

        public virtual string KilepMod { get; set; }

        public virtual int FelmondasiIdo { get; set; }

        public virtual string KifHely { get; set; }

        public virtual int KifCsoport { get; set; }

        public virtual int Berezes { get; set; }

        public virtual string Szellemi { get; set; }

        public virtual string MhTel { get; set; }

        public virtual string AlkIg { get; set; }

        public virtual string ErkBiz { get; set; }

        public virtual string KulfMvEng { get; set; }

        public virtual string SzerzodesSzama { get; set; }

        public virtual string FoMunkahely { get; set; }

        public virtual string MegbizJogcim { get; set; }

        public virtual int MunkavegzTipus { get; set; }

        public virtual int FolyTipus { get; set; }

        public virtual int SzerzodesOssz { get; set; }

        public virtual int HaviOssz { get; set; }

        public virtual int Jogdij { get; set; }

        public virtual int SzamfJogdij { get; set; }

        public virtual int MunkaDij { get; set; }

        public virtual int SzamfMdij { get; set; }

        public virtual int SzerzSzemelyi { get; set; }

        /// <summary>
        /// SzamfSzemelyi, SzamfOssz and KifizOssz are left out of the constructor and start at 0.
        /// </summary>
        public virtual int SzamfSzemelyi { get; set; }

        public virtual int SzamfOssz { get; set; }

        public virtual int KifizOssz { get; set; }

        public virtual string Torolt { get; set; }

        public virtual string Mg { get; set; }

        public virtual string MgDat { get; set; }

        public virtual string Targyho { get; set; }

        public virtual string TorHo { get; set; }

        public virtual string MgTor { get; set; }

        public virtual string TorDat { get; set; }

        public virtual int Valtozott { get; set; }

        public virtual string MnypJelent { get; set; }

        public virtual string MkRend { get; set; }

        public virtual string Koltsegh { get; set; }

        public virtual string UtLedMnap { get; set; }

        public virtual string JogcKod { get; set; }

        public virtual string Ekod { get; set; }

        public virtual string Szamfejt { get; set; }

        public virtual string Feor2 { get; set; }

        public virtual int BoAzon { get; set; }

        public virtual string FolyKezd { get; set; }

        public virtual string TorzsKezd { get; set; }

        public virtual string JuKezd { get; set; }

        public virtual string JbKezd { get; set; }

        public virtual string Kartyaszam { get; set; }
    }
}
