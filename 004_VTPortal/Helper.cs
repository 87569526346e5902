/*
 * Static helpers that convert between DateTime values and the portal's date strings (yyyyMMdd or
 * dotted) and time strings (HHmm-style), and test whether date ranges overlap. Most converters do
 * not throw on bad input but fall back to sentinel values: a failed TryParseExact leaves
 * DateTime.MinValue, and StringToDate returns 3999-12-31. The range checks then treat null,
 * MinValue and anything from 3999-12-31 on as an open end. Other helpers hash passwords, read
 * files and embedded resources, capture a control's pixels, compute hour spans and map
 * time-display modes. Validator checks a nine-digit check-digit code and compares dotted date
 * strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Security.Cryptography;
using System.Security;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;

namespace VTPortal
{
    public static class Helper
    {
        /// <summary>
        /// Writes a present value as yyyyMMdd and a null as a single space, not as an empty string
        /// as DateTimeToStringDisplay does.
        /// </summary>
        public static string DateNUllToString(DateTime? datetime)
        {
            if (datetime.HasValue)
                return ((DateTime)datetime).ToString(DateTimeFormatString_date);
            else
                return " ";
        }

        /// <summary>
        /// All three strings go through StringToDate, so an unparseable one becomes 3999-12-31; an
        /// unparseable end therefore acts as open-ended.
        /// </summary>
        public static bool IsDateBetweenDates(string checkDate, string startDate , string endDate)
        {
            return IsDateBetweenDates(StringToDate(checkDate), StringToDate(startDate), StringToDate(endDate));
        }
        /// <summary>
        /// The check date becomes a single-instant interval passed to IsDatesOverlapps, so the
        /// range is inclusive at both ends: a check date equal to startDate or endDate counts as
        /// inside.
        /// </summary>
        public static bool IsDateBetweenDates(DateTime checkDate, DateTime startDate, DateTime endDate)
        {
            // A MinValue end, or one after 3999-12-31, is widened to MaxValue, which
            // IsDatesOverlapps then caps back to 3999-12-31 through _Infinity.
            endDate = endDate == DateTime.MinValue || endDate > new DateTime(3999, 12, 31) 
                ? DateTime.MaxValue : endDate;
            // A MinValue check date is moved to MaxValue, placing it beyond every real date
            // instead of before all of them.
            checkDate = checkDate != DateTime.MinValue ? checkDate : DateTime.MaxValue;
            return Helper.IsDatesOverlapps(checkDate, checkDate, startDate, endDate);
        }
        /// <summary>
        /// Blank ends become END_OF_THE_TIME before parsing; blank or unparseable starts also end
        /// up as 3999-12-31 through StringToDate.
        /// </summary>
        public static bool IsDatesOverlapps(string startA, string endA, string startB, string endB)
        {
            endA = String.IsNullOrWhiteSpace(endA) ? END_OF_THE_TIME : endA;
            endB = String.IsNullOrWhiteSpace(endB) ? END_OF_THE_TIME : endB;

            return IsDatesOverlapps(Helper.StringToDate(startA), Helper.StringToDate(endA), Helper.StringToDate(startB), Helper.StringToDate(endB));
        }
        /// <summary>
        /// An end that is null, MinValue or on or after 3999-12-31 counts as open and is capped at
        /// 3999-12-31, so it can be compared with real dates.
        /// </summary>
        public static bool IsDatesOverlapps(DateTime startA, DateTime? endA, DateTime startB, DateTime? endB)
        {
            DateTime maxDate = new DateTime(3999, 12, 31);
            // végtelen dátumokat átállítjuk végtelen helyett max dátumra
            if (_Infinity(endA)) 
                endA = maxDate;
            if (_Infinity(endB)) 
                endB = maxDate;

            // Each interval's two bounds pass through TypeHelper Least and Greatest, and the
            // results serve as that interval's start and end; endA and endB can no longer be null
            // here after the capping above.
            var dateAStart = TypeHelper<DateTime>.Least(startA, endA ?? maxDate);
            var dateAEnd = TypeHelper<DateTime>.Greatest(startA, endA ?? maxDate);
            var dateBStart = TypeHelper<DateTime>.Least(startB, endB ?? maxDate);
            var dateBEnd = TypeHelper<DateTime>.Greatest(startB, endB ?? maxDate);

            // The intervals are closed, so touching ends overlap: A from day 1 to day 5 and B from
            // day 5 to day 9 give 5 <= 9 and 5 >= 5, so true.
            return dateAStart <= dateBEnd && dateAEnd >= dateBStart;
        }
        /// <summary>
        /// Extension form: null counts as open, as does any value the DateTime overload flags.
        /// </summary>
        public static bool _Infinity(this DateTime? date)
        {
            return date == null || _Infinity(date.Value);
        }
        public static bool _Infinity(this DateTime date)
        {
            // Any time on 3999-12-31, midnight included, counts as infinite, as does MinValue.
            return date <= DateTime.MinValue || date >= new DateTime(3999,12,31);
        }
        /// <summary>
        /// Két dátum átfurásának ellenőrzése. Null érték nem szerepelhet.
        /// </summary>
        /// <param name="startA">1. dátum kezdete</param>
        /// <param name="endA">1. dátum vége</param>
        /// <param name="startB">2. dátum kezdete</param>
        /// <param name="endB">2. dátum vége</param>
        /// <returns>Az igaz, ha van átfedés, ellenkező esetben viszont hamis.</returns>
        public static bool IsDatesOverlapps_wrong(DateTime startA, DateTime? endA, DateTime startB, DateTime? endB)
        {
            // Null or MinValue ends become MaxValue; unlike IsDatesOverlapps, no 3999-12-31 cap is
            // applied.
            if(endA == null || endA == DateTime.MinValue)endA = DateTime.MaxValue;
            if (endB == null || endB == DateTime.MinValue) endB = DateTime.MaxValue;

            // Returns false when one interval has its start after its end while the other is a
            // single instant.
            if ((startA > endA || startB > endB) && ((startA == endA) || (startB == endB)))
                return false;
            // Equal starts or equal ends count as an overlap at once.
            if (startA == startB || endA == endB)
                return true;
            // Otherwise the earlier-starting interval decides, and touching intervals do not
            // overlap here: A from day 1 to 5 and B from day 5 to 9 fail both 5 > 5 and 5 > 9 and
            // reach return false.
            if (startA < startB)
            {
                if (endA > startB && endA < endB)
                    return true;
                if (endA > endB)
                    return true;
            }
            else
            {
                if (endB > startA && endB < endA)
                    return true;
                if (endB > endA)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Két időintervallum átfedésének ellenőrzése (óra, perc, mp.).
        /// </summary>
        /// <param name="startA">idő interv1. kezdete</param>
        /// <param name="endA">idő interv1. vége</param>
        /// <param name="startB">idő interv2. kezdete</param>
        /// <param name="endB">idő interv2. vége</param>
        /// <returns>Az igaz, ha van átfedés, ellenkező esetben viszont hamis.</returns>
        public static bool IsDatesTimesOverlapps(DateTime startA, DateTime? endA, DateTime startB, DateTime? endB)
        {
            // elől a dátum összehasonlítás
            if (IsDatesOverlapps(startA, endA, startB, endB))
            {
                // véget állítjuk, ha kell
                double start_A = startA.Ticks;
                // This runs only after the date-level test has passed. Ends are reset by the same
                // null-or-MinValue-to-MaxValue rule, and all four bounds are then compared as tick
                // counts, so the time of day matters.
                if (endA == null || endA == DateTime.MinValue) endA = DateTime.MaxValue;
                double end_A = ((DateTime)endA).Ticks;
                double start_B = startB.Ticks;
                if (endB == null || endB == DateTime.MinValue) endB = DateTime.MaxValue;
                double end_B = ((DateTime)endB).Ticks;
                // ellenőrzés
                if ((start_A > end_A || start_B > end_B) || ((start_A == end_A) || (startB == endB)))
                    return false;
                // A reversed interval, or a zero-length A or B, has already returned false before
                // this line; equal starts or equal ends now count as an overlap.
                if (start_A == start_B || end_A == end_B)
                    return true;
                // Back-to-back intervals do not overlap: A from 08:00 to 10:00 and B from 10:00 to
                // 12:00 on one day fail 10:00 > 10:00 and 10:00 > 12:00 and reach return false,
                // although IsDatesOverlapps alone returns true for them.
                if (start_A < start_B)
                {
                    if (end_A > start_B && end_A < end_B)
                        return true;
                    if (end_A > end_B)
                        return true;
                }
                else
                {
                    if (end_B > start_A && end_B < end_A)
                        return true;
                    if (end_B > end_A)
                        return true;
                }
                return false;
            }
            // Reached when the date-level test found no overlap.
            return false;
        }       

        #region Format a DateTime class types
        public static string DateToString(DateTime datetime)
        {
            // Uses the compact yyyyMMdd form, the same one TryParseStringToDate tries first.
            return datetime.ToString(DateTimeFormatString_date);
        }

        /// <summary>
        /// Null gives an empty string; otherwise uses the dotted date with a colon-separated time.
        /// </summary>
        public static string DateTimeToStringDisplay(DateTime? datetime)
        {
            if (datetime != null)
                return ((DateTime)datetime).ToString(DateTimeFormatString_datetimeDisplay);
            else
                return String.Empty;
        }

        /// <summary>
        /// new DateTime(0) equals DateTime.MinValue, so a MinValue left by a failed parse shows as
        /// blank, like null.
        /// </summary>
        public static string DateToStringDisplay(DateTime? datetime)
        {
            if (datetime != null && datetime != new DateTime(0))
                return ((DateTime)datetime).ToString(DateTimeFormatString_dateWithDot);
            else
                return String.Empty;
        }

        public static string DateToStringDisplayWithoutYear(DateTime? datetime)
        {
            if (datetime != null)
                return ((DateTime)datetime).ToString(DateTimeFormatString_dateWithDotWihoutYear);
            else
                return String.Empty;
        }

        /// <summary>
        /// Six digits with no separators, the form StringToTime normalizes its input to before
        /// parsing.
        /// </summary>
        public static string TimeToString6(DateTime datetime)
        {
            return datetime.ToString(DateTimeFormatString_time6);
        }
        public static string TimeToString4(DateTime datetime)
        {
            return datetime.ToString(DateTimeFormatString_time4);
        }

        /// <summary>
        /// Null or MinValue gives a single space rather than an empty string; a value at 08:05:09
        /// shows as "08:05:09".
        /// </summary>
        public static string TimeToStringDisplay(DateTime? datetime)
        {
            if (datetime != null && datetime != new DateTime(0))
                return ((DateTime)datetime).ToString(DateTimeFormatString_timeWithColon);
            else
                return " ";
        }

        /// <summary>
        /// Chains StringToTimeNull into TimeToStringDisplay. Blank text becomes null and an
        /// unparseable time becomes MinValue, and both display as a single space; "8:5" shows as
        /// "08:05:00".
        /// </summary>
        public static string StrinToStringDisplay(string str)
        {
            return TimeToStringDisplay(StringToTimeNull(str));
        }

        /// <summary>
        /// An unparseable date becomes 3999-12-31 in StringToDate, so it is displayed as that
        /// dotted date, not as blank.
        /// </summary>
        public static string StrinDateToStringDateDisplay(string str)
        {
            return DateToStringDisplay(StringToDate(str));
        }

        /// <summary>
        /// default(DateTime) is the same MinValue that TimeToStringDisplay tests for.
        /// </summary>
        public static string TimeToStringDisplay4(DateTime? datetime)
        {
            if (datetime != null && datetime != default(DateTime))
                return ((DateTime)datetime).ToString(DateTimeFormatString_timeWithColon4);
            else
                return " ";
        }

        /// <summary>
        /// A string that is not exactly yyyyMMddHHmmss leaves TryParseExact's MinValue result, so
        /// callers get DateTime.MinValue instead of an exception; StringToDateTimeDisplay behaves
        /// the same way.
        /// </summary>
        public static DateTime StringToDateTime(string datetime)
        {
            DateTime returnDateTime;
            DateTime.TryParseExact(datetime, DateTimeFormatString_datetime,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);

            return returnDateTime;
        }

        public static DateTime StringToDateTimeDisplay(string datetime)
        {
            DateTime returnDateTime;
            DateTime.TryParseExact(datetime, DateTimeFormatString_datetimeDisplay,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);

            return returnDateTime;
        }

        public static string DateTimeToString(DateTime datetime)
        {
            return datetime.ToString(DateTimeFormatString_datetime);
        }
        #endregion Format a DateTime class types

        /// <summary>
        /// Accepts yyyyMMdd or yyyy.MM.dd through TryParseStringToDate. Anything else, null and
        /// blank included, maps to 3999-12-31, the value END_OF_THE_TIME encodes, so bad input
        /// reads as an open end.
        /// </summary>
        public static DateTime StringToDate(string date)
        {
            DateTime returnDateTime;

            if (TryParseStringToDate(date, out returnDateTime))
                return returnDateTime;
            else
                return new DateTime(3999, 12, 31);
        }
        /// <summary>
        /// These format fields are shared by parsing and formatting, so changing one changes both
        /// what is written and what is accepted.
        /// </summary>
        public static readonly string DateTimeFormatString_datetime = "yyyyMMddHHmmss";
        public static readonly string DateTimeFormatString_date = "yyyyMMdd";
        public static readonly string DateTimeFormatString_dateWithDot = "yyyy.MM.dd";
        public static readonly string DateTimeFormatString_dateWithDotWihoutYear = "MM.dd";
        public static readonly string DateTimeFormatString_time6 = "HHmmss";
        public static readonly string DateTimeFormatString_time4 = "HHmm";
        public static readonly string DateTimeFormatString_timeWithColon = "HH:mm:ss";
        public static readonly string DateTimeFormatString_timeWithColon4 = "HH:mm";
        public static readonly string DateTimeFormatString_datetimeDisplay = "yyyy.MM.dd HH:mm:ss";
        /// <summary>
        /// String form of the open-end date that the string overload of IsDatesOverlapps puts in
        /// place of blank ends.
        /// </summary>
        public const string END_OF_THE_TIME = "39991231";
        public const string HiOkaMin1 = "-1";

        /// <summary>
        /// yyyyMMdd is tried first, then the dotted form; when both fail, date holds MinValue.
        /// </summary>
        public static bool TryParseStringToDate(string strDate, out DateTime date)
        {
            bool isParsed;
            isParsed = DateTime.TryParseExact(strDate, DateTimeFormatString_date,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            if (!isParsed)
                isParsed = DateTime.TryParseExact(strDate, DateTimeFormatString_dateWithDot,
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out date);

            return isParsed;
        }

        /// <summary>
        /// Only the compact yyyyMMdd form passes, so a dotted date that StringToDate would accept
        /// returns false.
        /// </summary>
        public static bool IsStringADate(string date)
        {
            DateTime returnDateTime;
            return DateTime.TryParseExact(date, DateTimeFormatString_date,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);
        }

        /// <summary>
        /// Tries HH:mm, then HHmm, the same two formats in the same order as HHmmStringToDateTime.
        /// </summary>
        public static bool IsStringCouldBeHHmmDateTime(string date)
        {
            DateTime returnDateTime;
            bool parsed = DateTime.TryParseExact(date, "HH:mm",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);
            if (!parsed)
                parsed = DateTime.TryParseExact(date, "HHmm",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);
            return parsed;
        }

        /// <summary>
        /// Returns null when neither format matches. A match carries the current date as its date
        /// part, since TryParseExact supplies it when the format has no date fields.
        /// </summary>
        public static DateTime? HHmmStringToDateTime(string date)
        {
            DateTime? returndate = null;
            DateTime returnDateTime;
            bool parsed = DateTime.TryParseExact(date, "HH:mm",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);
            if (parsed)
            {
                returndate = returnDateTime;
                return returndate;
            }

            parsed = DateTime.TryParseExact(date, "HHmm",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);
            if (parsed)
                returndate = returnDateTime;

            return returndate;
        }

        /// <summary>
        /// Splits on dots and reads year, month and day. A part that is not a number, or input
        /// without exactly three parts, falls back to 1, so a string with no dots gives
        /// DateTime.MinValue. Numbers that do not form a real date, such as month 13, make the
        /// DateTime constructor throw, and a null date throws at Split.
        /// </summary>
        public static DateTime StringToDateWithDot(string date)
        {
            DateTime returnDateTime;

            int Year = 1;
            int Month = 1;
            int Day = 1;

            string[] dates = date.Split('.');
            if (dates.Length == 3)
            {
                if (!int.TryParse(dates[0], out Year)) Year = 1;
                if (!int.TryParse(dates[1], out Month)) Month = 1;
                if (!int.TryParse(dates[2], out Day)) Day = 1;

            }
            returnDateTime = new DateTime(Year, Month, Day);

            return returnDateTime;
        }
        
        /// <summary>
        /// Returns null for null, empty or whitespace input and for any exception raised inside
        /// StringToTime, but a non-blank time that fails to parse still comes back as MinValue, not
        /// null.
        /// </summary>
        public static DateTime? StringToTimeNull(string time)
        {
            try
            {
                if (time == null || string.IsNullOrEmpty(time.Trim()))
                    return null;

                return Helper.StringToTime(time);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Normalizes the text to six digits HHmmss. Colon parts of one or two characters are
        /// zero-padded and joined, so "8:5" becomes "0805"; a part of any other length is dropped.
        /// </summary>
        public static DateTime StringToTime(string time)
        {
            DateTime returnDateTime;

            string strTime = string.Empty;
            string[] times = time.Split(':');
            if (times.Length > 1)
                foreach (string s in times)
                {
                    if (s.Length == 2)
                        strTime += s;
                    else if (s.Length == 1)
                        strTime += "0" + s;
                }
            else
            {
                // Without colons, a comma marks fractional hours, read by Convert.ToDecimal under
                // the current culture and converted by FractionalHoursToString, e.g. 8.5 hours
                // becomes "0830"; otherwise the text is used as it stands.
                string[] commaTimes = time.Split(',');
                if (commaTimes.Length > 1)
                    strTime = Helper.FractionalHoursToString(Convert.ToDecimal(time));
                else
                    strTime = time;
            }

            // A four-digit result gets "00" seconds, so "0805" becomes "080500"; if the final
            // parse fails, DateTime.MinValue is returned with no exception.
            if (strTime.Length == 4)
                strTime += "00";

            DateTime.TryParseExact(strTime, DateTimeFormatString_time6,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);

            return returnDateTime;
        }

        /// <summary>
        /// Repeats StringToTime's normalization exactly and reports whether the final HHmmss parse
        /// succeeds, so the two methods must change together. Exceptions from Convert.ToDecimal on
        /// bad comma input propagate, since nothing here catches them.
        /// </summary>
        public static bool IsStringATime(string time)
        {
            DateTime returnDateTime;

            string strTime = string.Empty;
            string[] times = time.Split(':');
            if (times.Length > 1)
                foreach (string s in times)
                {
                    if (s.Length == 2)
                        strTime += s;
                    else if (s.Length == 1)
                        strTime += "0" + s;
                }
            else
            {
                string[] commaTimes = time.Split(',');
                if (commaTimes.Length > 1)
                    strTime = Helper.FractionalHoursToString(Convert.ToDecimal(time));
                else
                    strTime = time;
            }

            if (strTime.Length == 4)
                strTime += "00";

            return DateTime.TryParseExact(strTime, DateTimeFormatString_time6,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDateTime);
        }

        /// <summary>
        /// Keeps only TimeSpan.Hours and Minutes, so days and seconds are dropped: 1.75 gives
        /// "0145" and 25.5 gives "0130".
        /// </summary>
        public static string FractionalHoursToString(decimal hours)
        {
            TimeSpan ts = TimeSpan.FromHours((double)hours);
            return ts.Hours.ToString().PadLeft(2, '0') + ts.Minutes.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Hashes the password's ASCII bytes with SHA-256 and returns 44 characters of Base64.
        /// ASCIIEncoding encodes characters outside ASCII as '?', so passwords that differ only in
        /// such characters hash alike; a null password throws.
        /// </summary>
        public static string EncryptPassword(string password)
        {
            ASCIIEncoding converter = new ASCIIEncoding();
            byte[] passwordBytes = converter.GetBytes(password);

            SHA256 cryptoServiceProvider = SHA256.Create();
            byte[] cryptoPasswordBytes = cryptoServiceProvider.ComputeHash(passwordBytes);

            return Convert.ToBase64String(cryptoPasswordBytes);
        }

        /// <summary>
        /// False for a null or empty list; the generic overload below applies the same rule.
        /// </summary>
        public static bool CheckListExists(IList list)
        {
            if (list == null)
                return false;
            if (list.Count == 0)
                return false;

            return true;
        }

        public static bool CheckListExists<T>(IList<T> list)
        {
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// Case-insensitive Enum.Parse: an unknown name throws ArgumentException, and a numeric
        /// string is accepted as that value.
        /// </summary>
        public static Enums.NapJellege StringToNapJellege(string data)
        {
            return (Enums.NapJellege)Enum.Parse(typeof(Enums.NapJellege), data, true);
        }

        public static Enums.BerStatusz StringToBerStatusz(string data)
        {
            return (Enums.BerStatusz)Enum.Parse(typeof(Enums.BerStatusz), data, true);
        }

        /// <summary>
        /// Adds the minutes as a fraction of an hour, rounds to digit decimals and formats with the
        /// current culture, so 8 hours with 30 minutes gives 8.5. A zero interval returns the hours
        /// unrounded.
        /// </summary>
        public static string RoundDateToMinuteInterval(decimal hours, int minuteInterval, int digit)
        {
            if (minuteInterval == 0)
                return hours.ToString();

            double mmDivided = (double)minuteInterval / 60;

            // Math.Round uses banker's rounding by default, so with digit 0 a value of 8.5 becomes
            // 8 while 9.5 becomes 10.
            return Math.Round((double)hours + mmDivided, digit).ToString();
        }

        /// <summary>
        /// Same arithmetic as RoundDateToMinuteInterval, returned as a double.
        /// </summary>
        public static double RoundDateToMinuteHourInterval(double hours, int minuteInterval, int digit)
        {
            if (minuteInterval == 0)
                return hours;

            double mmDivided = (double)minuteInterval / 60;

            return Math.Round(hours + mmDivided, digit);
        }

        /// <summary>
        /// Only Hour and Minute feed the numeric modes, so seconds never affect them. 08:30:45
        /// gives 8.5 in DIGIT2, 8 in MATHEMATICS and "08:30:45" in HHMMSS; unlisted values fall
        /// back to the DIGIT2 result.
        /// </summary>
        public static string ConvertTimeByTimeDisplayEnum(DateTime time, Enums.TimeDisplayEnum timeDisplay)
        {
            switch (timeDisplay)
            {
                case Enums.TimeDisplayEnum.HHMMSS:
                    return Helper.TimeToStringDisplay(time);
                case Enums.TimeDisplayEnum.DIGIT2:
                    return Helper.RoundDateToMinuteInterval(time.Hour, time.Minute, 2);
                case Enums.TimeDisplayEnum.MATHEMATICS:
                    return Helper.RoundDateToMinuteInterval(time.Hour, time.Minute, 0);
                default:
                    return Helper.RoundDateToMinuteInterval(time.Hour, time.Minute, 2);
            }
        }

        /// <summary>
        /// HHMMSS and DIGIT2 both round to two decimals and MATHEMATICS to whole hours; any other
        /// value leaves the hour unrounded.
        /// </summary>
        public static double ConvertHourByTimeDisplayEnum(double hour, Enums.TimeDisplayEnum timeDisplay)
        {
            switch (timeDisplay)
            {
                case Enums.TimeDisplayEnum.HHMMSS:
                    return Math.Round(hour, 2);
                case Enums.TimeDisplayEnum.DIGIT2:
                    return Math.Round(hour, 2);
                case Enums.TimeDisplayEnum.MATHEMATICS:
                    return Math.Round(hour, 0);
                default:
                    return hour;
            }
        }

        /// <summary>
        /// Unlike the two parsers above, this Enum.Parse is case-sensitive.
        /// </summary>
        public static Enums.SzabadsagAllapotokEnum StringToSzabadsagAllapotokEnum(string data)
        {
            return (Enums.SzabadsagAllapotokEnum)Enum.Parse(typeof(Enums.SzabadsagAllapotokEnum), data);
        }

        /// <summary>
        /// Keeps the first eight characters and appends "...", so a ten-character string comes back
        /// as eleven characters; null and empty strings are returned unchanged.
        /// </summary>
        public static string CutTooLongString(string data)
        {
            if (String.IsNullOrEmpty(data))
                return data;
            if (data.Length > 8)
                return data.Substring(0, 8) + "...";
            else
                return data;
        }

        /// <summary>
        /// string.CompareTo orders yyyyMMdd digit strings chronologically. A null, empty or
        /// single-space dbDatum is ignored and datum is returned.
        /// </summary>
        public static string ComputeOpusDBStringDateMin(string dbDatum, string datum)
        {
            if (!String.IsNullOrEmpty(dbDatum) && !dbDatum.Equals(" ") && dbDatum.CompareTo(datum) < 0)
                return dbDatum;
            return datum;
        }

        /// <summary>
        /// dbDatum must not be null here, since CompareTo is called on it; equal strings return
        /// datum.
        /// </summary>
        public static string ComputeOpusDBStringDateMax(string dbDatum, string datum)
        {
            if (dbDatum.CompareTo(datum) > 0)
                return dbDatum;
            return datum;
        }

        #region Capture Control Image

        /// <summary>
        /// Capture the image of a specified control using its window handle.
        /// </summary>
        /// <param name="control">The specified control.</param>
        /// <param name="x">The X offset of the source rectangle.</param>
        /// <param name="y">The Y offset of the source rectangle.</param>
        /// <param name="width">Specify the required bitmap width.</param>
        /// <param name="height">Specify the required bitmap height</param>
        /// <returns>The image object.</returns>
        public static Bitmap CaptureControlImage(System.Windows.Forms.Control control, int x, int y, int width, int height)
        {
            // Create graphics object with the gathered window handle
            Graphics graphics = control.CreateGraphics();
            // The control's device context is held until the BitBlt below copies from it, and is
            // released after the copy.
            IntPtr deviceContext = graphics.GetHdc();

            // Now have compatible image object to the graphics object.
            Bitmap memoryImage = new Bitmap(width, height, PixelFormat.Format24bppRgb);

            // The bitmap's own device context is released after the copy as well; the bitmap goes
            // to the caller, who owns and disposes it.
            Graphics memoryGraphics = Graphics.FromImage(memoryImage);
            IntPtr memoryDc = memoryGraphics.GetHdc();

            // SRCCOPY copies a width by height block starting at (x, y) in the control to (0, 0)
            // in the bitmap.
            Win32.BitBlt(memoryDc, 0, 0, width, height, deviceContext,
                x, y, Win32.TernaryRasterOperations.SRCCOPY);

            graphics.ReleaseHdc(deviceContext);
            memoryGraphics.ReleaseHdc(memoryDc);

            return memoryImage;
        }

        /// <summary>
        /// Capture the image of the specified control (The full control size).
        /// </summary>
        /// <param name="control">The specified control.</param>
        /// <returns>The image object.</returns>
        public static Bitmap CaptureControlImage(System.Windows.Forms.Control control)
        {
            // Captures from the control's top-left corner at its full Width and Height.
            return CaptureControlImage(control, 0, 0, control.Width, control.Height);
        }
        #endregion Capture Control Image

        /// <summary>
        /// Returns the hours from beg to end, or 0 if either is null. When beg is not before end on
        /// the same calendar day, end is read as that clock time on the next day: beg 22:00 and end
        /// 06:00 give 2 + 6 = 8 hours, and equal values give 24.
        /// </summary>
        public static double GetDiffHours(DateTime? beg, DateTime? end)
        {
            if (beg != null && end != null)
            {
                DateTime begDate = (DateTime)beg, endDate = (DateTime)end;
                int diffCalcResult = DateTime.Compare(begDate, endDate);
                if (diffCalcResult >= 0)
                {
                    // Whether both fall on the same day is judged by comparing ToShortDateString
                    // under the current culture.
                    if (begDate.ToShortDateString() == endDate.ToShortDateString())
                    {
                        DateTime actualDateTimeMidnight = new DateTime(begDate.Year, begDate.Month, begDate.Day, 0, 0, 0).AddDays(1);
                        DateTime nextDateTimeMidnight = endDate.AddDays(1);
                        TimeSpan spanToMidnight = actualDateTimeMidnight.Subtract(begDate);
                        var spanFromMidnight = nextDateTimeMidnight.Subtract(actualDateTimeMidnight);
                        return spanToMidnight.TotalHours + spanFromMidnight.TotalHours;
                    }
                    else
                    {
                        // On different days with beg after end, this span is negative.
                        TimeSpan span = endDate.Subtract(begDate);
                        return span.TotalHours;
                    }
                }
                else
                {
                    // beg before end gives the plain positive difference.
                    return endDate.Subtract(begDate).TotalHours;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same rules as GetDiffHours, measured in seconds: 22:00 to 06:00 on one day gives 28800.
        /// </summary>
        public static double GetDiffSecs(DateTime? beg, DateTime? end)
        {
            if (beg != null && end != null)
            {
                DateTime begDate = (DateTime)beg, endDate = (DateTime)end;
                int diffCalcResult = DateTime.Compare(begDate, endDate);
                if (diffCalcResult >= 0)
                {
                    if (begDate.ToShortDateString() == endDate.ToShortDateString())
                    {
                        DateTime actualDateTimeMidnight = new DateTime(begDate.Year, begDate.Month, begDate.Day, 0, 0, 0).AddDays(1);
                        DateTime nextDateTimeMidnight = endDate.AddDays(1);
                        TimeSpan spanToMidnight = actualDateTimeMidnight.Subtract(begDate);
                        var spanFromMidnight = nextDateTimeMidnight.Subtract(actualDateTimeMidnight);
                        return spanToMidnight.TotalSeconds + spanFromMidnight.TotalSeconds;
                    }
                    else
                    {
                        TimeSpan span = endDate.Subtract(begDate);
                        return span.TotalSeconds;
                    }
                }
                else
                {
                    return endDate.Subtract(begDate).TotalSeconds;
                }
            }
            return 0;
        }

        /// <summary>
        /// Ékezetek törlése stringből
        /// </summary>
        public static string RemoveDiacritics(string stIn)
        {
            // FormD splits accented letters into a base letter plus combining marks, the
            // NonSpacingMark characters are skipped, and FormC recombines what is left: "é"
            // becomes "e" and "ő" becomes "o". A null input throws.
            string stFormD = stIn.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();

            for (int ich = 0; ich < stFormD.Length; ich++)
            {
                System.Globalization.UnicodeCategory uc = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(stFormD[ich]);
                if (uc != System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(stFormD[ich]);
                }
            }

            return (sb.ToString().Normalize(NormalizationForm.FormC));
        }

        /// <summary>
        /// Reads the whole file into one array sized from the stream length. It loops because a
        /// single Read may return fewer bytes than asked, and the finally block closes the stream
        /// even on failure.
        /// </summary>
        public static byte[] ReadFile(string filePath)
        {
            byte[] buffer;
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try
            {
                int length = (int)fileStream.Length;  // get file length
                buffer = new byte[length];            // create buffer
                int count;                            // actual number of bytes read
                int sum = 0;                          // total number of bytes read

                // read until Read method returns 0 (end of the stream has been reached)
                while ((count = fileStream.Read(buffer, sum, length - sum)) > 0)
                    sum += count;  // sum is a buffer offset for next reading
            }
            finally
            {
                fileStream.Close();
            }
            return buffer;
        }



        /// <summary>
        /// Reads exactly ContentLength bytes from a stream that the caller owns and this method
        /// leaves open. A stream that ends early raises EndOfStreamException, and the catch only
        /// rethrows.
        /// </summary>
        public static byte[] ReadFile(System.IO.Stream InputStream, int ContentLength)
        {
            byte[] buffer = null;
            try
            {
                buffer = new byte[ContentLength];
                int count;
                int sum = 0;
                while (sum < ContentLength && (count = InputStream.Read(buffer, sum, ContentLength - sum)) > 0)
                    sum += count;
                if (sum < ContentLength)
                    throw new EndOfStreamException();
            }
            catch
            {
                throw;
            }

            return buffer;

        }


        /// <summary>
        /// Loads the assembly by name and opens the resource named assemblyName + "." + fileName,
        /// so "VTPortal" and "Data.xml" give "VTPortal.Data.xml". Any failure, a missing resource
        /// included, is rethrown as a plain Exception whose message is prefixed with the assembly
        /// name, without the original attached. The caller owns the returned stream.
        /// </summary>
        public static Stream GetEmbeddedFile(string assemblyName, string fileName)
        {
            try
            {
                Assembly assembly = Assembly.Load(assemblyName);

                Stream stream = assembly.GetManifestResourceStream(assemblyName + "." + fileName);
                if (stream == null)
                    throw new Exception("Could not locate embedded resource '" + fileName + "' in assembly '" + assemblyName + "'");

                return stream;
            }
            catch (Exception exc)
            {
                throw new Exception(assemblyName + ": " + exc.Message);
            }
        }

        /// <summary>
        /// Passes the assembly's short name, which the string overload loads again and uses as the
        /// resource prefix.
        /// </summary>
        public static Stream GetEmbeddedFile(Assembly assembly, string fileName)
        {
            string assemblyName = assembly.GetName().Name;
            return GetEmbeddedFile(assemblyName, fileName);
        }

        /// <summary>
        /// Takes the short name of the assembly that defines type, so the resource must live in
        /// that assembly.
        /// </summary>
        public static Stream GetEmbeddedFile(Type type, string fileName)
        {
            string assemblyName = type.Assembly.GetName().Name;
            return GetEmbeddedFile(assemblyName, fileName);
        }

        /// <summary>
        /// Both the reader and the document get a null XmlResolver, so external references such as
        /// a DTD are not fetched while loading.
        /// </summary>
        public static XmlDocument GetEmbeddedXml(Type type, string fileName)
        {
            Stream stream = GetEmbeddedFile(type, fileName);

            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(reader);

            return xDoc;
        }

        /// <summary>
        /// Returns null instead of throwing when the file does not exist; the null resolver again
        /// keeps external references unresolved.
        /// </summary>
        public static XmlDocument GetXml(string fileName)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;

            if (File.Exists(fileName))
                xDoc.Load(fileName);
            else
                return null;

            return xDoc;
        }
    }

    /// <summary>
    /// Every member that does work is static, and the constructor sets up nothing.
    /// </summary>
    public class Validator
    {
        public Validator()
        {
        }

        /// <summary>
        /// The dotted format that IsDateValid and both comparison methods parse with.
        /// </summary>
        public static readonly string DateTimeFormat_WithDot = "yyyy.MM.dd";

        /// <summary>
        /// Requires exactly nine ASCII digits. The first eight are weighted 3, 7, 3, 7 and so on
        /// from the left, and the weighted sum modulo 10 must equal the ninth digit. For "12345678"
        /// the sum is (1+3+5+7)*3 + (2+4+6+8)*7 = 188, so "123456788" passes. Null input throws at
        /// Trim.
        /// </summary>
        public static bool IsTAJValid(string taj)
        {
            bool result = true;

            if (taj.Trim() != String.Empty)
                result = taj.Length == 9 && taj.All(c => c >= '0' && c <= '9');
            else
                result = false;

            if (result)
            {
                int sum = 0;
                char firstChar = taj[0];
                sum = Convert.ToInt16(firstChar.ToString()) * 3
                    + Convert.ToInt16(taj[2].ToString()) * 3
                    + Convert.ToInt16(taj[4].ToString()) * 3
                    + Convert.ToInt16(taj[6].ToString()) * 3
                    + Convert.ToInt16(taj[1].ToString()) * 7
                    + Convert.ToInt16(taj[3].ToString()) * 7
                    + Convert.ToInt16(taj[5].ToString()) * 7
                    + Convert.ToInt16(taj[7].ToString()) * 7;

                sum %= 10;

                result = sum == Convert.ToInt32(taj[8].ToString());
            }

            return result;
        }

        /// <summary>
        /// A parse failure and the literal dotted form of DateTime.MinValue both leave the default
        /// value, so both return false.
        /// </summary>
        public static bool IsDateValid(string datetext)
        {
            DateTime date;
            DateTime.TryParseExact(datetext, DateTimeFormat_WithDot,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date);

            if (date != default(DateTime)) return true;

            return false;
        }

        /// <summary>
        /// Returns "GT", "EQ" or "LT" comparing date1 with date2, and "ERR" only when both fail to
        /// parse. If just one fails, it compares as DateTime.MinValue, so a valid date against
        /// unparseable text gives "GT".
        /// </summary>
        public static string DateCompare(string date1, string date2)
        {
            DateTime dateTime1;
            DateTime.TryParseExact(date1, DateTimeFormat_WithDot,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime1);

            DateTime dateTime2;
            DateTime.TryParseExact(date2, DateTimeFormat_WithDot,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime2);

            int intResult;
            if (dateTime1 != default(DateTime) || dateTime2 != default(DateTime))
            {
                intResult = DateTime.Compare(dateTime1, dateTime2);

                if (intResult > 0)
                    return "GT";
                else if (intResult == 0)
                    return "EQ";
                else
                    return "LT";
            }
            else
                return "ERR";
        }

        /// <summary>
        /// Behaves exactly like DateCompare, date-only yyyy.MM.dd format included, so a string
        /// carrying a time of day fails to parse and is treated as MinValue.
        /// </summary>
        public static string DateTimeCompare(string date1, string date2)
        {
            DateTime dateTime1;
            DateTime.TryParseExact(date1, DateTimeFormat_WithDot,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime1);

            DateTime dateTime2;
            DateTime.TryParseExact(date2, DateTimeFormat_WithDot,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime2);

            int intResult;
            if (dateTime1 != default(DateTime) || dateTime2 != default(DateTime))
            {
                intResult = DateTime.Compare(dateTime1, dateTime2);

                if (intResult > 0)
                    return "GT";
                else if (intResult == 0)
                    return "EQ";
                else
                    return "LT";
            }
            else
                return "ERR";
        }
    }
}
