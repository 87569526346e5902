/*
 * Data holder with issue and revoke groups, whose id and user fields are doubles and whose dates
 * and times are strings. The empty constructor sets nothing.
 */
using VTP.DAL.DataAccessEntities;
using System.Runtime.CompilerServices;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessEntities.HwHoliday
{
    public class DAEHwHolidayPass 
    {
        public DAEHwHolidayPass()
        {
        }
        public virtual double PassId { get; set; }
        public virtual double BerAzon { get; set; }
        public virtual double IssueUserId { get; set; }
        public virtual string IssueDate { get; set; }
        public virtual string IssueTime { get; set; }
        /// <summary>
        /// RevokeUserId is the only nullable numeric member, so it can stay unset while the issue
        /// fields are filled.
        /// </summary>
        public virtual double? RevokeUserId { get; set; }
        public virtual string RevokeDate { get; set; }
        public virtual string RevokeTime { get; set; }
        public virtual string IssueSignedDate { get; set; }
        public virtual string RevokePrintSignDate { get; set; }
    }
}
