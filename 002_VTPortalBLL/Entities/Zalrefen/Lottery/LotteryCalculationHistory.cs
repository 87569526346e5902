/*
 * Holds a read-only snapshot of lottery calculation inputs for one leader: a phone, a leader id
 * and terminal, shift and trainee counts, each paired with the start string of its assignment.
 * Values are set only through the two constructors. The full constructor takes every pair, while
 * the short one fills just the leader and uses one default start for all five start strings. The
 * private helpers parse numbers and filter dates, falling back instead of throwing.
 */
using System;

namespace VTPortal.BLL.Entities.Zalrefen.Lottery
{
    public class LotteryCalculatedHistory
    {
        public String Phone { get; private set; }
        public String PhoneStart { get; private set; }

        public long Leader { get; private set; }
        public String LeaderAssigmentStart { get; private set; }

        public int Terminals { get; private set; }
        public String TerminalsAssigmentStart { get; private set; }

        public int Shifts { get; private set; }
        public String ShiftsAssigmentStart { get; private set; }

        public int Trainees { get; private set; }
        public String TraineesAssigmentStart { get; private set; }


        public LotteryCalculatedHistory(String phone, String phoneStart, long leaderId, string leaderassigmentStart, int terminals, String terminalsAssigmentStart, int shifts, string shiftsAssigmentStart, int trainees, string traineesAssigmentStart)
        {
            this.Phone = phone;
            this.PhoneStart = phoneStart;
            this.Leader = leaderId;
            this.LeaderAssigmentStart = leaderassigmentStart;
            this.Terminals = terminals;
            this.TerminalsAssigmentStart = terminalsAssigmentStart;
            this.Shifts = shifts;
            this.ShiftsAssigmentStart = shiftsAssigmentStart;
            this.Trainees = trainees;
            this.TraineesAssigmentStart = traineesAssigmentStart;
        }

        /// <summary>
        /// Phone stays null and Terminals, Shifts and Trainees stay 0 here; only the leader and the
        /// start strings are set.
        /// </summary>
        public LotteryCalculatedHistory(long leaderid, String defaultStart)
        {
            this.Leader = leaderid;
            this.PhoneStart = defaultStart;
            this.LeaderAssigmentStart = defaultStart;
            this.TerminalsAssigmentStart = defaultStart;
            this.ShiftsAssigmentStart = defaultStart;
            this.TraineesAssigmentStart = defaultStart;
        }

        /// <summary>
        /// Returns -1 instead of throwing when parsing fails: "12a" or null gives -1, while "42"
        /// gives 42.
        /// </summary>
        private long ConvertStringToLong(String val)
        {
            long ret;
            if (Int64.TryParse(val, out ret))
                return ret;
            else return -1;
        }

        /// <summary>
        /// Same as the long version but for Int32, so a value beyond Int32 range such as
        /// "3000000000" also yields -1.
        /// </summary>
        private int ConvertStringToInt(String val)
        {
            int ret;
            if (Int32.TryParse(val, out ret))
                return ret;
            else return -1;
        }

        /// <summary>
        /// Passes the input through unchanged when Helper.IsStringADate accepts it, otherwise
        /// returns an empty string.
        /// </summary>
        private String IsADate(String val)
        {
            if (Helper.IsStringADate(val))
                return val;
            else
                return "";
        }
    }
}
