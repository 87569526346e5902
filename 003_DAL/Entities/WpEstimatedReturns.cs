/*
 * A plain holder for one estimated-returns record: an id, a month string, basic and revised hours,
 * efficiency and return figures, a margin, DimType and DimCode, ModDate, ModTime and ModUserId, a
 * status, and a list of WpEstimatedDailyReturns. Unlike the entities beside it, it has no base
 * class, no Serializable attribute, no constructor and no Equals or GetHashCode override. As a
 * result, instances compare by reference, numbers start at 0, and the strings and the daily list
 * start as null.
 */
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    public class WpEstimatedReturns
    {
        private double _status;
        /// <summary>
        /// ModUserId and Status are double, unlike the int ids used elsewhere, so comparing them
        /// with int values involves an implicit conversion to double.
        /// </summary>
        private double _modUserId;
        private string _modTime;
        private string _modDate;
        private string _dimCode;
        private int _dimType;
        private int _margin;
        private int _revisedHours, _revisedEfficiency;
        /// <summary>
        /// Returns are long while hours and efficiency are int. Nothing here computes a return from
        /// hours or efficiency, so each figure is stored exactly as given.
        /// </summary>
        private long _revisedReturn;
        private int _basicHours;
	    private int _basicEfficiency;
        private long _basicReturn;
        private string _estimatedMonth;
        private int _estimatedReturnsId;
        /// <summary>
        /// Null until assigned, so callers must set it before adding daily entries.
        /// </summary>
        private IList<WpEstimatedDailyReturns> _WpEstimatedDailyReturns;

        public virtual IList<WpEstimatedDailyReturns> WpEstimatedDailyReturns
        {
            get
            {
                return _WpEstimatedDailyReturns;

            }
            set
            {
                _WpEstimatedDailyReturns = value;
            }
        }

        public virtual int EstimatedReturnsId
        {
            get
            {
                return _estimatedReturnsId;
            }
            set
            {
                _estimatedReturnsId = value;
            }
        }

        public virtual string EstimatedMonth
        {
            get
            {
                return _estimatedMonth;
            }
            set { _estimatedMonth = value; }
        }

        public virtual long BasicReturn
        {
            get { return _basicReturn; }
            set { _basicReturn = value; }
        }

        public virtual int BasicEfficiency
        {
            get { return _basicEfficiency; }
            set { _basicEfficiency = value; }
        }

	    public virtual int BasicHours
        {
            get { return _basicHours; }
            set { _basicHours = value; }
        }

        public virtual long RevisedReturn
        {
            get { return _revisedReturn; }
            set { _revisedReturn = value; }
        }

        public virtual int RevisedEfficiency
        {
            get { return _revisedEfficiency; }
            set { _revisedEfficiency = value; }
        }

        public virtual int RevisedHours
        {
            get { return _revisedHours; }
            set { _revisedHours = value; }
        }

		public virtual int Margin {
            get { return _margin; }
            set { _margin = value; } }

        public virtual int DimType
        {
            get { return _dimType; }
            set { _dimType = value; }
        }

        public virtual string DimCode
        {
            get { return _dimCode; }
            set { _dimCode = value; }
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

        public virtual double Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
