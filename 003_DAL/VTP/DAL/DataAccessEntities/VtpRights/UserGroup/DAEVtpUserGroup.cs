/*
 * Holds one user-group row as virtual auto-properties with no logic. The id is an int, while the
 * numeric settings are doubles. Administrator, Role and Worktimebreak are nullable, and the rest
 * are not, so unset values among them read as 0. StartTime, EndTime, ArrivePlanned and
 * LeavePlanned are kept as unparsed strings.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.UserGroup
{
    public class DAEVtpUserGroup
    {
        public DAEVtpUserGroup() { }

        public virtual int UserGroupId { get; set; }

        public virtual string Description
        {
            get;
            set;
        }

        public virtual double? Administrator
        {
            get;
            set;
        }

        public virtual string StartTime
        {
            get;
            set;
        }

        public virtual string EndTime
        {
            get;
            set;
        }

        public virtual double? Role
        {
            get;
            set;
        }

        public virtual double? Worktimebreak
        {
            get;
            set;
        }

        public virtual string ArrivePlanned
        {
            get;
            set;
        }

        public virtual string LeavePlanned
        {
            get;
            set;
        }

        public virtual double Shift
        {
            get;
            set;
        }

        public virtual double Approval
        {
            get;
            set;
        }

        public virtual double ApprovalOwn
        {
            get;
            set;
        }

        public virtual double CorrectionAttendance
        {
            get;
            set;
        }

        public virtual double CorrectionHoliday
        {
            get;
            set;
        }
    }
}
