/*
 * Carries one lottery candidate as a read-only value: unit code and name, lottery id and name, a
 * status and its display name. Every field is readonly, set once by the constructor and exposed
 * only through getters.
 */
using VTPortal.Enums;

namespace VTPortal.DAL.Entities
{
    public class LotteryCandidate
    {
         private readonly string _unitCode;
        private readonly string _unitName;
        private readonly string _lotteryName;
        private readonly long _lotteryId;
        private readonly string _statusName;
        private readonly LotteryCandidateStatus _status;

        /// <summary>
        /// Parameter order differs from field order: lotteryName comes before lotteryId, and status
        /// before statusName. No argument is checked, so null strings are kept as given.
        /// </summary>
        public LotteryCandidate(string unitCode, string unitName, string lotteryName, long lotteryId, LotteryCandidateStatus status, string statusName)
        {
            _unitCode = unitCode;
            _unitName = unitName;
            _lotteryId = lotteryId;
            _lotteryName = lotteryName;
            _status = status;
            _statusName = statusName;
        }

        public string UnitCode
        {
            get { return _unitCode; }
        }

        public string UnitName
        {
            get { return _unitName; }
        }

        public long LotteryId
        {
            get { return _lotteryId; }
        }

        public string LotteryName
        {
            get { return _lotteryName; }
        }

        public string StatusName
        {
            get { return _statusName; }
        }

        public LotteryCandidateStatus Status
        {
            get { return _status; }
        }
    
    }
}
