/*
 * Holds one row keyed by the pair BerAzon and Sorszam, with string and int properties that are all
 * virtual so that NHibernate can proxy them. An instance can be built empty, with most strings set
 * to a single space and Torolt to "0", or filled field by field from an OpusJogvtort during XML
 * import. StartDate and EndDate parse Kezd and Vege through VTPortal.Helper.StringToDate on first
 * read and cache the result in private fields. Equality and hashing use only the BerAzon and
 * Sorszam pair, so hash sets and dictionaries treat two instances with the same pair as one.
 */
using System;
using VTP.DAL.DataAccessEntities;
using VTPortal.DAL.Entities;
using System.Runtime.CompilerServices;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessEntities.PyEmployments
{
	[Serializable]
	public class DAEJogvtort
	{
        /// <summary>
        /// The blank-space defaults give each string column a non-null value. The import
        /// constructor does not chain to this one, so its fields get only what the source item
        /// holds.
        /// </summary>
        public DAEJogvtort()
        {
            UtkKod = " ";
            UzemKod = " ";
            Munkaszam = " ";
            EgysegKod = " ";
            MvIdotartama = " ";
            AlkMod = " ";
            SzerzodesLejar = " ";
            KifHely = " ";
            Szellemi = " ";
            Feor = " ";
            Kezd = " ";
            Vege = " ";
            HivSorsz = 0;
            MkRend = " ";
            Koltsegh = " ";
            Ekod = " ";
            Torolt = "0";
            Mg = " ";
            MgDat = " ";
            Targyho = " ";
            TorHo = " ";
            MgTor = " ";
            TorDat = " ";
            Feor2 = " ";
        }
		public virtual int BerAzon { get; set; }
		public virtual int Sorszam { get; set; }
		public virtual string UtkKod { get; set; }
		public virtual string UzemKod { get; set; }
		public virtual string Munkaszam { get; set; }
		public virtual string EgysegKod { get; set; }
		public virtual int AzonK { get; set; }
		public virtual string MvIdotartama { get; set; }
		public virtual string AlkMod { get; set; }
		public virtual string SzerzodesLejar { get; set; }
		public virtual string KifHely { get; set; }
		public virtual int Berezes { get; set; }
		public virtual string Szellemi { get; set; }
		public virtual string Feor { get; set; }

        /// <summary>
        /// Cache behind StartDate. Null means Kezd has not been parsed yet.
        /// </summary>
        private DateTime? startDate = null;
        /// <summary>
        /// Kezd is parsed only on the first read, and the cached value is returned from then on, so
        /// later changes to Kezd do not show here. The property has no setter.
        /// </summary>
        public virtual DateTime StartDate
        {
            get
            {
                if (startDate != null)
					return (DateTime)startDate;

                startDate = VTPortal.Helper.StringToDate(Kezd);
                return (DateTime)startDate;
            }
        }
		public virtual string Kezd { get; set; }
		public virtual string Vege { get; set; }

        #region Ctors - XML IMPORT part

        /// <summary>
        /// Copies each field one to one from the import item. A null item returns at once, leaving
        /// every string null and every number 0, because the blank-space defaults of the
        /// parameterless constructor are not applied here.
        /// </summary>
        public DAEJogvtort(OpusJogvtort item) 
        {
            if (item == null)
                return;
            // 1 
            BerAzon = item.BerAzon;			// not null
            Sorszam = item.Sorszam;			// not null

            UtkKod = item.UtkKod;
            UzemKod = item.UzemKod;
            Munkaszam = item.Munkaszam;
            EgysegKod = item.EgysegKod;
            AzonK = item.AzonK;

            MvIdotartama = item.MvIdotartama;
            AlkMod = item.AlkMod;
            SzerzodesLejar = item.SzerzodesLejar;
            KifHely = item.KifHely;
            Berezes = item.Berezes;

            // 2 
            Szellemi = item.Szellemi;
            Feor = item.Feor;
            HivSorsz = item.HivSorsz;
            MkRend = item.MkRend;
            Koltsegh = item.Koltsegh;
            Ekod = item.Ekod;
            AKOD1 = item.AKOD1;
            AKOD2 = item.AKOD2;

            Torolt = item.Torolt;
            Mg = item.Mg;
            MgDat = item.MgDat;
            Targyho = item.Targyho;
            TorHo = item.TorHo;

            MgTor = item.MgTor;
            TorDat = item.TorDat;
            Feor2 = item.Feor2;
            BoAzon = item.BoAzon;
            AKOD3 = item.AKOD3;
            AKOD4 = item.AKOD4;
            AKOD5 = item.AKOD5;
            AKOD6 = item.AKOD6;

        }

        /// <summary>
        /// Works the same way as StartDate but for Vege: it is parsed once on first read and then
        /// stays fixed even if Vege changes.
        /// </summary>
        private DateTime? endDate = null;
        public virtual DateTime EndDate
        {
            get
            {
                if (endDate != null)
					return (DateTime)endDate;
                
                endDate = VTPortal.Helper.StringToDate(Vege);
                return (DateTime)endDate;
            }
        }

        #endregion

        #region Metódusok XML import esetéhez
        #region Properties

        public virtual int HivSorsz { get; set; }
        public virtual string MkRend { get; set; }

        public virtual string Koltsegh { get; set; }

        public virtual string Ekod { get; set; }

        public virtual int AKOD1 { get; set; }

        public virtual int AKOD2 { get; set; }

        public virtual string Torolt { get; set; }

        public virtual string Mg { get; set; }

        public virtual string MgDat { get; set; }

        public virtual string Targyho { get; set; }

        public virtual string TorHo { get; set; }

        public virtual string MgTor { get; set; }

        public virtual string TorDat { get; set; }

        public virtual string Feor2 { get; set; }

        public virtual int BoAzon { get; set; }

        public virtual int AKOD3 { get; set; }

        public virtual int AKOD4 { get; set; }

        public virtual int AKOD5 { get; set; }

        public virtual int AKOD6 { get; set; }

        #endregion Properties

        #region overrides of Object
        /// <summary>
        /// Two instances are equal when both BerAzon and Sorszam match, whatever the other fields
        /// hold. Null or an object of another type gives false, and the as cast also accepts
        /// subclasses.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            if (obj == null)
                return false;

            // to us this object type is DIFFERENT from the others
            DAEJogvtort other = obj as DAEJogvtort;

            // if different type --> not equal
            if (other == null)
                return false;

            // if ID equals --> equal
            if (this.BerAzon == other.BerAzon && this.Sorszam == other.Sorszam)
                return true;
            return false;
        }

        /// <summary>
        /// Combines the runtime type's hash with Sorszam and then BerAzon by multiplying by 397 and
        /// XOR-ing. For example, with type hash T, Sorszam 2 and BerAzon 5 the result is
        /// ((T*397)^2)*397^5. In an unchecked context the multiplications wrap around on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            int result = GetType().GetHashCode();
            result = (result * 397) ^ Sorszam.GetHashCode();
            result = (result * 397) ^ BerAzon.GetHashCode();
            return result;
        }

        #endregion overrides of Object

        #endregion

        #region Belső változó
        /// <summary>
        /// Neither constructor sets this flag, so it starts false and is left for callers to set.
        /// </summary>
        public virtual Boolean ModifiedByImport { get; set; }
        #endregion
    }
}
