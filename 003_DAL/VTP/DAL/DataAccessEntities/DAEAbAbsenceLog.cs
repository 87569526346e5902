using System;

namespace VTP.DAL.DataAccessEntities
{
    /// <summary>
    /// SZABADSÁGI TÉTELEK LOGJA
    /// </summary>
    public class DAEAbAbsenceLog
    {
        #region Attributes
        /// <summary>
        /// These values match the Changetype codes: create, update, delete and no change.
        /// </summary>
        public const string CHANGE_TYPE_CREATE = "C";
        public const string CHANGE_TYPE_UPDATE = "U";
        public const string CHANGE_TYPE_DELETE = "D";
        public const string CHANGE_TYPE_NOTHING = "-";
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the ids and Processed at 0, the DateTimes at DateTime.MinValue, the nullable
        /// fields at null and the strings at null.
        /// </summary>
        public DAEAbAbsenceLog()
        {
        }

        /// <summary>
        /// Másoló konstruktor
        /// </summary>
        public DAEAbAbsenceLog(DAEAbAbsenceLog item)
        {
            // A null item throws NullReferenceException here. Each property is copied in turn. The
            // strings are shared, which is harmless because they are immutable. The nullable dates
            // and amounts are copied as values.
            Absencelogid = item.Absencelogid;
            Absenceid = item.Absenceid;
            Persid = item.Persid;
            Emplid = item.Emplid;
            Calcbaseid = item.Calcbaseid;
            // Copied as is, with no check against the CHANGE_TYPE constants.
            Changetype = item.Changetype;
            StartDate = item.StartDate;
            EndDate = item.EndDate;
            // Copied even when null, so a copy keeps the absence of a previous period.
            StartDateOld = item.StartDateOld;
            EndDateOld = item.EndDateOld;
            Trandate = item.Trandate;
            // Copied unchanged, so a copy of a processed entry is also marked processed, with the
            // same Processeddate.
            Processed = item.Processed;
            Processeddate = item.Processeddate;
            Amount1 = item.Amount1;
            Amount2 = item.Amount2;
            Amount3 = item.Amount3;
            Code1 = item.Code1;
            Code2 = item.Code2;
            Code3 = item.Code3;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unique identifier
        /// </summary>
        public virtual int Absencelogid { get; set; }

        /// <summary>
        /// Explicit azonosító
        /// </summary>
        public virtual int Absenceid { get; set; }

        /// <summary>
        /// Explicit azonosító
        /// </summary>
        public virtual int Persid { get; set; }

        /// <summary>
        /// Explicit azonosító
        /// </summary>
        public virtual int Emplid { get; set; }

        /// <summary>
        /// Kalkulációs bázis
        /// </summary>
        public virtual int Calcbaseid { get; set; }

        /// <summary>
        /// C:insert D:delete U:update  -:nothing
        /// </summary>
        public virtual string Changetype { get; set; }

        /// <summary>
        /// Szabadság kezdete
        /// </summary>
        public virtual DateTime StartDate { get; set; }

        /// <summary>
        /// Szabadság vege 
        /// </summary>
        public virtual DateTime EndDate { get; set; }

        /// <summary>
        /// Előző szabadság kezdete
        /// </summary>
        public virtual DateTime? StartDateOld { get; set; }

        /// <summary>
        /// Előző Szabadság vege 
        /// </summary>
        public virtual DateTime? EndDateOld { get; set; }

        /// <summary>
        /// Trandate
        /// </summary>
        public virtual DateTime? Trandate { get; set; }

        /// <summary>
        /// 1: jóváhagyva 0:nem
        /// </summary>
        public virtual int Processed { get; set; }

        /// <summary>
        /// ProcessedDate
        /// </summary>
        public virtual DateTime? Processeddate { get; set; }

        /// <summary>
        /// Amount  1-100 %-os kieső mozgáson alapul a számítás
        /// </summary>
        public virtual decimal? Amount1 { get; set; }

        /// <summary>
        /// Amount  2 -NYP-ben rögzített idő alapján a számítás(pl. Pihenőnap1 esetén rögzített 42 trh/NAP idő)
        /// </summary>
        public virtual decimal? Amount2 { get; set; }

        /// <summary>
        /// Amount  3-eltérés (ha kieső mozgás és NYP-ben rögzített mozgás nem egyezik)     0.2 (=20%)
        /// </summary>
        public virtual decimal? Amount3 { get; set; }


        /// <summary>
        /// Code 1 -ha van: mezőn a kiesés kondicíó (ab_def_period)
        /// </summary>
        public virtual string Code1 { get; set; }

        /// <summary>
        /// Code 2 - ha van: NYP-ben rögzített jogcím és összeg
        /// </summary>
        public virtual string Code2 { get; set; }

        /// <summary>
        /// Code 3 - eltérések összeadva
        /// </summary>
        public virtual string Code3 { get; set; }


        #endregion
    }
}
