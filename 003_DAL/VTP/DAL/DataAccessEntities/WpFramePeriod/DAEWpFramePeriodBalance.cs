using System;

namespace VTP.DAL.DataAccessEntities.WpFramePeriod
{
    /// <summary>
    /// Unset numeric fields read as 0, so a CarriedFrameBalanceId of 0 cannot be told apart from no
    /// key. PrevFrameBalanceId, DeletedDate and DeletedUserId are nullable and can truly be empty.
    /// CreatedDate stays DateTime.MinValue until it is assigned.
    /// </summary>
    [Serializable]
    public class DAEWpFramePeriodBalance
    {
        /***
         * 
         *  Constructor.
         * 
         ***/

        public DAEWpFramePeriodBalance()
        {
            // Every status flag gets a value here, so a new balance never starts with a null flag.
            // Changing a default changes what freshly built rows carry.
            Recheck = "0";
            Status = "0";
            Transmitted = "0";
            Processed = "0";
            Correction = "0";
            // CorrectionType starts as "N", one of its listed values C, N and X.
            CorrectionType = "N";
            Deleted = "0";            
        }


       /***
        * 
        *  Properties.
        * 
        ***/

        /// <summary>
        /// 
        /// Key.
        /// 
        /// </summary>
        public virtual Int32 FrameBalanceId { get; set; }
        /// <summary>
        /// 
        /// Kulcs: Elszámolási periódushoz kötött.
        /// 
        /// </summary>
        public virtual Int32 FramePeriodId { get; set; }
        /// <summary>
        /// 
        /// Munkavállaló, Azonosító.
        /// 
        /// </summary>
        public virtual Int32 BerAzon { get; set; }
        /// <summary>
        /// 
        /// Valid from.
        /// 
        /// </summary>
        public virtual String ValidFrom { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are strings with no format enforced here, and the constructor
        /// leaves them null.
        /// </summary>
        public virtual String ValidTo { get; set; }
        /// <summary>
        /// 
        /// Havi napi időalapon számítva
        /// 
        /// </summary>
        public virtual Double WorkingHour { get; set; }
        /// <summary>
        /// 
        /// Pihenőnapok száma
        /// 
        /// </summary>
        public virtual Int32 Restday { get; set; }
        /// <summary>
        /// 
        /// Pihenőnap keret
        /// 
        /// </summary>
        public virtual Int32 RestdayBalance { get; set; }
        /// <summary>
        /// 
        /// Szabadnap keret
        /// 
        /// </summary>
        public virtual Int32 PaidholidayBalance { get; set; }
        /// <summary>
        /// 
        /// Pihenőidő keret
        /// 
        /// </summary>
        public virtual Double Resttime { get; set; }
        /// <summary>
        /// 
        /// Szabadnap
        /// 
        /// </summary>
        public virtual Int32 Paidholiday { get; set; }
        /// <summary>
        /// 
        /// Előző periódus beolvasott túlóra egyenlege.
        /// 
        /// </summary>
        public virtual Double CarriedBalance { get; set; }
        /// <summary>
        /// 
        /// Előző periódus egyenleg kulcs.
        /// 
        /// </summary>
        public virtual Int32 CarriedFrameBalanceId { get; set; }
        /// <summary>
        /// 
        /// Tovább görgetett keretidő
        /// 
        /// </summary>
        public virtual Double TransferedBalance { get; set; }
        /// <summary>
        /// 
        /// Létrehozás dátuma
        /// 
        /// </summary>
        public virtual DateTime CreatedDate { get; set; }
        /// <summary>
        /// 
        /// Létrehozás usere
        /// 
        /// </summary>
        public virtual Double CreatedUserId { get; set; }
        /// <summary>
        /// 
        /// Újraszámolás jelzése
        /// 
        /// Possible values: 
        /// 
        /// 'Y'
        /// 'N'
        /// 
        /// </summary>
        /// <remarks>
        /// 
        /// Újraszámolás jelzése.
        /// 
        /// </remarks>
        public virtual String Recheck { get; set; }
        /// <summary>
        /// 
        /// Feldolgozott (Beolvasás ok?)
        /// 
        /// Possible values: 
        /// 
        /// '1'
        /// '0'
        /// 
        /// </summary>
        /// <remarks>
        /// 
        /// Jelölés, hogy a periódusban minden adat rendelkezésre áll.
        /// 
        /// </remarks>
        public virtual String Status { get; set; }
        /// <summary>
        /// 
        /// Kiadta (1 - VAAMExport.exe)
        /// 
        /// Possible values: 
        /// 
        /// '1'
        /// '0'
        /// 
        /// </summary>
        public virtual String Transmitted { get; set; }
        /// <summary>
        /// 
        /// Feldolgozva (perdöntés)
        /// 
        /// Possible values: 
        /// 
        /// '0'
        /// '1'
        /// 
        /// </summary>
        /// <remarks>
        /// 
        /// Jelölés, hogy minden munkavállaló esetén megtörtént a periódus lezárása.
        /// 
        /// </remarks>
        public virtual String Processed { get; set; }
        /// <summary>
        /// 
        /// Korrekcióval érintett
        /// 
        /// Possible values: 
        /// 
        /// 'N'
        /// 'Y'
        /// 
        /// </summary>
        public virtual String Correction { get; set; }
        /// <summary>
        /// 
        /// Korrekció típusa
        /// 
        /// Possible values: 
        /// 
        /// 'C'
        /// 'N'
        /// 'X'
        /// 
        /// </summary>
        public virtual String CorrectionType { get; set; }
        /// <summary>
        /// 
        /// Törölt
        /// 
        /// </summary>
        public virtual String Deleted { get; set; }
        /// <summary>
        /// 
        /// Előző (ZárásOK, vagy Kész Státuszban volt) keretegyenleg kulcsa.
        /// 
        /// </summary>
        public virtual System.Nullable<Int32> PrevFrameBalanceId { get; set; }
        /// <summary>
        /// 
        /// Törlés dátuma
        /// 
        /// </summary>
        public virtual System.Nullable<DateTime> DeletedDate { get; set; }
        /// <summary>
        /// 
        /// Törlés usere
        /// 
        /// </summary>
        public virtual System.Nullable<Double> DeletedUserId { get; set; }
        /// <summary>
        /// Flags, ErrorFlags and WarningFlags stay null on a new instance, unlike the flag fields
        /// set in the constructor.
        /// </summary>
        public virtual System.String Flags { get; set; }
        public virtual System.String ErrorFlags { get; set; }
        public virtual System.String WarningFlags { get; set; }
    }
}
