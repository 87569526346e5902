/*
 * Extension helpers that HTML-decode text and turn user-entered numeric strings into numbers,
 * whatever the current culture. Parsing first swaps the current culture's decimal separator for
 * the invariant one, then parses with the invariant culture. Most numeric helpers return 0 on
 * blank or unparseable input; the distribution converter throws instead. Rounding helpers round
 * midpoints away from zero.
 */
using System;
using System.Linq;
using System.Web;
using System.Globalization;

namespace VTPortal.BLL.Management
{
    public static class StringCleaner
    {
        /// <summary>
        /// Both branches return the HTML-decoded input, so the flag does not change the result.
        /// </summary>
        public static string Clear(this string htmlString, bool clearSelf = false)

        {
             if (clearSelf)
             {
                 htmlString = HttpUtility.HtmlDecode(htmlString);
                 return htmlString;
             }
             return HttpUtility.HtmlDecode(htmlString);
        }

        /// <summary>
        /// Decodes the value first, so text that is only blank after decoding counts as empty.
        /// </summary>
        public static bool FieldHAsValidData(this string fieldData)
        {
            string clear = Clear(fieldData);
            if ( String.IsNullOrWhiteSpace(clear) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only plain spaces are stripped, so "1 250" becomes "1250"; other characters are left for
        /// the parser.
        /// </summary>
        private static string RemoveCurrencyFormat(this string text)
        {
            return text.Replace(" ", "");
        }

        public static double GetDoubleFromString(this string val)
        {
            if (String.IsNullOrWhiteSpace(val))
            {
                return 0;
            }

            // Spaces must go before parsing, because inner white space makes the parse fail and
            // the method would return 0.
            string replaced = RemoveCurrencyFormat(val);
            double result;
            if ( double.TryParse(
                replaced.ReplaceDecimalSeparator(),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out result ) ) {
                    return result;
                }
            return 0;
        }

        /// <summary>
        /// A nonzero fractional part makes the integer parse fail and yields 0, while "12" yields
        /// 12.
        /// </summary>
        public static long GetLongFromString(this string val)
        {
            if (String.IsNullOrWhiteSpace(val))
            {
                return 0;
            }
            string replaced = RemoveCurrencyFormat(val);
            long result;
            if ( long.TryParse(
                replaced.ReplaceDecimalSeparator(),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out result ) ) {
                    return result;
                }
            return 0;
        }

         public static int GetIntFromString(this string val)
         {
            if (String.IsNullOrWhiteSpace(val))
            {
                return 0;
            }

            // Goes through the double parser and truncates toward zero, so "7.9" gives 7 and
            // "-7.9" gives -7.
            double result = val.GetDoubleFromString();
            return (int)result;
         }

        /// <summary>
        /// Blank or whitespace-only input gives 0, but text that still fails to parse throws,
        /// unlike the other converters.
        /// </summary>
        public static float ConvertDistributionString(this string distr)
        {
            if (!distr.FieldHAsValidData())
            {
                return 0;
            }
            float result;
            if ( !float.TryParse(
                distr.ReplaceDecimalSeparator(),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out result) ) {
                    throw new Exception("invalid distribution cast:" + distr);
                }
            return result;
        }

        /// <summary>
        /// With a comma-decimal current culture, "3,5" becomes "3.5", which the invariant parse
        /// reads as 3.5; nothing changes when the separators already match.
        /// </summary>
        public static string ReplaceDecimalSeparator(this string str)
        {
            var currentCulture = CultureInfo.CurrentCulture.NumberFormat;
            var invariantCulture = CultureInfo.InvariantCulture.NumberFormat;


            string decimalSeparator = currentCulture.NumberDecimalSeparator;
            string invariantDecimalSeparator = invariantCulture.NumberDecimalSeparator;
            if (decimalSeparator == invariantDecimalSeparator)
            {
                return str;
            }
            return str.Replace(decimalSeparator, invariantDecimalSeparator);
        }
        
        /// <summary>
        /// Same swap as the number version, using the currency decimal separators.
        /// </summary>
        public static string ReplaceCurrencyDecimalSeparator(this string str)
        {
            var currentCulture = CultureInfo.CurrentCulture.NumberFormat;
            var invariantCulture = CultureInfo.InvariantCulture.NumberFormat;


            string decimalSeparator = currentCulture.CurrencyDecimalSeparator;
            string invariantDecimalSeparator = invariantCulture.CurrencyDecimalSeparator;
            if (decimalSeparator == invariantDecimalSeparator)
            {
                return str;
            }
            return str.Replace(decimalSeparator, invariantDecimalSeparator);
        }

        public static double RoundDoubleWithDigits ( this double val, int digits = 0)
        {
            // Away-from-zero rounding sends 2.5 to 3 and -2.5 to -3, where banker's rounding would
            // give 2 and -2.
            return Math.Round(val, digits, MidpointRounding.AwayFromZero);
        }
        
        public static int RoundDouble (this double val)
        {
            return (int) val.RoundDoubleWithDigits(0);
        }
        
        public static double RoundDoubleTwoDigits (this double val){
            return val.RoundDoubleWithDigits(2);
        }

    }
}
