/*
 * Holds one worker's work time frame balance row: name, staff number, unit, a working-hours
 * balance and a rest-day balance. The constructor fixes all values, and they are exposed
 * read-only, so a changed balance needs a new instance.
 */
namespace VTPortal.BLL.Entities.Zalrefen
{
    public class WorkTimeFrameBalance
    {
        #region Private
        private string m_workerName;
        private string m_staffNumber;
        private string m_Unit;
        /// <summary>
        /// Kept as a double so that fractional hours fit, while the rest-day balance below is a
        /// whole count. Both are stored as passed, neither rounded nor range-checked, so negative
        /// values pass straight through.
        /// </summary>
        private double m_workingHoursAttendanceBalance;
        private int m_restdayAttendanceBalance;
        #endregion

        #region Constructor
        public WorkTimeFrameBalance(string mWorkerName,  string mStaffNumber, string mUnit, double mWorkingHoursAttendanceBalance, int mRestdayAttendanceBalance)
        {
            this.m_workerName = mWorkerName;
            this.m_staffNumber = mStaffNumber;
            this.m_Unit = mUnit;
            this.m_workingHoursAttendanceBalance = mWorkingHoursAttendanceBalance;
            this.m_restdayAttendanceBalance = mRestdayAttendanceBalance;
        }
        #endregion

        #region Public properties
        public string WorkerName
        {
            get { return this.m_workerName; }
        }

        public string StaffNumber
        {
            get { return this.m_staffNumber; }
        }

        public string Unit
        {
            get { return this.m_Unit; }
        }

        public double WorkingHoursAttendanceBalance
        {
            get { return this.m_workingHoursAttendanceBalance; }
        }

        public int RestdayAttendanceBalance
        {
            get { return this.m_restdayAttendanceBalance; }
        }           
        #endregion
    }
}
