/*
 * Data holder with one virtual property per column of a row, with no logic and, unlike several
 * sibling entities, no Serializable attribute.
 */
using VTP.DAL.DataAccessEntities;
using System.Runtime.CompilerServices;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessEntities.HwAttendance
{
    public class DAEIncompleteBrokenhourDaysVw
    {
        /// <summary>
        /// UserId is a double while AttendanceId is an int, so passing UserId where an int id is
        /// expected needs a cast.
        /// </summary>
        public virtual double UserId { get; set; }
        public virtual long AzonK { get; set; }
        public virtual long BerAzon { get; set; }
        public virtual int AttendanceId { get; set; }
        public virtual string Nev { get; set; }
        public virtual string Torzssz { get; set; }
        public virtual string EgysegKod { get; set; }
        public virtual string Nap { get; set; }
        public virtual string HiOka { get; set; }
        /// <summary>
        /// Nullable, so a missing value stays distinct from zero.
        /// </summary>
        public virtual decimal? Hours { get; set; }
    }
}
