using VTPortal.BLL.Entities.Zalrefen.Lottery;

namespace VTPortal.BLL.Entities.Zalrefen.Lottery
{
    /// <summary>
    /// Az oldalon (Manage.aspx) l?v? kisor?s f? adatait tartalmaz? oszt?ly.
    /// </summary>
    public class LotteryMain
    {
        /// <summary>
        /// Az Osztaly name mezej?t tartalmazza.
        /// </summary>
        public string UnitName { get; private set; }

        /// <summary>
        /// Az OsztalyKod code mezej?t tartalmazza.
        /// </summary>
        public string UnitCode { get; private set; }

        /// <summary>
        /// A LotteryConfig name mezej?t tartalmazza.
        /// </summary>
        public string LotteryName { get; private set; }

        /// <summary>
        /// Address comes from the constructor argument, not from calcHist.
        /// </summary>
        public string Address { get; private set; }

        /// <summary>
        /// A MobilPhone mezej?t tartalmazza.
        /// </summary>
        public string Phone { get; private set; }

        /// <summary>
        /// Copied from calcHist.Leader. Its draw time is kept in AssigmentStart, not in a field
        /// named after Leader.
        /// </summary>
        public long Leader { get; private set; }

        /// <summary>
        /// A Leader mez? kisor?s?nak id?pontj?t tartalmazza.
        /// </summary>
        public string AssigmentStart { get; private set; }

        /// <summary>
        /// Copied from calcHist. Its draw time is kept in TerminalsAssigmentStart.
        /// </summary>
        public int Terminals { get; private set; }

        /// <summary>
        /// A Termials mez? kisor?s?nak id?pontj?t tartalmazza.
        /// </summary>
        public string TerminalsAssigmentStart { get; private set; }

        /// <summary>
        /// Az Shifts mez? tartalmazza
        /// </summary>
        public int Shifts { get; private set; }

        /// <summary>
        /// A Shifts mezo kisorsolasanak idopontjat tartalmazza.
        /// </summary>
        public string ShiftsAssigmentStart { get; private set; }

        /// <summary>
        /// A GyakornokterbeBeosztott mez? ?rt?k?t tartalmazza.
        /// </summary>
        public int Trainees { get; private set; }

        /// <summary>
        /// Az GyakornokterbeBeosztott mez? kisor?s?nak id?pontj?t tartalmazza.
        /// </summary>
        public string TraineesAssigmentStart { get; private set; }

        /// <summary>
        /// A Lottery_GK mez?t tartalmazza.
        /// </summary>
        public long Id { get; private set; }

        /// <summary>
        /// A Phone mezo kisorsolasanak idopontjat tartalmazza.
        /// </summary>
        public string PhoneAssigmentStart { get; private set; }

        /// <summary>
        ///     Konstruktor.
        /// </summary>
        /// <param name="id">Az Id mezo erteke.</param>
        public LotteryMain(long id, string unitName, string unitCode, string lotteryName, string address,
                           LotteryCalculatedHistory calcHist)
        {
            // Every count and draw time is read from calcHist, so calcHist must not be null. Only
            // the names, code and address come from the other arguments.
            Id = id;
            Trainees = calcHist.Trainees;
            TraineesAssigmentStart = calcHist.TraineesAssigmentStart;
            Shifts = calcHist.Shifts;
            ShiftsAssigmentStart = calcHist.ShiftsAssigmentStart;
            Terminals = calcHist.Terminals;
            TerminalsAssigmentStart = calcHist.TerminalsAssigmentStart;
            // The source is LeaderAssigmentStart, but the target has no Leader prefix, unlike the
            // other start fields.
            AssigmentStart = calcHist.LeaderAssigmentStart;
            Leader = calcHist.Leader;
            Phone = calcHist.Phone;
            // The source property is PhoneStart, while the target is PhoneAssigmentStart.
            PhoneAssigmentStart = calcHist.PhoneStart;
            Address = address;
            LotteryName = lotteryName;
            UnitCode = unitCode;
            UnitName = unitName;
        }

        /// <summary>
        /// Long tipus?v? alak?tja a parameterk?nt kapott sz?veget.
        /// Ha a parameter nem alakithato at, akkor -1-et allitunk vissza.
        /// A visszat?r?si ?rt?k mindenf?le esetben long tipus.
        /// </summary>
        /// <param name="val">Az ?tv?ltand? sz?veget tartalmaz? string.</param>
        /// <returns>Az string l?tal reprezent?lt sz?m?rt?k.</returns>
        private long ConvertStringToLong(string val)
        {
            long temp;

            // Null, empty, non-numeric or out-of-range text makes TryParse fail. For example, "42"
            // gives 42 and "abc" gives -1. A failure therefore looks the same as the text "-1".
            if (long.TryParse(val, out temp))
            {
                return temp;
            }

            return -1;
        }

        /// <summary>
        /// Int? alak?tja a parameterk?nt kapott sz?veget.
        /// Ha a parameter nem alak?that? ?tt, akkor -1-et ?ll?tunk vissza.
        /// A visszat?r?si ?rt?k mindenf?le esetben int tipus.
        /// </summary>
        /// <param name="val">Az ?tv?ltand? string.</param>
        /// <returns>Az megfelel? s?m?rt?k vagy -1 ha nem alak?that? at.</returns>
        private int ConvertStringToInt(string val)
        {
            int temp;

            // Same rule as the long version, but within the int range. For example, "3000000000"
            // does not fit in an int and gives -1.
            if (int.TryParse(val, out temp))
            {
                return temp;
            }

            return -1;
        }

        /// <summary>
        /// Ha a parameter datumkent ertelmezheto, akkor ugyanez a szoveg kerul visszateresi ertekkent,
        /// kulonben ures string.
        /// </summary>
        /// <param name="val">D?tum?rt?k.</param>
        /// <returns>Ugyanez a szoveg, ha ervenyes datum, kulonben ures string.</returns>
        private string IsADate(string val)
        {
            // Returns the input unchanged only when Helper.IsStringADate accepts it, otherwise an
            // empty string. The accepted formats are whatever that helper allows.
            if (Helper.IsStringADate(val))
            {
                return val;
            }
            return "";
        }
    }
}
