/*
 * Holds one HW.HW_TIMEBANK row: a reference to its OpusJogviszonyber, a set of hour totals as
 * doubles, a stored Balance, a period string and modification data. Nothing here computes Balance
 * or TransferableHours from the other hours; each is a stored value set through the constructor or
 * its property. The full constructor chains to the parameterless one and sets every field except
 * BalanceId, which stays 0 until assigned. Equals and GetHashCode use only BalanceId.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// This object object for NHibernate mapped table 'HW.HW_TIMEBANK'.
    /// </summary>
    [Serializable]
    public class HwTimebank : EntityBase
    {
        #region Member Variables

        /// <summary>
        /// Starts null, so reading OpusJogviszonyber on an instance made by the parameterless
        /// constructor gives null until a record is assigned.
        /// </summary>
        private OpusJogviszonyber m_OpusJogviszonyber;
        private int m_BalanceId;
        /// <summary>
        /// Hour totals are doubles starting at 0; a value such as 7.5 is held exactly, but sums of
        /// values such as 0.1 can carry rounding error.
        /// </summary>
        private double m_LegalHours;
        private double m_AssignmentHours;
        private double m_WorkingHours;
        private double m_AbsenceHours;
        private double m_CompensationHours;
        private double m_CarriedHours;
        /// <summary>
        /// Balance is stored, not derived: changing WorkingHours or AbsenceHours afterwards leaves
        /// it as it was.
        /// </summary>
        private double m_Balance;
        private double m_TransferableHours;
        /// <summary>
        /// The period and the modification date and time are strings with no format check here.
        /// </summary>
        private string m_BalancePeriod;
        private int m_Status;
        private string m_ModDate;
        private string m_ModTime;
        private int m_ModUserId;
        /// <summary>
        /// Deleted is an int here, starting at 0.
        /// </summary>
        private int m_Deleted;

        #endregion

        #region Constructors

        public HwTimebank()
        {
            m_OpusJogviszonyber = null;
            m_BalanceId = 0;
            m_LegalHours = 0;
            m_AssignmentHours = 0;
            m_WorkingHours = 0;
            m_AbsenceHours = 0;
            m_CompensationHours = 0;
            m_CarriedHours = 0;
            m_Balance = 0 ;
            m_TransferableHours = 0;
            m_BalancePeriod = string.Empty;
            m_Status = 0;
            m_ModDate = string.Empty;
            m_ModTime = string.Empty;
            m_ModUserId = 0;
            m_Deleted = 0;
        }

        /// <summary>
        /// Takes fifteen arguments that map one to one onto every field except m_BalanceId, which
        /// keeps the 0 set by this().
        /// </summary>
        public HwTimebank(OpusJogviszonyber opusJogviszonyber, double legalHours, double assignmentHours, double workingHours, double absenceHours, double compensationHours, 
            double carriedHours, double balance, double transferableHours, string balancePeriod, int status, string modDate, string modTime, int modUserId, int deleted) : this()
        {
            m_OpusJogviszonyber = opusJogviszonyber;
            m_LegalHours = legalHours;
            m_AssignmentHours = assignmentHours;
            m_WorkingHours = workingHours;
            m_AbsenceHours = absenceHours;
            m_CompensationHours = compensationHours;
            m_CarriedHours = carriedHours;
            m_Balance = balance;
            m_TransferableHours = transferableHours;
            m_BalancePeriod = balancePeriod;
            m_Status = status;
            m_ModDate = modDate;
            m_ModTime = modTime;
            m_ModUserId = modUserId;
            m_Deleted = deleted;
        }

        #endregion

        #region Public Properties

        public virtual int BalanceId
        {
            get { return m_BalanceId; }
            set { m_BalanceId = value; }
        }

        public virtual OpusJogviszonyber OpusJogviszonyber
        {
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value; }
        }

        public virtual double LegalHours
        {
            get { return m_LegalHours; }
            set { m_LegalHours = value; }
        }

        public virtual double AssignmentHours
        {
            get { return m_AssignmentHours; }
            set { m_AssignmentHours = value; }
        }

        public virtual double WorkingHours
        {
            get { return m_WorkingHours; }
            set { m_WorkingHours = value; }
        }

        public virtual double AbsenceHours
        {
            get { return m_AbsenceHours; }
            set { m_AbsenceHours = value; }
        }

        public virtual double CompensationHours
        {
            get { return m_CompensationHours; }
            set { m_CompensationHours = value; }
        }

        public virtual double CarriedHours
        {
            get { return m_CarriedHours; }
            set { m_CarriedHours = value; }
        }

        public virtual double Balance
        {
            get { return m_Balance; }
            set { m_Balance = value; }
        }

        public virtual double TransferableHours
        {
            get { return m_TransferableHours; }
            set { m_TransferableHours = value; }
        }

        public virtual string BalancePeriod
        {
            get { return m_BalancePeriod; }
            set { m_BalancePeriod = value; }
        }

        public virtual int Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        public virtual string ModDate
        {
            get { return m_ModDate; }
            set { m_ModDate = value; }
        }

        public virtual string ModTime
        {
            get { return m_ModTime; }
            set { m_ModTime = value; }
        }

        public virtual int ModUserId
        {
            get { return m_ModUserId; }
            set { m_ModUserId = value; }
        }

        public virtual int Deleted
        {
            get { return m_Deleted; }
            set { m_Deleted = value; }
        }

        #endregion

        #region Object member methods

        /// <summary>
        /// Two timebank objects are equal when they have exactly the same runtime type and share
        /// BalanceId. Because the full constructor leaves BalanceId at 0, two instances built by it
        /// compare equal whatever their hours.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            HwTimebank local = (HwTimebank)obj;
            return
                (local != null) &&
                (this.m_BalanceId == local.BalanceId);
        }

        /// <summary>
        /// BalanceId 0 hashes to 0 and BalanceId 3 to 4617, that is 1539 × 3.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * m_BalanceId.GetHashCode();
            return result;
        }

        #endregion
    }
}
