/*
 * Holds one row of personal data as a plain object with virtual get/set properties. The
 * constructor sets every string property to a single space, so none of them is null on a new
 * instance. The two non-string properties, AzonK and Valtozott, are left alone and start at 0.
 * Because the properties are virtual, a runtime proxy subclass can override them.
 */
namespace VTP.DAL.DataAccessEntities.PyPerson
{
    public class DAETorzsber
    {
        /// <summary>
        /// Assigns " " to each of the forty-one string properties in turn. A string property added
        /// below needs a matching line here, or it will start as null while all the others start as
        /// a space.
        /// </summary>
        public DAETorzsber()
        {
            this.MnypKod = " ";
            this.Titulus = " ";
            this.Megszolitas = " ";
            this.LeanyNev = " ";
            this.SzulHely = " ";
            this.Allampolg = " ";
            this.SzemIgsz = " ";
            this.IdIrsz = " ";
            this.IdVaros = " ";
            this.IdCim = " ";
            this.TartHely = " ";
            this.LakasTel = " ";
            this.Adoszam = " ";
            this.Keokh = " ";
            this.UtlevelSzam = " ";
            this.HivSzszama = " ";
            this.CsaladiAllapot = " ";
            this.NyugdTsz = " ";
            this.Nykorhatar = " ";
            this.MunkakonyvSzam = " ";
            this.MnypSzamla = " ";
            this.KNev = " ";
            this.VNev = " ";
            this.MnypKezd = " ";
            this.Elozonev = " ";
            this.Kozternev = " ";
            this.Kozterjel = " ";
            this.Hazszam = " ";
            this.Epulet = " ";
            this.Lepcsohaz = " ";
            this.Emelet = " ";
            this.Ajto = " ";
            this.IrSzamKulf = " ";
            this.SzulKNev = " ";
            this.SzulVNev = " ";
            this.AnKNev = " ";
            this.AnVNev = " ";
            this.EMail = " ";
            this.EBer = " ";
            this.SzulOrszag = " ";
            this.EMailJelszo = " ";
        }
        
        /// <summary>
        /// AzonK is a long in this class and is not set by the constructor, so it starts at 0.
        /// </summary>
        public virtual long AzonK { get; set; }

        public virtual string MnypKod { get; set; }

        public virtual string Titulus { get; set; }

        public virtual string Megszolitas { get; set; }

        public virtual string LeanyNev { get; set; }

        public virtual string SzulHely { get; set; }

        public virtual string Allampolg { get; set; }

        public virtual string SzemIgsz { get; set; }

        public virtual string IdIrsz { get; set; }

        public virtual string IdVaros { get; set; }

        public virtual string IdCim { get; set; }

        public virtual string TartHely { get; set; }

        public virtual string LakasTel { get; set; }

        public virtual string Adoszam { get; set; }

        public virtual string Keokh { get; set; }

        public virtual string UtlevelSzam { get; set; }

        public virtual string HivSzszama { get; set; }

        public virtual string CsaladiAllapot { get; set; }

        public virtual string NyugdTsz { get; set; }

        public virtual string Nykorhatar { get; set; }

        public virtual string MunkakonyvSzam { get; set; }

        public virtual string MnypSzamla { get; set; }

        /// <summary>
        /// Valtozott is an int left out of the constructor, so it starts at 0.
        /// </summary>
        public virtual int Valtozott { get; set; }

        public virtual string KNev { get; set; }

        public virtual string VNev { get; set; }

        public virtual string MnypKezd { get; set; }

        public virtual string Elozonev { get; set; }

        public virtual string Kozternev { get; set; }

        public virtual string Kozterjel { get; set; }

        public virtual string Hazszam { get; set; }

        public virtual string Epulet { get; set; }

        public virtual string Lepcsohaz { get; set; }

        public virtual string Emelet { get; set; }

        public virtual string Ajto { get; set; }

        public virtual string IrSzamKulf { get; set; }

        public virtual string SzulKNev { get; set; }

        public virtual string SzulVNev { get; set; }

        public virtual string AnKNev { get; set; }

        public virtual string AnVNev { get; set; }

        public virtual string EMail { get; set; }

        public virtual string EBer { get; set; }

        public virtual string SzulOrszag { get; set; }

        public virtual string EMailJelszo { get; set; }
    }
}
