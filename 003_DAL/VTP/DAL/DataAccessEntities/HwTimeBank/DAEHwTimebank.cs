/*
 * Carries one time-bank row: hour totals as float, the balance period and the modification date
 * and time as strings, and integer id, status, deleted and user fields. Every member is a virtual
 * auto-property with no logic or validation. Values are kept exactly as set, and the float totals
 * carry single-precision rounding.
 */
namespace VTP.DAL.DataAccessEntities.HwTimeBank
{
    public class DAEHwTimebank
    {
        public virtual int BalanceId
        {
            get;
            set;
        }

        public virtual int BerAzon
        {
            get;
            set;
        }

        public virtual float LegalHours
        {
            get;
            set;
        }

        public virtual float AssignmentHours
        {
            get;
            set;
        }

        public virtual float WorkingHours
        {
            get;
            set;
        }

        public virtual float AbsenceHours
        {
            get;
            set;
        }

        public virtual float CompensationHours
        {
            get;
            set;
        }

        public virtual float CarriedHours
        {
            get;
            set;
        }

        public virtual float Balance
        {
            get;
            set;
        }

        public virtual float TransferableHours
        {
            get;
            set;
        }

        public virtual string BalancePeriod
        {
            get;
            set;
        }

        public virtual int Status
        {
            get;
            set;
        }

        public virtual string ModDate
        {
            get;
            set;
        }

        public virtual string ModTime
        {
            get;
            set;
        }

        public virtual int ModUserId
        {
            get;
            set;
        }

        /// <summary>
        /// Deleted is a plain int, and this class gives no meaning to its values.
        /// </summary>
        public virtual int Deleted
        {
            get;
            set;
        }
    }
}
