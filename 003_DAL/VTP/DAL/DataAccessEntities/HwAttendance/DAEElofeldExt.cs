/*
 * Holds one row of HwAttendance data as a plain set of properties, with codes, days and times kept
 * as strings and amounts as doubles. Only two members compute anything. SumWorkingHours adds A1 to
 * A3, and SumOvertime adds T1 to T3. Neither has a setter, so each is worked out again from the
 * current field values every time it is read.
 */
using System;

namespace VTP.DAL.DataAccessEntities.HwAttendance
{
    /// <summary>
    /// Every member is virtual, which NHibernate needs so that it can put a lazy-loading proxy
    /// subclass in place of the entity. Any member added here must be virtual too.
    /// </summary>
    public class DAEElofeldExt
    {
        #region Properties & Members
        public virtual int EfxAzon { get; set; }
        public virtual int AzonK { get; set; }
        public virtual int BerAzon { get; set; }
        public virtual string Nap { get; set; }
        public virtual int Sorszam { get; set; }
        public virtual string Jelleg { get; set; }
        public virtual string JellegOrig { get; set; }
        public virtual int JellegEredet { get; set; }
        public virtual string MuszakKezd { get; set; }
        public virtual string MuszakVege { get; set; }
        public virtual string TargyhoAtad { get; set; }
        public virtual string EgysegKod { get; set; }
        public virtual string Munkaszam { get; set; }
        public virtual string UtkKod { get; set; }
        public virtual string UzemKod { get; set; }
        public virtual string HiOka { get; set; }
        public virtual double A1 { get; set; }
        public virtual double A2 { get; set; }
        public virtual double A3 { get; set; }
        public virtual double T1 { get; set; }
        public virtual double T2 { get; set; }
        public virtual double T3 { get; set; }
        public virtual string T1_JC { get; set; }
        public virtual string T2_JC { get; set; }
        public virtual string T3_JC { get; set; }
        public virtual double M1 { get; set; }
        public virtual double M2 { get; set; }
        public virtual double M3 { get; set; }
        public virtual double M4 { get; set; }
        public virtual string M1_JC { get; set; }
        public virtual string M2_JC { get; set; }
        public virtual string M3_JC { get; set; }
        public virtual string M4_JC { get; set; }
        public virtual int MkRend { get; set; }
        public virtual int TkodSorszam { get; set; }
        public virtual int TkodSorszamOrig { get; set; }
        public virtual string Atveve { get; set; }
        public virtual string Korrekcio { get; set; }
        public virtual int KorrTipus { get; set; }
        public virtual int KorrEfxAzon { get; set; }
        public virtual string Targyho { get; set; }
        public virtual string Torolt { get; set; }
        public virtual int JsAzon { get; set; }
        public virtual string Mg { get; set; }
        public virtual string MgDat { get; set; }
        public virtual string TorHo { get; set; }
        public virtual int JsAzonTor { get; set; }
        public virtual string MgTor { get; set; }
        public virtual string TorDat { get; set; }
        public virtual double HiOra { get; set; }
        public virtual double Munkaszunet { get; set; }
        public virtual int AttendanceId { get; set; }
        public virtual string Flags { get; set; }
        /// <summary>
        /// This is a nullable float, unlike the double Munkaszunet, so null here means no value was
        /// given rather than zero.
        /// </summary>
        public virtual float? MunkaszunetBelepteto { get; set; }
        public virtual string OvertimeReason { get; set; }

        /// <summary>
        /// Returns A1 + A2 + A3 on each read; for example, 4 + 2.5 + 0 gives 6.5. The T and M
        /// fields play no part, and nothing is stored.
        /// </summary>
        public virtual double SumWorkingHours
        {
            get { return (A1 + A2 + A3); }
        }

        /// <summary>
        /// Returns T1 + T2 + T3 the same way; for example, 1 + 0.5 + 0 gives 1.5. It is kept apart
        /// from SumWorkingHours, so the caller must add the two if a grand total is wanted.
        /// </summary>
        public virtual double SumOvertime
        {
            get { return (T1 + T2 + T3); }
        }
        #endregion
    }
}
