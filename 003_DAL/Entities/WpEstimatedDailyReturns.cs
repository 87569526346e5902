/*
 * Holds one day's estimated figures under a parent estimate: basic and revised hours, returns and
 * distribution values, four int flags and modification stamps. Every member is a virtual get/set
 * pair with no checks. The class declares no constructor, base class or equality members, so a new
 * instance starts with numbers at 0 and strings and the parent reference null, and it compares by
 * reference.
 */
namespace VTPortal.DAL.Entities
{
    public class WpEstimatedDailyReturns
    {
        #region Private Fields
        /// <summary>
        /// ModUserId is a double, unlike the int user ids in the other entities. ModDate and
        /// ModTime are separate strings with no enforced format.
        /// </summary>
        private double _modUserId;
        private string _modTime;
        private string _modDate;
        private int _revisedDailyHours;
        private int _basicDailyHours;
        private float _revisedDailyDist;
        /// <summary>
        /// Returns are long while distributions are float, so a distribution value keeps only about
        /// seven significant digits.
        /// </summary>
        private long _revisedDailyReturn;
        private long _basicDailyReturn;
        private int _holidayFlag;
        private int _camapignFlag; 
        private int _actionFlag;
        private int _salaryFlag;
        private float _basicDailyDist;
        /// <summary>
        /// The day is a string, not a DateTime, so nothing here parses it or checks its format.
        /// </summary>
        private string _estimatedDay;
        /// <summary>
        /// Parent estimate object. It starts null and changes only when a caller sets it.
        /// </summary>
        private WpEstimatedReturns _wpEstimatedReturns;
        private int _estimatedDailyReturnsId;
        #endregion

        #region Public properties
        public virtual int EstimatedDailyReturnsId
        {
            get { return _estimatedDailyReturnsId; }
            set { _estimatedDailyReturnsId = value; }
        }
        public virtual WpEstimatedReturns WpEstimatedReturns
        {
            get { return _wpEstimatedReturns; }
            set { _wpEstimatedReturns = value; }
        }
        public virtual string EstimatedDay
        {
            get { return _estimatedDay; }
            set { _estimatedDay = value; }
        }
        public virtual float BasicDailyDist
        {
            get { return _basicDailyDist; }
            set { _basicDailyDist = value; }
        }
        public virtual int SalaryFlag
        {
            get { return _salaryFlag; }
            set { _salaryFlag = value; }
        }
        public virtual int ActionFlag
        {
            get { return _actionFlag; }
            set { _actionFlag = value; }
        }
        public virtual int CamapignFlag
        {
            get { return _camapignFlag; }
            set { _camapignFlag = value; }
        }
        public virtual int HolidayFlag
        {
            get { return _holidayFlag; }
            set { _holidayFlag = value; }
        }
        public virtual long BasicDailyReturn
        {
            get { return _basicDailyReturn; }
            set { _basicDailyReturn = value; }
        }
        public virtual long RevisedDailyReturn
        {
            get { return _revisedDailyReturn; }
            set { _revisedDailyReturn = value; }
        }
        public virtual float RevisedDailyDist
        {
            get { return _revisedDailyDist; }
            set { _revisedDailyDist = value; }
        }
        public virtual int BasicDailyHours
        {
            get { return _basicDailyHours; }
            set { _basicDailyHours = value; }
        }
        public virtual int RevisedDailyHours
        {
            get { return _revisedDailyHours; }
            set { _revisedDailyHours = value; }
        }
        public virtual string ModDate
        {
            get { return _modDate; }
            set { _modDate = value; }
        }
        public virtual string ModTime
        {
            get { return _modTime; }
            set { _modTime = value; }
        }
        public virtual double ModUserId
        {
            get { return _modUserId; }
            set { _modUserId = value; }
        }

        #endregion
    }
}
